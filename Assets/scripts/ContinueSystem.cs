/*
 * Runs the paid "continue" offer after a crash. GM.Accident sets isShowing, which shows a draining
 * timer bar with a Save Me button priced in the "coins" preference. Pressing the button sets
 * isSaveMe, and the next Update runs saveMe, which either spends coins and sets GM.saveMeTrue or
 * requests currency from another component. If the bar runs out, isReset sets GM.saveMeFalse so
 * the game ends. Flags rather than direct calls carry each step into the next Update.
 */
using UnityEngine;


[HideInInspector]
public class ContinueSystem: MonoBehaviour {

	public Vector2 progressSize = new Vector2(200, 100);
	public bool showProgress = true;

	public GUIStyle emptyStyle;
	public GUIStyle background;
	public GUIStyle progressEmpty;
	public GUIStyle progressFull;
	public GUIStyle saveMeButton;

	public bool cheat;
	
	int currentValue;
	int totalCoins;
	int earnedGems;
	int totalContinues;
	public bool isEarning;
	
	/// <summary>
	/// The cost starts at startValue and grows by plusValue after each paid continue, so successive
	/// saves in one run cost 1, 3, then 5 coins. A reset returns it to 1.
	/// </summary>
	int startValue = 1;
	int plusValue = 2;
	
	float totalProgress = 100;
	float currentProgress = 100;
	
	Rect offersWindow = new Rect(Screen.width / 2 - 150, 100, 300, 200);
	float offersY = -300;
	
	public bool isReset;
	public bool isShowing;
	public bool isSaveMe;
	
	public bool GemsNotEnough;
	
	bool showOffer;
	
	string typeValue;

	
	bool pleaseWait;


	void Start () {
		
		// The full bar is the box width less 10 pixels of padding per side, so it is 180 for the
		// default 200.
		totalProgress = progressSize.x - 20;
		currentProgress = progressSize.x - 20;
	
		currentValue = startValue;
		
		if (!PlayerPrefs.HasKey("coins")) {
			
			PlayerPrefs.SetInt("coins", 0);
		
		}
		
		totalCoins = PlayerPrefs.GetInt("coins");


	}
	
	void Update () {
		
		if (cheat){
			
			if (Input.touchCount > 2) {
				
				PlayerPrefs.SetInt("coins", 5);
				totalCoins = PlayerPrefs.GetInt("coins");
				
			}
			
			if (Input.GetKeyUp(KeyCode.G)) {
				
				PlayerPrefs.SetInt("coins", 5);
				totalCoins = PlayerPrefs.GetInt("coins");
				
			}
			
		}
		
		if (isSaveMe){
			isSaveMe = false;
			isShowing = false;
			saveMe();
		}
		
		if (isShowing && currentProgress > 0){
			
			// Drains 50 pixels per second, so the default 180-pixel bar drops below 5 and times
			// out after about 3.5 seconds.
			currentProgress -= Time.deltaTime * 50;
			
			if (currentProgress < 5){
				
				isShowing = false;
				currentProgress = totalProgress;
				isReset = true;
			}
			
		}
		
		if (isReset){
			
			isReset = false;
			print("Reset");
			currentValue = startValue;
			totalCoins = PlayerPrefs.GetInt("coins");
			currentProgress = totalProgress;
			// Tells GM the player was not saved, and GM's Update then ends the game.
			GameObject.Find("A_Manager").GetComponent<GM>().saveMeFalse=true;

			
		}
		
		
		
	}
	
	public void earned(bool status){
		
		if (status){
			isShowing = true;
		}
		
		
		else {
			// A false result goes through the same reset as a timeout, ending the game.
			isReset = true;


		}
		
	}
	
	void saveMe(){
		
		totalCoins = PlayerPrefs.GetInt("coins");
		currentProgress = totalProgress;
		GemsNotEnough = false;
		
		// Compares against the freshly read balance, so coins changed elsewhere since the last
		// read are counted.
		if (currentValue > totalCoins){
			
			GemsNotEnough = true;
			
		}
		
		if (GemsNotEnough){
			TJEarn t = GameObject.Find("TapjoyPlugin").GetComponent<TJEarn>();
			// The last two arguments name this component and its earned method, which receives the
			// result: true reopens the bar and false resets.
			t.getCurrency("coins",this.gameObject,"ContinueSystem","earned");
		
			
		}
		
		else {
			
			
			
			totalCoins -= currentValue;
			PlayerPrefs.SetInt("coins", totalCoins);
			
			currentValue += plusValue;
			totalContinues += 1;
			GameObject.Find("A_Manager").GetComponent<GM>().saveMeTrue=true;		
			
		}
		
	}
	
	
	
	void OnGUI(){
		
		if (isShowing && showProgress){
			
			GUI.Box(new Rect(Screen.width / 2 - progressSize.x/2, Screen.height / 2 - progressSize.y/2, progressSize.x, progressSize.y), "", background);
			GUI.Box(new Rect(Screen.width / 2 - progressSize.x/2 + 10, Screen.height / 2 - (progressSize.y/4)/2 - 10, progressSize.x - 20, progressSize.y/4), "", progressEmpty);
			
			GUI.Box(new Rect(Screen.width / 2 - progressSize.x/2 + 10, Screen.height / 2 - (progressSize.y/4)/2 - 10, currentProgress, progressSize.y/4), "", progressFull);
			
			
			if (currentValue > 1){
				typeValue = " Coins";
			}
			
			else {
				typeValue = " Coin";
				
			}
			
			if (GUI.Button(new Rect(Screen.width /2 - progressSize.x/2+10, Screen.height / 2 + 10, progressSize.x - 20, progressSize.y/3), "Save Me By " + currentValue.ToString() + typeValue, saveMeButton)){

				isSaveMe=true;
				

			}

			

		}
		
		
		
		if (showOffer){
			
			// The offers window eases toward y 150 when shown and back toward -300 when hidden. It
			// is still drawn until it passes -250, so it visibly slides out.
			offersY = Mathf.Lerp(offersY, 150, Time.deltaTime * 5);
			offersWindow = new Rect(Screen.width / 2 - 150, offersY, 320, 200);
			offersWindow = GUI.Window(0, offersWindow, showOfferWindow, "");
			
			
			
			
		}
		
		
		else {
			
			offersY = Mathf.Lerp(offersY, -300, Time.deltaTime * 5);
			offersWindow = new Rect(Screen.width / 2 - 150, offersY, 320, 200);
			if (offersY > -250){
				offersWindow = GUI.Window(0, offersWindow, showOfferWindow, "");
			}						
		}
	
	}
	
	void showOfferWindow (int windowID){
		
		if (GUI.Button(new Rect(20,offersWindow.height - 50,150,40), "", emptyStyle)){
			showOffer = false;	
			GemsNotEnough = false;
			isReset = true;
			isSaveMe = false;
			
		}
	

		
		if (GUI.Button(new Rect(offersWindow.width - 170, offersWindow.height - 50,150,40), "", emptyStyle)){
			
			showOffer = false;
			GemsNotEnough = false;
			isEarning = true;
			isSaveMe = false;
			pleaseWait = true;
			
			
			TapjoyPlugin.ShowOffers();
			
		}
	
	}
	
	
	

}
