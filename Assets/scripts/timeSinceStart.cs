using UnityEngine;
//this class will be used for version 2,  When user lauch the game first time cross promotion ads will be show. When user kill the game while the intesrtal will be showing then game will delete the PlayerPrefs "FT"(first time key) key conatains FT/show value (like. FT/show). value show is for show FT=> cross promotion ads. And this class will help to set the time
public class timeSinceStart : MonoBehaviour {
	public static float SinceTime;
	void LateUpdate () {
		// The value is static, so it survives scene loads; it is 0 until the first LateUpdate of
		// any instance.
		SinceTime = Time.time;
	}
}
