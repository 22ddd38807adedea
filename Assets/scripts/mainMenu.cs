using UnityEngine;
using System.Collections;
//Main menu GUI 
public class mainMenu : MonoBehaviour {
	
	public bool buttonView;
	public Texture info;
	public GUIStyle pleaseWait;
	bool loading= false;
	public GUISkin skin;
	AudioPlayer audioPlayer;
	GameObject bg;
	bool exitAd;
	public static int guiDep=1;
	/// <summary>
	/// The rect is offset by half the screen each way and uses the screen size read when this
	/// object is created.
	/// </summary>
	Rect bgRect = new Rect(-(Screen.width/2), -(Screen.height/2), Screen.width, Screen.height);
	void Start () {
		//if app is kill on way to show interstials then delete key
		if(timeSinceStart.SinceTime < 5){
			// SinceTime holds Time.time from the last LateUpdate, so this is true only early in
			// the app's run.
			PlayerPrefs.DeleteKey("FT");
		}
		AdmobBanner.Initilize();
		guiDep = 1;
	
		bg = GameObject.Find("background");
		bg.GetComponent<GUITexture>().pixelInset= bgRect;
		//audio player
		if(audioPlayer == null){
			audioPlayer = GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
		}
		
		Time.timeScale = 1;
		// if player does not have gems then. Set Default values
		if(!PlayerPrefs.HasKey("gems")){
			// default select is player1
			PlayerPrefs.SetInt("playerNum", 1);						
			PlayerPrefs.SetInt("gems", 0);
			PlayerPrefs.SetInt("coins", 0);						
			PlayerPrefs.SetInt("score", 0);						
			PlayerPrefs.SetInt("hScore", 0);
			PlayerPrefs.SetString("bike2", "lock");
			PlayerPrefs.SetString("bike3", "lock");
			PlayerPrefs.SetInt("level", 1);
			PlayerPrefs.SetFloat("xp", 0.0f);
		}
		//if it is frist launch
		if(!PlayerPrefs.HasKey("FT")){
			
			//attach JNI thread
			if(Application.platform == RuntimePlatform.Android){
				AndroidJNI.AttachCurrentThread();
			}
				// FT exists after the first launch; from then on, Tapjoy points are fetched at
				// start instead.
				PlayerPrefs.SetString("FT", "show");
		}else{
			TapjoyPlugin.GetTapPoints();
		}
	}
	
	// update is called in every frame.
	void LateUpdate () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			exitGame();
			audioPlayer.playSound("button");
		}
		//iad ads
		if(exitAd){
			// Both clicked and close clear the status and quit; show does nothing.
			string status =  PlayerPrefs.GetString("iadStatus");
			//if clicked or close
			if(status == "clicked"){
				exitAd = false;
				PlayerPrefs.SetString("iadStatus", string.Empty);
				Application.Quit();
			}
			if(status == "close" ){
				exitAd = false;
				PlayerPrefs.SetString("iadStatus", string.Empty);
				Application.Quit();
			}
			if(status == "show"){
				
			}
		}
	}
	// delay to exit game while Ads playing
	IEnumerator closeWithAM(){
		yield return new WaitForSeconds(3);
		// quit the game
		Application.Quit ();
	}
	
	//on press exit button
	void exitGame()
	{
		//while ads playing we will wait some milliseconds before exit game
		if(!exitAd){
			// The first Escape starts a 3-second delayed quit; a second press while it is pending
			// quits at once.
			StartCoroutine("closeWithAM");
			exitAd = true;
		}else{
			// if iAD is playing then quit the game
			exitAd = false;
			 PlayerPrefs.SetString("iadStatus", string.Empty);
			// quit the game
			Application.Quit ();
		}
	}
	//GUI of main menu
	void OnGUI () {
		GUI.depth = 0;
		float iw = Screen.width;
		float ih = Screen.height;
		
		
		if(buttonView){
			// Null selects Unity's default skin in place of the assigned one.
			GUI.skin = null;
		}else{
			GUI.skin = skin;
		}
		// Menu buttons are hidden while the ads popup is active; the wait box can still be drawn.
		if(!adsPopup.popupActive){
			// Start button
			if(GUI.Button (new Rect (iw/2.57f, ih/3.3f , iw/2.02f, ih/14.16f), string.Empty)){
				Application.LoadLevel("gamePlay");
				audioPlayer.playSound("button");
				// Once set, loading stays true for this object's lifetime.
				loading = true;
			}
			// Select player button
			if(GUI.Button (new Rect (iw/2.57f, ih/2.42f , iw/2.02f, ih/14.16f), string.Empty)){
				Application.LoadLevel("playerSelect");
				audioPlayer.playSound("button");
				loading = true;
			}
			// Ad button
			if(GUI.Button (new Rect (iw/2.57f, ih/1.91f , iw/2.02f, ih/14.16f), string.Empty)){
				audioPlayer.playSound("button");
				AdMediator.showInterstitial();
			}
		}
		//if player interacts with anything, show the "please wait" textture
		if(loading){
			GUI.Box (new Rect (iw/2 - 75 , ih/2 - 75 , 150 , 150), "",pleaseWait);
		}
	}
}
