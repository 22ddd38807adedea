using UnityEngine;
// this class will change the material of the each player
public class playerSwitcher : MonoBehaviour {
 	public Material bodyMaterial;
 	public Material bikeMaterial;
 	public Texture[] bodyTextures ;
 	public Texture[] bikeTextures ;
	// Use this for initialization
	void Start () {
		
		// get player number from playerPrefs key 
		int num = PlayerPrefs.GetInt("playerNum");
		// A missing key gives 0 and falls back to index 1; the texture arrays need entries up to
		// the stored number, and index 0 is unused.
		if(num > 0){
			// set the body and bike texture
			bikeMaterial.mainTexture = bikeTextures[num];
			bodyMaterial.mainTexture = bodyTextures[num];
		}else{
			//if prefs key is not available then set defalut texture
			bikeMaterial.mainTexture = bikeTextures[1];
			bodyMaterial.mainTexture = bodyTextures[1];
		}
	}
}
