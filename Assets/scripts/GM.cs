/*
 * Runs a play session. It reads saved totals on Start, derives the score from the player's forward
 * distance each LateUpdate, toggles pause with Escape and draws the pause menu. On a crash,
 * Accident saves progress and XP and opens ContinueSystem. ContinueSystem answers later by setting
 * saveMeTrue or saveMeFalse, and Update turns these into a revive or a delayed load of the
 * gameOver scene. A full-screen fader darkens while dead and clears otherwise.
 */
using System.Collections;
using UnityEngine;

public class GM : MonoBehaviour {

	public static bool dead;
	public static bool mute;
	public static bool pause = false;
	public static bool window;
	
	public GUIStyle resume;
	public GUIStyle restart;
	public GUIStyle mainMenu;
	
	public GameObject fader;
	
	public AudioClip gemsSound;
	
	public GameObject player;
	
	float fadeColorA = 1.0f;
	Color faderColor = Color.black;
	Rect faderScreen = new Rect(0,0,Screen.width+5,Screen.height);
	
	int score = 0; 
	int coins = 0;
	
	int gems;
	int pitchStep  =0;
	
	public CountingGUI gemsGUI;
	public CountingGUI scoreGUI,coinsGUI;
	
	
	float sw  = Screen.width;
	float sh = Screen.height;
	
	float pitch = 1.0f;
	
	float xp;
	int level;
	
	int nextLevel = 2000;
	int currentLevel;
	float gotXP;
	
	public bool saveMeTrue;
	public bool saveMeFalse;
	public int firstloadpause;
	public int firstloaddeath;


	void Start () {
		if (PlayerPrefs.GetInt ("audioLis") == 1) {
			mute = false;		
		} else {
			mute=true;
		}


		pause = false;
		dead = false;
		
		
		// A stored "Audio" string, if present, overrides the audioLis choice and must parse as a
		// bool.
		if (PlayerPrefs.HasKey("Audio")){			
			mute = bool.Parse(PlayerPrefs.GetString("Audio"));		
		}
		
		gems = PlayerPrefs.GetInt("gems");
		coins = PlayerPrefs.GetInt("coins");
		level = PlayerPrefs.GetInt("level");
		xp = PlayerPrefs.GetFloat("xp");
		
		
		gemsGUI.currentValue  = gems.ToString();
		coinsGUI.currentValue = coins.ToString();
		scoreGUI.currentValue = score.ToString();
		
		
		Screen.sleepTimeout = -1;



		
		player = GameObject.FindGameObjectWithTag("Player");
		// Shifts the inset left and down by about half the screen, so the rectangle is centred on
		// the fader's position.
		faderScreen.x = -Screen.width/1.995f;
		faderScreen.y = -Screen.height/2;
		fader.GetComponent<GUITexture>().pixelInset = faderScreen;
	}
	
	
	void Update () {
		
		if (pause){
			player.audio.mute=true;
			
			// The counter grows every paused frame, so an interstitial shows only on the first
			// paused frame of the scene.
			if (firstloadpause == 0) {
				AdMediator.showInterstitial();
			}
			firstloadpause++;



			}
		else {
			player.audio.mute=false;
		}
		
		
		
		if (Input.GetKeyUp(KeyCode.Escape)){		
			pause = !pause;		
		}

		if (saveMeFalse) {
			saveMeFalse=false;
			ContinueFalse();
		}

		if(saveMeTrue){
			saveMeTrue=false;
			ContinueTrue();
		}
		
		
		
	}
	
	void ContinueFalse(){	
		print("Player Dead");			
		StartCoroutine("endGame");
		
	}

	void ContinueTrue(){		
		print("Player Saved");		
		player.GetComponent<Player>().playerSaved();
	
	}

	
	public void  Accident (){
		
		dead = true;
		PlayerPrefs.SetInt("gems",gems);
		PlayerPrefs.SetInt("coins",int.Parse(coinsGUI.currentValue));
		PlayerPrefs.SetInt("score",score);
		
		
		if (score>PlayerPrefs.GetInt("hScore")){		
			PlayerPrefs.SetInt("hScore",score);		
		}
		
		/*Levels*/
		
		if (level == 1){
			
			currentLevel = 1*4000;
			// Integer division: at level 1, a score of 2000 gives 2000*100/4000 = 50 XP points.
			gotXP = score*100/currentLevel;
			
			if(gotXP+xp>=100){				
				PlayerPrefs.SetInt("level",level+1);
				// Reaching 100 raises the level and stores xp as exactly 100, not the sum.
				PlayerPrefs.SetFloat("xp",100);				
			}else{
				PlayerPrefs.SetFloat("xp",gotXP+xp);
			}
			
		}else {
			

			
			// The required score grows with level: level 3 needs 3*2000+2000 = 8000 for 100
			// points, so a score of 4000 adds 50.
			currentLevel = level*nextLevel+2000;
			gotXP = score*100/currentLevel;
			
			if (gotXP+xp>=100){				
				PlayerPrefs.SetInt("level",level+1);
				PlayerPrefs.SetFloat("xp",100);
				
			}else{				
				

				

				
				PlayerPrefs.SetFloat("xp",gotXP+xp);
			}
			
		}
		
		xp = PlayerPrefs.GetFloat("xp");
		

		
		
		
		if (firstloaddeath == 0) {		
			AdMediator.showInterstitial();		
		}
		firstloaddeath++;
		
		// Hands control to the continue offer, whose outcome returns through saveMeTrue or
		// saveMeFalse.
		GameObject.Find("ContinueSystem").GetComponent<ContinueSystem>().isShowing =true;
		
		
		
		
		
	}
	
