using UnityEngine;

public class missileNoty : MonoBehaviour {
	public bool del=false;
	float time;
	public bool show=false;
	// Use this for initialization
	void Start () {
		// set the key contains on first time launch
		if(PlayerPrefs.HasKey("mNoty")){
			// The notice shows only when mNoty is missing; the stored value is never read.
			show=false;
		}else{
			// set default 
			show=true;
			PlayerPrefs.SetString("mNoty", "false");
		}
		// use for deleting of key
		if(del){
			// With del set, the key is removed after this run's check, so the notice shows again
			// next launch.
			PlayerPrefs.DeleteKey("mNoty");
		}
	}
	// Update is called once per frame
	void Update () {
		// Single & evaluates both sides; the five-second timer runs only after the countdown sets
		// isGo.
		if(show & oneTwoThree.isGo){
			if(!GetComponent<GUITexture>().enabled)
				GetComponent<GUITexture>().enabled=true;
			//show for 5 seconds
			if(time >= 5){
				time = 0;
				show = false;
			}else{
				time += Time.deltaTime;
			}
		}else if(!show && GetComponent<GUITexture>().enabled){
			GetComponent<GUITexture>().enabled=false;
		}
	}
}
