/*
 * Draws an icon box with a text value box beneath it, at the screen spot chosen by Positions, and
 * cycles the icon through textures when animated. GM writes currentValue to show score, coins and
 * gems. Right_100 and the fallback branch sit 80 pixels down. The fallback branch also serves
 * Left_100 and both bottom positions.
 */
using UnityEngine;

public class CountingGUI : MonoBehaviour {

	public Texture[] textures;
	Texture currentTexture;

	public GUIStyle emptyStyle;
	public GUIStyle UiBox,IntBox;
	public enum positions {Left_100,Right_100,TopRight,TopLeft,BottomRight,BottomLeft};
	public positions Positions = positions.Right_100;
	public bool showLogo=true;
	public Vector2 size = new Vector2(60,60);
	public Vector2 offset = new Vector2(0,0);
	public bool isAinmate=true;
	public float framesPerSecond =5;
	
	public string currentValue="0";
	

	void Start () {

	}

	void Update () {
		if (isAinmate) {
						// Frame index from elapsed time: with 5 frames per second and 4 textures,
						// 1.4 seconds gives 7, which wraps to 3.
						float index = Time.time * framesPerSecond;
						index %= textures.Length;
						this.currentTexture = textures [Mathf.RoundToInt (index) % textures.Length];
				} else {
			// The static mode shows the second texture, so at least two textures are needed.
			this.currentTexture=textures[1];
		
		
		}
	}

	void OnGUI() {	
		
		if (showLogo) {
			if(Positions == positions.Right_100){
				
				//UI Box	
				GUI.Box (new Rect (Screen.width - size.x + offset.x-10, 80 + offset.y, size.x, size.y), currentTexture, UiBox);
				
				
				//Integer
				GUI.Box (new Rect (Screen.width - size.x + offset.x-10,size.y + 80 + offset.y , size.x, size.y/2),currentValue, IntBox);
				
			}
			
			else if (Positions == positions.TopRight){
				
				GUI.Box (new Rect (Screen.width - size.x + offset.x-10, 10 + offset.y, size.x, size.y), currentTexture, UiBox);
				
				
				//Integer
				GUI.Box (new Rect (Screen.width - size.x + offset.x-10,size.y + offset.y + 10 , size.x, size.y/2),currentValue, IntBox);

			}
			
			else if (Positions == positions.TopLeft){
				
				GUI.Box (new Rect (10+ offset.x, 10 + offset.y, size.x, size.y), currentTexture, UiBox);
				
				
				//Integer
				GUI.Box (new Rect (10 + offset.x,size.y + offset.y + 10 , size.x, size.y/2),currentValue, IntBox);
				
				
			}
			else{
				
				GUI.Box (new Rect (10+ offset.x, 80 + offset.y, size.x, size.y), currentTexture, UiBox);

				//Integer
				GUI.Box (new Rect (10 + offset.x,size.y + 80 + offset.y , size.x, size.y / 2),currentValue, IntBox);

			}
			
			
		}
	}
	
	
	


}
