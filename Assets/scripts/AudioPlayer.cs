/*
 * Keeps the game's global mute setting in the "audioLis" preference (1 for sound, 0 for muted) and
 * applies it to the AudioListener and this object's AudioSource on load. In the main menu scene a
 * button toggles it. Other scripts call playSound, which checks the same preference before
 * playing.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {

	Texture volTexture;
	bool isMute;
	int audioLis;
	public GUISkin skin;
	public Texture muteTexture;
	public Texture unmuteTexture;
	public GameObject playerO;
	public AudioClip buttonSound;

	/// <summary>
	/// GUI depth for this script's button. Each frame it is reset to 0 and mainMenu's to 1, and a
	/// lower depth draws on top.
	/// </summary>
	public static int guiDep=0;

	void Awake(){
		AudioPlayer.guiDep = 0;
		mainMenu.guiDep = 1;
		Screen.sleepTimeout = -1;
		if (PlayerPrefs.HasKey ("audioLis")) {
			audioLis=PlayerPrefs.GetInt("audioLis");
		} else {
			PlayerPrefs.SetInt ("audioLis", 1);
			audioLis=PlayerPrefs.GetInt("audioLis");
		}

		if (audioLis == 1) {
			volTexture=unmuteTexture;
				AudioListener.pause = false;
				isMute = false;
			audio.volume = 0.3f;
		} else {
			volTexture=muteTexture;
			AudioListener.pause =true;
			audio.volume=0;
			isMute=true;
		}

	}

	void OnGUI(){

		float w = Screen.width;
		float h = Screen.height;
		GUI.skin = skin;
		AudioPlayer.guiDep = 0;
		mainMenu.guiDep = 1;
		GUI.depth=AudioPlayer.guiDep;
		if(Application.loadedLevel==0 && GUI.Button (new Rect(w/1.45f,h/1.56f,w/4.91f,h/14.16f),"")){

			if(isMute){
				isMute=false;
				volTexture=unmuteTexture;
				AudioListener.pause=false;
				PlayerPrefs.SetInt("audioLis",1);
				audio.volume=0.3f;
				
			}else{
				isMute=true;
				volTexture=muteTexture;
				AudioListener.pause=true;
				PlayerPrefs.SetInt("audioLis",0);
			}
		}


	}


	public void playSound(string sound){

		if (PlayerPrefs.GetInt ("audioLis") == 1) {

			GameObject soundO=null;

			switch(sound){

			case "button":
				soundO=playerO;
				soundO.audio.clip=buttonSound;
				soundO.audio.Play();
				break;


			}
	
		}
	}

}
