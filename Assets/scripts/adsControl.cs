/*
 * Downloads a remote line-based settings file and stores its flags in PlayerPrefs for other
 * scripts. The "FT" pref gates the request. It is reset to "true" on quit and early in startup,
 * and set to "show" after a successful parse, so later Start calls skip the download. A failed
 * request leaves "FT" as "true", and the next Start tries again.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class adsControl : MonoBehaviour
{
	string adsURL = "http://www.gamehost.example/racing/settings.txt";
	
	
	string mainMenuAds=string.Empty;
	string gamePlayAds=string.Empty;
	string gameOverAds=string.Empty;
	string exitGameAds=string.Empty;

	bool admob;
	bool chartboost;
	bool heyzap;
	
	bool admobInter;

	StreamReader sr;
	void Start()
	{
		
		// An early start (SinceTime under 5) clears the marker, so a fresh launch always fetches.
		if(timeSinceStart.SinceTime<5)
		{
			PlayerPrefs.DeleteKey("FT");
		}
		
		if(!PlayerPrefs.HasKey("FT"))
		{
			
			PlayerPrefs.SetString("FT","true");
		}
		
		if(PlayerPrefs.GetString("FT")=="true")
		{
			StartCoroutine("getting");
		}
		else
		{
			print("All SDKs Connected!");
		}
	}
	
	IEnumerator getting()
	{
		WWW www = new WWW(adsURL);
		print("Connecting SDK Controller!");
		yield return www;
		if(www.isDone)
		{
			// On error only two of the flags are forced to "false"; the other prefs keep their
			// earlier values.
			if(!string.IsNullOrEmpty(www.error))
			{
				Debug.Log("URL Not Found \nPossibly No Internet Connectivity!");
				PlayerPrefs.SetString("chartboost","false");
				PlayerPrefs.SetString("heyzapAds","false");
				print ("All Ads Are Disabled");
				
			}
			else
			{
				print("SDK Controller Connected!");
				string[] lines = www.text.Split('\n');
				
				if(lines.Length > 0)
				{
					admob = bool.Parse(lines[1]);
					chartboost = bool.Parse(lines[3]);
					heyzap = bool.Parse(lines[5]);
					admobInter= bool.Parse(lines[7]);
					
					mainMenuAds=lines[11].Substring(0,2);
					gameOverAds=lines[11].Substring(3,2);
					exitGameAds=lines[11].Substring(6,2);
					
					
					PlayerPrefs.SetString("MM",mainMenuAds);
					PlayerPrefs.SetString("GO",gameOverAds);
					PlayerPrefs.SetString("GE",exitGameAds);
					
					PlayerPrefs.SetString("AMI",lines[9]);
					
				}    
				
				
				
				// Each parsed flag is mirrored as a "true" or "false" string pref.
				if(admob)
				{
				print("Server Response Admob Enabled");
				PlayerPrefs.SetString("admobAds","true");
				}
				else
				{
				print("Server Response Admob Disabled");
				PlayerPrefs.SetString("admobAds","false");
				}
				
				
				
				if(chartboost)
				{
				print("Server Response ChartBoost Enabled");
				PlayerPrefs.SetString("chartboost","true");
				}
				else
				{
					print("Server Response ChartBoost Disabled");
					PlayerPrefs.SetString("chartboost","false");
				}
				
				
				if(heyzap)
				{
					print("Server Response Heyzap Enabled");
					PlayerPrefs.SetString("heyzapAds","true");
					
				}
				else
				{
					print("Server Response Heyzap Disabled");
					PlayerPrefs.SetString("heyzapAds","false");
				}
				
				if(admobInter)
				{
					print("Server Response Admob Interstitial Enabled");
					PlayerPrefs.SetString("admobInter","true");
					
				}
				else
				{
					print("Server Response Admob Interstitial Disabled");
					PlayerPrefs.SetString("admobInter","false");
				}
				
				PlayerPrefs.SetString("FT", "show");
			}
		}
	}
	
	void OnApplicationQuit()
	{
		PlayerPrefs.SetString("FT","true");
	}
}
