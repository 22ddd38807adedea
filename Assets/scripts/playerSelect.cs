using UnityEngine;

/// <summary>
/// Bike selection screen; current is 1 to 3, and bike2 and bike3 hold those bikes' lock states.
/// </summary>
public class playerSelect : MonoBehaviour {
	// current player
	private int current= 1;
	// default select value
	private string selectBtn = "Select";
	//for unlocking needed coins
	private int neededCoins = 5;
	private string heading = string.Empty;
	private string unlockButton = "Unlock";
	//GUI styles
	public GUIStyle selectStyle;
	public GUIStyle prevStyle;
	public GUIStyle nextStyle;
	public GUIStyle windowStyle, headingStyle, coinsStyle;
	//if earning data from tapjoy, display this texture
	public GUIStyle earningStyle;
	//if player is not unlocked, show this texture
	public Texture2D lockTexture;
	// current unlocked coins
	int coins  = 0;
	// gui window rect
	Rect windowRect = new Rect(Screen.width/2 - 200 , Screen.height/2 - 200 , 400 , 200);
	// get the script AudioPlayer: Sounds
	AudioPlayer sound;
	/// <summary>
	/// pos1 is never assigned, so it stays 0, the x position that brings the first bike to the
	/// front.
	/// </summary>
	float pos1;
	GameObject players;
	string bike2, bike3;
	Vector3 playersPos;
	bool showLock;
	public float x,y,w,h;
	
	bool showNoty=false; //for noty if player want to select the lock player
	bool isEarning;
	/// <summary>
	/// Each bike sits 13 units further along negative x; the Players group is moved so the chosen
	/// bike is in front.
	/// </summary>
	float pos2= -13f;
	float pos3= -26f;
	// gui boolean
	public bool isButtons=false;
	//if data taking from tapjoy this texture will display
	public Texture2D serverImg;
	// Use this for start up the game
	void Start () {
		// set current player to 1. At first time current player will default play1
		current =1;
		// take playerprefs key. This key contains unlocked coins
		coins = PlayerPrefs.GetInt("coins");
		// Only bike2 is checked; a missing bike3 reads as an empty string, which is treated as
		// unlocked.
		if(PlayerPrefs.HasKey("bike2")){
			//bike2 = unlock
			bike2 = PlayerPrefs.GetString("bike2");
			//bike3 = lock
			bike3 = PlayerPrefs.GetString("bike3");
		}
		else
		{
			// set player arrangements
			PlayerPrefs.SetString("bike2", "lock");
			PlayerPrefs.SetString("bike3", "lock");
			bike2 = PlayerPrefs.GetString("bike2");
			bike3 = PlayerPrefs.GetString("bike3");
		}
		//get all three players
		players = GameObject.Find("Players");
		//take sound component
		if(GameObject.Find("AudioPlayer") != null){
			sound = GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
		}
	}
	//data earning from tapjoy
	public void CurrencyEarned(string message) {
			// message must be an integer string; int.Parse throws otherwise, after isEarning has
			// already been cleared.
			isEarning = false;
			//get earning data
			int earning = int.Parse(message);
			//get player coins
			int oldCoins = PlayerPrefs.GetInt("coins");
			//set the gems+player coins
			PlayerPrefs.SetInt("coins", oldCoins + earning);
			//save gems to current coins variable
			coins = PlayerPrefs.GetInt("coins");
	}
	void Update() 
	{
		//for throbber texture's animation
		if(isEarning){
			// These cycles use absolute time. At Time.time 20, rotation is 2 and rotation3 is 5.
			// GetTapPoints is called every frame while rotation is between 4 and 6, and the wait
			// ends when rotation3 is between 13 and 15, so it lasts at most about 15 seconds.
			float rotation = Time.time;
			float rotation3 = rotation;
			rotation %= 6.0f;
			rotation3 %= 15.0f;
			if(rotation >= 4.0f)
			{
				//get tapjoy points
				TapjoyPlugin.GetTapPoints();
			}
			if(rotation3 >= 13.0f)
			{
				isEarning = false;
			}
		}
	}
	void OnGUI (){		
		//percentage width
		float iw = Screen.width;
		//percentage height
		float ih = Screen.height;
		
		//back to the main menu
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// OnGUI can run several times per frame, so LoadLevel may be called more than once for
			// one key release.
			Application.LoadLevel(0);
		}
		
