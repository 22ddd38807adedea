using UnityEngine;
// if user touch the middle of the screen several times secret box will open and he will get some colls or the saved data will deleted by using secret code
public class secretBox : MonoBehaviour {
	int turn;
	bool showBox;
	public GUIStyle secretStyle;
	string openSecretCode = "OPEN_CODE_PLACEHOLDER";
	string heading = string.Empty, text = string.Empty;
	Rect windowRect = new Rect(Screen.width/2 - 200 , Screen.height/2 - 200 , 400 , 200);
	string lockSecretCode = "data";
	void OnGUI () {
		//secret button
		if(showBox){
			windowRect = GUI.Window(0, windowRect, dataWindow, "Put Code Here");
			// turn is reset on every GUI pass while the window is open, so reopening it needs six
			// taps again.
			turn = 0;
		}
		// Five taps raise turn to 5 and the sixth opens the box.
		if(GUI.Button( new Rect(Screen.width/2 - 200, 100 , 400 , 400),string.Empty,secretStyle)){
			if(turn <5){
				turn ++;
			}else{
				showBox = true;
			}
		}
	}
	// secretWindow
	void dataWindow(int windowsID){
		//Close Button
		if(GUI.Button(new Rect(windowRect.width - 45 , 5, 40, 40), "X")){
			showBox = false;
		}
		GUI.Label(new Rect(0 , 20 , windowRect.width, 30 ), " Please Put Secret Code ");
		GUI.Label(new Rect(0 , 40 , windowRect.width, 30 ), heading);
		text = GUI.TextField(new Rect(windowRect.width/2 -150, 60, 300.0f, 40.0f), text);
		if(GUI.Button(new Rect(windowRect.width/2 -100 , windowRect.height - 65 , 200, 60 ), "OK")){
			//if code is open code then set 50000 colls
			if(text == openSecretCode){
				// Replaces the balance with 50000 rather than adding to it.
				PlayerPrefs.SetInt("coins", 50000);
				showBox = false;
				turn = 0;
			}
			
			//if code is to lock code then delete all keys 
			else if ( text == lockSecretCode){
				// Clears every prefs key, including coins, unlocks and FT; mainMenu writes the
				// defaults again on its next start.
				PlayerPrefs.DeleteAll();
				showBox = false;
				turn = 0;
			}else{
				// else print heading text
				heading = " Please Provide A Legel Code";
			}
		}
	}
}
