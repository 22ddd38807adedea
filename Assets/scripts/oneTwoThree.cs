using UnityEngine;
using System.Collections;
// waiting time before carrying the game
// set static variable to true when loading completed and game is ready for carrying
public class oneTwoThree : MonoBehaviour {
	public static bool isGo = false;
	public GUIText guiT;
	public int time;
	float count = 1;
	void Start () {
		//initialise
		isGo= false;
		guiT.text = "1";
	}

	void Update () {
		if(!isGo)
		{
			count+= Time.deltaTime;
			// count starts at 1 and is rounded, so 1, 2 and 3 show and GO appears when count
			// reaches 3.5, about 2.5 seconds in.
			time = Mathf.RoundToInt(count);
			guiT.text = time.ToString();
			if(time > 3)
			{
				guiT.text = "GO!";
				StartCoroutine("dis");
				isGo =true;
			}
		}
	}
	
	IEnumerator dis () {
		yield return new WaitForSeconds (0.5f);
		guiT.text = string.Empty;
	}
}