	IEnumerator endGame(){
		
		yield return new WaitForSeconds(0.5f);	
		Application.LoadLevel("gameOver");
		
		
	}
	
	public void sendGem(){
		
		
		gems += 1;
		
		GameObject soundObject = new GameObject("GS"+pitchStep.ToString());
		
		soundObject.AddComponent<AudioSource>();
		
		soundObject.audio.clip = gemsSound;
		soundObject.audio.loop = false;
		// Each gem raises the pitch by 0.1 for five sounds, from 1.1 up to 1.5. The sixth resets
		// the counter and plays at the source's default pitch.
		pitch+=0.1f;
		
		if (pitchStep>=5){
			pitch=1.0f;
			pitchStep = 0;		
		}
		else{
			soundObject.audio.pitch = pitch;
			pitchStep ++;
			
		}

		if (!GM.mute){
			soundObject.audio.Play();
		}
		
		Destroy(soundObject,1);
		
	}
	void LateUpdate(){
		
		if (!pause && !dead){
			
			
			// The score is whole units travelled along z past 1.29: a z of 101.8 gives 100.51,
			// which rounds to 101.
			score = Mathf.RoundToInt(player.transform.position.z - 1.29f);
			
			gemsGUI.currentValue  = gems.ToString();
			scoreGUI.currentValue = score.ToString();
		}
		

		// Coins are refreshed from preferences every frame, even when paused or dead, so coins
		// spent in ContinueSystem show at once.
		coinsGUI.currentValue = PlayerPrefs.GetInt("coins").ToString();
		
	}
	void OnApplicationPause(bool pause){
		if (!pause) {
			AdMediator.showInterstitial();
		}
	}
	void OnGUI() {
		
		if (dead) {
			// Lerping toward 1.1 lets alpha pass 1 (full black) instead of only approaching it.
			fadeColorA = Mathf.Lerp(faderColor.a, 1.1f, 0.5f*Time.deltaTime);
			faderColor.a = fadeColorA;
			fader.GetComponent<GUITexture>().color = faderColor;
		} else {
			
			fadeColorA = Mathf.Lerp(faderColor.a, 0.0f, 0.5f*Time.deltaTime);
			faderColor.a = fadeColorA;
			fader.GetComponent<GUITexture>().color = faderColor;
		}
		
		
		if (pause && !window){			
			
			if(GUI.Button(new Rect(sw/2 - 125f, sh/2-50f, 250f, 50f), "", resume)){				
				pause = false;
			}
			
			// Restart and main menu both save gems, coins, score and the high score before
			// loading.
			if (GUI.Button (new Rect(sw/2 - 125f, sh/2+5f, 250f, 50f), "", restart)) {		
				
				PlayerPrefs.SetInt("gems",gems);
				PlayerPrefs.SetInt("coins",int.Parse(coinsGUI.currentValue));
				PlayerPrefs.SetInt("score",score);
				
				
				if (score>PlayerPrefs.GetInt("hScore")){

					PlayerPrefs.SetInt("hScore",score);
				}
				
				Application.LoadLevel(Application.loadedLevel);
			}
			
			
			
			
			if(GUI.Button(new Rect(sw/2-125f, sh/2+60, 250, 50), "", this.mainMenu)){
				
				
				
				PlayerPrefs.SetInt("gems",gems);
				PlayerPrefs.SetInt("coins",int.Parse(coinsGUI.currentValue));
				PlayerPrefs.SetInt("score",score);
				
				if (score>PlayerPrefs.GetInt("hScore")){
					
					PlayerPrefs.SetInt("hScore",score);
				}
				
				Application.LoadLevel(0);
			}
			
			
		}
		
		
	}
}