		//if data is not taking from server
		if(!isEarning)
		{
			if(isButtons)
			{
					//previous player button
					if(GUI.Button(new Rect(10, Screen.height/2-35, 100, 70), string.Empty, prevStyle)){
						//animate previous player
						movePlayer(current, true);
					}
					// next player button
					if(GUI.Button(new Rect(Screen.width -110, Screen.height/2-35, 100, 70), string.Empty, nextStyle)){
						// animate next player
						movePlayer(current, false);
					}
			}
			//display the current players collected coins
			GUI.Box(new Rect(10, ih-50, 150.0f,40.0f), "Coins: "+PlayerPrefs.GetInt("coins").ToString(), coinsStyle);
			
			//select or unlock button
			if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height-100, 200, 50), selectBtn, selectStyle))
			{
				// if player is locked then show the unlock window
				if(showLock)
				{
					// A locked bike opens the unlock window; otherwise current is stored in
					// playerNum and the menu is loaded.
					showNoty=true;
				}
				//if lock is not needed then select the player
				else
				{
					if(current == 1)
					{
						//get pprefs file and set the player number 1
						PlayerPrefs.SetInt("playerNum", 1);
					}else if(current == 2)
					{
						//get pprefs file and set the player number 2
						PlayerPrefs.SetInt("playerNum", 2);
					}
					else if(current == 3)
					{
						//get pprefs file and set the player number 3
						PlayerPrefs.SetInt("playerNum", 3);
					}
					//after selecting the load the main menu
					Application.LoadLevel(0);
				}
				//if the sound is available then play the sound
				if(sound)
					sound.playSound("button");
			}
			// showLock is set in movePlayer and cleared after an unlock. Bike 2 costs 5 coins and
			// bike 3 costs 10, while bike 1 clears the lock here.
			if(showLock){
				//if player is 2
				if(current ==2)
				{
					// set needed coins to unlock bike 3
					neededCoins= 5;
				}
				//if player is 3
				else if(current ==3)
				{
					//set needed coins to unlock the player3
					neededCoins = 10;
				}
				else if(current == 1)
				{
					showLock=false;
				}
				selectBtn = "Unlock";
				// show the lock
				GUI.DrawTexture(new Rect(iw/4.15f, ih/5.17f , iw/1.93f, ih/2.59f), lockTexture);
				// show the needed point to unlock the player
				GUI.Box(new Rect(Screen.width/2 -150, Screen.height/2 + 60, 300.0f,35.0f), "Unlock For "+neededCoins.ToString()+" Coins");
			}
			else{
				//select the player
				selectBtn = "Select";
			}
			
			//if not coins then show noty
			if(showNoty)
			{
				// The window is drawn only while showNoty is true; movePlayer and both window
				// buttons clear it.
				windowRect = GUI.Window(0, windowRect, dataWindow, string.Empty , windowStyle);
			}
		}
		//show throbber while data donloading from server
		if(isEarning)
		{
			GUI.Box(new Rect(0,0,iw,ih), "Please Wait \nFetching Data" ,earningStyle);
		}
	}
	/// <summary>
	/// With pre true it steps backwards (1 to 3 to 2 to 1), otherwise forwards; current changes at
	/// once while the group moves over one second.
	/// </summary>
	void movePlayer(int cr, bool pre){
		showNoty=false;
		//if current player is first
		if(cr==1){
			//if pre is true then current is third
			if(pre){
				current = 3;
				playersPos = players.transform.position;
				playersPos.x = pos3;
				iTween.MoveTo(players, playersPos, 1f);
				//if player 2 is locked then show lock player 
				if(bike3 == "lock"){
					showLock = true;
				}else{
					//else not show lock
					showLock = false;
				}
			}else{
				//if current player is 2
				current = 2;
				playersPos = players.transform.position;
				playersPos.x = pos2;
				//set camera in front of the second player
				iTween.MoveTo(players, playersPos, 1f);
				//if player is locked then show uclock
				if(bike2=="lock"){
					showLock = true;
				}else{
					//else showlock is false
					showLock = false;
				}
			}
			//set current player without lock
		}else if(cr==2){
			// if pre is true then set first player to cuurent position
			if(pre){
				// showLock is left unchanged here; OnGUI clears it when current is 1.
				current = 1;
				playersPos = players.transform.position;
				playersPos.x = pos1;
				iTween.MoveTo(players, playersPos, 1f);
			}else{
				// if pre is false then show the third player and check its avability
				current = 3;
				playersPos = players.transform.position;
				playersPos.x = pos3;
				iTween.MoveTo(players, playersPos, 1f);
				if(bike3=="lock"){
					showLock = true;
				}else{
					showLock = false;
				}
			}
			//current player with lock
		}else if(cr==3){
			//if pre is true then show sceond player
			if(pre){
				current = 2;
				playersPos = players.transform.position;
				playersPos.x = pos2;
				iTween.MoveTo(players, playersPos, 1f);
				if(bike2=="lock"){
					showLock = true;
				}else{
					showLock = false;
				}
			}else{
				// if pre is false then show first player
				current = 1;
				playersPos = players.transform.position;
				playersPos.x = pos1;
				iTween.MoveTo(players, playersPos, 1f);
			}
		}
	}
	/// <summary>
	/// The cost is set again here, so it matches current even in a GUI pass where the lock branch
	/// did not run.
	/// </summary>
	void dataWindow(int windowID)
	{
		// if the player 2 is lock
		if(current == 2){
			//set needed coins
			neededCoins = 5;
		}
		//if player 3 is locked
		else if(current ==3){
			//set needed coins to unlock
			neededCoins = 10;
		}
		// if  colls is grater then neededCoins
		if(coins >= neededCoins)
		{
			// then ask to unlock the player
			heading = "Are You Sure To Unlock This.?"; 
			unlockButton = "Unlock";
		}else{
			//else ask the player to get more coins
			heading= "No Enough Coins.! Want More Coins.?";
			unlockButton = "Get Coins";
		}
		//heading title
		GUI.Label(new Rect(20 , 30 ,windowRect.width - 20, 40 ) , heading, headingStyle);
		//yes button
		if(GUI.Button(new Rect(50, windowRect.height - 60, 150, 40), unlockButton, selectStyle))
		{
			// if player have needed coins then unlock the player
			if(coins >= neededCoins){
				//if frist player is unlocking
				if(current ==2)
				{
					// set prefs key with unlock
					PlayerPrefs.SetString("bike2", "unlock");
					bike2 = "unlock";
				}else if(current ==3)
				{
					//set prefs key with unlock
					PlayerPrefs.SetString("bike3", "unlock");
					bike3 = "unlock";
				}
				// create new coin variable so we can reduce the needed coins
				int newCoins = coins - neededCoins;
				//set the prefs key with new coins
				PlayerPrefs.SetInt("coins", newCoins);
				// coins is a cached copy, while the coins box reads prefs directly; for example,
				// 12 coins spent on bike 3 leaves 2 in both.
				coins = newCoins;
				showNoty=false;
				showLock=false;
			}else{
				//active throbber for earning and call tapjoy api
				isEarning = true;
				showNoty = false;
				// Without enough coins, offers open and the throbber runs until CurrencyEarned or
				// the 15-second cycle clears isEarning.
				TapjoyPlugin.ShowOffers();
			}
			//if sound is avalible then play the sound
			if(sound){
				sound.playSound("button");
			} 
		
		}
		//close the gui
		if(GUI.Button(new Rect(windowRect.width - 150,windowRect.height - 60 , 100,40), "Cancel" , selectStyle))
		{
			//close the noty
			showNoty = false;
			//if sound is avalible then play the sound
			if(sound){		
				sound.playSound("button");
			}
		}
	}
}
