/*
 * Draws the credits screen: a full-screen background texture and one styled button that loads
 * scene 0 and plays the "button" sound.
 */
using UnityEngine;

public class credits : MonoBehaviour {
	public float x,y,w,h;
	public GUIStyle backButton;
	public Texture background;
	void Start () {
	
	}
	//Credit menu GUI
	void  OnGUI (){
		float ih = Screen.height;
		float iw = Screen.width;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
		// The button rect scales with screen size; on a 1096-pixel-wide screen it starts at x =
		// 100.
		if(GUI.Button(new Rect(iw/10.96f, ih/1.2f , iw/2.5f, ih/7.54f), string.Empty, backButton)){
			Application.LoadLevel(0);
			GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>().playSound("button");
		}
	}
}
