using UnityEngine;
using System.Collections;

public class adsPopup : MonoBehaviour {
	string appURL="market://details?id=";
	public bool adsEnable;
	string urlType=string.Empty;
	
	public static bool popupActive=false;
	
		 
	public GUISkin skin;
		 
	public string adsURL;
	public string imgURL;

	bool adStatus;
	int popupID;

	string appBundle;
	string imgName;
	public Texture2D image;
	
	bool imgDone;
	
	
	public GUIStyle exitStyle;
	
	
	Rect windowRect;
	
	int disableID;

	AudioPlayer audioPlayer;
		 
		void Start() {
		 
		 
		 
		 if(audioPlayer == null)
        {
            audioPlayer = GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
			
        }
		 
		 
		 // A first run stores 0 as the dismissed ID; both branches then start the same download.
		 if(!PlayerPrefs.HasKey("adID"))
			{
				PlayerPrefs.SetInt("adID",0);
				disableID = PlayerPrefs.GetInt("adID");
				StartCoroutine("getting");
			}
			else
			{
				disableID =PlayerPrefs.GetInt("adID");
				StartCoroutine("getting");
			}
			
			
			imgDone=false;
			// A placeholder texture that LoadImageIntoTexture fills once the image arrives.
			image = new Texture2D(200,200,TextureFormat.DXT5,false);
		 
		}
		 
		IEnumerator getting()
		 {
		 WWW www = new WWW(adsURL);
		 
			yield return www;
		 
		 if(www.isDone)
		 {
		 
		 if(!string.IsNullOrEmpty(www.error))
			 {
			 print("URL Not Found \nPossibly No Internet Connectivity!");
			 }
			 else
			 {
				 string[] lines = www.text.Split('\n');
 	 
 	 
 	 
				// With fewer than two lines adStatus keeps its false default, so nothing is shown.
				if(lines.Length > 1)
				{
					adStatus = bool.Parse(lines[0]);
				} 
				
			
				 
				if(adStatus)
				 {
				 
				 popupID=int.Parse(lines[1]);
				 
					// A popup whose ID equals the last dismissed one is skipped entirely.
					if(popupID!=disableID)
					 {
			 
							 imgName = lines[2];
							 appBundle = lines[3];
							 urlType=lines[4];
							WWW img = new WWW(imgURL+imgName);
							
								yield return img;
							
							if(img.isDone && string.IsNullOrEmpty(img.error))
							{
								// popupActive is static, so other scripts can see that the popup
								// is up.
								popupActive=true;
								
								imgDone=true;
								img.LoadImageIntoTexture(image);
							}
		 
		 
					}
		 
		 
		 
				 }
				 
		 
		 
		 
		 
		 
		 }
		 
		 }
			
			
			
		 
		 }
		 
		
		 
		 void OnGUI()
		 {
			 if(Input.GetKeyUp(KeyCode.Escape) && popupActive)
			 {
			 PlayerPrefs.SetInt("adID",popupID);
			 adStatus=false;
			 imgDone=false;
			 popupActive=false;
			 audioPlayer.playSound("button");
			 }
		 
		 
		 
		 
		 // The window is two-thirds of the screen and centred: 1200 by 720 gives 800 by 480 at
		 // (200, 120).
		 Rect r =new Rect(Screen.width/2-((Screen.width/1.5f)/2),
		 				 Screen.height/2-((Screen.height/1.5f)/2),
						 Screen.width/1.5f,Screen.height/1.5f);
		 
		 
		 windowRect = r;
		 
		 
		 
		 GUI.skin = skin;
		 
		 if(imgDone)
		 {
		 r = GUI.Window(0,r,dataWindow,string.Empty);
		 }
			
		 }
	

	
	 
	 void dataWindow(int windowID)
		 {
		 GUI.DrawTexture(new Rect(0,0,windowRect.width,windowRect.height),image);
		 
			if(GUI.Button(new Rect(windowRect.width-40,0,40,40),string.Empty,exitStyle))
			{
			 PlayerPrefs.SetInt("adID",popupID);
			 adStatus=false;
			 imgDone=false;
			 popupActive=false;
			 audioPlayer.playSound("button");
			}
		 
		 	
			if(GUI.Button(new Rect(0,0,windowRect.width,windowRect.height),string.Empty))
			{
			
			audioPlayer.playSound("button");
			
		
			adStatus=false;
			imgDone=false;
			popupActive=false;
			
			PlayerPrefs.SetInt("adID",popupID);
			
			// "internal" prefixes appURL to the target; "external" opens the target as a full URL;
			// any other type opens nothing.
			if(urlType == "internal")
			{
				Application.OpenURL(appURL+appBundle);
			}
			else
			if(urlType == "external")
			{
				Application.OpenURL(appBundle);
			}
			
			}
		 
		 
		 
		 
		 
		 
		 }
		 
		 
		 
		 }
