using UnityEngine;
//GameOver GUI here
public class gameOver : MonoBehaviour {
	
	//declear GUIStyle for button, style and level styles
	public GUIStyle buttonStyle, coinsScore, xpStyle, levelStyle;
	//declear varibles
 int gems, score, hScore, currentLevel, azmat = 1, level;
 float xp, gotXP;
	/// <summary>
	/// Values are read once at start, so later changes to prefs are not shown on this screen.
	/// </summary>
	void Start()
	{
		//get data from playerprefs
		score = PlayerPrefs.GetInt ("score");
		hScore = PlayerPrefs.GetInt ("hScore");
		gems = PlayerPrefs.GetInt ("gems");
		xp = PlayerPrefs.GetFloat("xp");
		level = PlayerPrefs.GetInt("level");

	}
	void OnGUI () {
		//Draw Box for levels, xp, gems, score, high score
		GUI.Box (new Rect (Screen.width / 2 - 150 , 230 ,300, 50), "LEVEL: "+ level.ToString(), levelStyle);
		GUI.Box (new Rect (Screen.width / 2 - 150 , 290 , 300 , 50), "XP: " + xp.ToString () + "%", xpStyle);
		GUI.Box (new Rect (Screen.width / 2 - 100 , 90 ,200 , 50), "Gems: " +gems.ToString () , coinsScore);
		GUI.Box (new Rect (Screen.width / 2 - 100 , 130 , 200 , 50), "Score: "+ score.ToString() ,coinsScore);
		GUI.Box (new Rect (Screen.width/2 - 100 , 170 , 200 , 50), "High Score: "+ hScore.ToString () ,coinsScore);
		// racing again Button
		if (GUI.Button (new Rect (10, Screen.height - 60 , 200, 50),"Race Again",buttonStyle )) {
			//load game play
			Application.LoadLevel ("gamePlay");
			// Restores normal time so the loaded scene does not keep a stopped or altered time
			// scale.
			Time.timeScale = 1;
			// XP is reset only on Race Again; leaving through Main Menu keeps a value of 100 or
			// more.
			if(xp >= 100){
				PlayerPrefs.SetFloat("xp", 0.0f);
			}
		
		}
		// Main Menu button
		if (GUI.Button (new Rect (Screen.width - 210  , Screen.height - 60 , 200,50), "Main Menu",buttonStyle )) {
			// load main menu
			Application.LoadLevel (0);
			Time.timeScale = 1;
		}
	}
 }
