/*
 * Offers the player a way to earn more of a named currency. getCurrency stores a callback target
 * and opens a window, and "Get" shows the offer wall and starts polling the point balance.
 * CurrencyEarned adds the reported amount to the PlayerPrefs key named after the lower-cased
 * currency. Either path ends by sending true or false to the stored callback method, so
 * getCurrency must run before any result arrives.
 */
using UnityEngine;
using System;
public class TJEarn : MonoBehaviour {
	public GUIStyle windowStyle;
	public GUIStyle buttonStyle ;
	public GUIStyle headingStyle;
	public GUIStyle serverStyle;
	public bool showWindow;
	Rect windowRect;
	bool isEarning;
	/// <summary>
	/// Screen size is read once when the component is created, so layouts do not follow later
	/// resolution changes.
	/// </summary>
	float sw = Screen.width;
	float sh = Screen.height;
	float earningDelay;
	float earningCount;
	GameObject callBackObject;
	string scriptName;
	string  callBackMethod;
	string currName = "Coins";
	void Start () {
		windowRect = new Rect(sw/10.14f,sh/3.6f,sw/1.3f,sh/3.19f);
	}
	public void CurrencyEarned( String message ) {
		isEarning = false;
		earningCount=0;
		earningDelay=0;
		// int.Parse throws on a non-numeric message, which leaves the balance unchanged and sends
		// no callback.
		int earned = int.Parse(message);
		string name = currName.ToLower();
		int currValue =PlayerPrefs.GetInt(name);
		PlayerPrefs.SetInt(name,currValue+earned);
		sendCallBack("true");
		

	}

	void Update () {
		if(isEarning){
			// Polls about every three seconds. After four GetTapPoints calls with no
			// CurrencyEarned, the fifth tick gives up and reports false.
			if(earningDelay>3){
				earningDelay=0;
				if(earningCount>=4){
					isEarning = false;
					earningCount=0;
					earningDelay=0;
					sendCallBack("false");
				}else{
					earningCount++;
					TapjoyPlugin.GetTapPoints( );
				}

			}else{
				earningDelay+=Time.deltaTime;
			}


		}

	}
	void sendCallBack(string trueFalse){
		Component script = callBackObject.GetComponent( scriptName );
		if(trueFalse=="true"){
			script.SendMessage( callBackMethod , true ); 
		}else{
			script.SendMessage( callBackMethod , false );

		}



	}
	public void getCurrency(string currencyName,GameObject gObject,string component,string callBack){
		currName= currencyName;
		callBackObject = gObject;
		scriptName = component;
		callBackMethod =callBack;
		showWindow = true;
}

	
	void OnGUI()
	{
		if (showWindow) {
			windowRect =GUI.Window (0, windowRect, window, string.Empty,windowStyle);
		}
		if(isEarning){
			GUI.Box(new Rect(sw/7.56f,sh/3.05f,sw/1.4f,sh/4.22f), "Please Wait \nFetching Data!", serverStyle);
		}
			
	

	}
	void window(int winID){
		float width = windowRect.width;
		float height = windowRect.height;
		GUI.Box(new Rect(width/24.51f,height/7.05f,width/1.1f,height/1.94f), currName+"s Not Enough. \nWant Free "+currName+".?", headingStyle);
		if (GUI.Button(new Rect(width/24.45f,height/1.46f,width/2.53f,height/4.22f), "Get "+currName, buttonStyle)) 	{
			showWindow= false;
			isEarning =true;
			TapjoyPlugin.ShowOffers();
		}
		if (GUI.Button(new Rect(width/1.8f,height/1.46f,width/2.53f,height/4.22f), "Cancel", buttonStyle)) 	{
			showWindow = false;
			sendCallBack("false");
		}
	}
}
