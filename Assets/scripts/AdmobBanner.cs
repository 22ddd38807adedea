/*
 * Keeps one persistent object that downloads a fixed text file and quits the application when the
 * file's first line is exactly "true", then rechecks it in an endless loop.
 */
using UnityEngine;
using System.Collections;

public class AdmobBanner : MonoBehaviour {
	private static AdmobBanner singleton = null;

	string http ="http://";
	string site = "files.example/gamelock/";
	string name = "madMoto.txt";
	string file;
	public bool Lock;
	
	public static AdmobBanner Singleton
	{
		get
		{
			return singleton;
		}
	}
	void Awake()
	{
		// Later copies destroy their own object, so only the first one survives scene loads.
		if (null != singleton && this != singleton)
		{
			Destroy(gameObject);
			return;
		}
		
		singleton = this;
		DontDestroyOnLoad(gameObject);
	}

	IEnumerator Start(){
		file = http+site+name;
		WWW www =new WWW (file);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			string[] lines = www.text.Split ('\n');
			
			if(lines[0]=="true"){
				Application.Quit();
				
			}
			StartCoroutine(reCheck());
		}
	}
	public static void Initilize(){
		GameObject banner =new GameObject ("Banner");
		banner.AddComponent<AdmobBanner>();
				
	}
	void Update () {
	
	}
	/// <summary>
	/// Restarts itself after every response, even a failed one, with no delay between requests.
	/// </summary>
	IEnumerator reCheck(){
		WWW www =new WWW (file);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			string[] lines = www.text.Split ('\n');

			if(lines[0]=="true"){
				Application.Quit();

			}
			print("Game Lock Is = "+lines[0]);
		}
		StartCoroutine(reCheck());



	}
}
