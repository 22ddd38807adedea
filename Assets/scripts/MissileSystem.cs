/*
 * Fires missile prefabs from a touch joystick button or the M key and counts shots against a
 * missile allowance saved in PlayerPrefs. When the allowance runs out it pauses the game through
 * the GM flags and shows a purchase window. ButtonPressed is static so Player can tell a missile
 * tap from a boost tap. It latches on a press and clears on release, so each press fires at most
 * one missile. The window either spends one stored coin for 20 missiles or asks an external
 * currency component, which reports back through CallBackTJ.
 */
using UnityEngine;
using Assets.scripts;


public class MissileSystem : MonoBehaviour
{
	
	public static bool ButtonPressed=false;
	
	public Joystick MissileButton;
	
	public GameObject MissilePrefab;
	
	public Transform MissileSpawnPosition;
	
	public float MissileSpeed;
	
	public int MissileDestroyTime = 2;
	
	
	/// <summary>
	/// TotalMissiles is the allowance loaded at start or bought; FiredMissiles counts shots since
	/// then, and the saved count is always Total minus Fired.
	/// </summary>
	private int TotalMissiles;
	private int FiredMissiles;
	
	private bool MissilesNotEnough;
	
	/// <summary>
	/// Stays true while the out-of-missiles window is pending, which blocks further presses until
	/// Cancel, a purchase or a false callback clears it.
	/// </summary>
	private bool MissilesNotEnoughCall;
	
	private float sw;
	private float sh;
	
	public GUIStyle windowStyle;
	public GUIStyle buttonsStyle;
	public GUIStyle headingStyle;
	
	private bool showWindow;
	
	private Rect windowRect;
	
	
	void Start () 
	{
		
		sw=Screen.width;
		sh=Screen.height;
		
		// The window is sized as fractions of the screen: on a 1280 by 720 screen it sits at
		// x≈126, y=200 and is about 985 by 260.
		windowRect =new Rect(sw/10.14f,sh/3.6f,sw/1.3f,sh/2.77f);
	
	
		ButtonPressed=false;
		
		// A first run starts with 5 missiles.
		if(!PlayerPrefs.HasKey("missiles"))
		{
			PlayerPrefs.SetInt("missiles",5);
		}
		
		TotalMissiles = PlayerPrefs.GetInt("missiles");
		
		
	}
	
	
	
	
	// Update is called once per frame
	void Update () 
	{
		
		if(MissileButton.IsFingerDown() || Input.GetKeyDown(KeyCode.M))
		{
			
			if(!ButtonPressed)
			{
				if(!MissilesNotEnoughCall)
				{
					ButtonPressed=true;
					
					print("Pressed");
					
					// With 5 missiles, the fifth press leaves FiredMissiles at 5, so the sixth
					// press lands here instead of firing.
					if(FiredMissiles>=TotalMissiles)
					{
						print("Not Enough");
						MissilesNotEnough=true;
						
						PlayerPrefs.SetInt("missiles",0);
						
						
					}
					
					if(!MissilesNotEnough)
					{
						FireMissile();
					}
					else
					{
						if(!MissilesNotEnoughCall)
						{
							MissilesNotEnoughCall=true;
							NotEnough();
						}
					}
				}
			}
		
		}
		else
		if(!MissileButton.IsFingerDown() && Application.platform==RuntimePlatform.Android)
		{
			// On Android the latch clears once no finger is on the button; on other platforms it
			// clears when M is released.
			ButtonPressed=false;
		}
		else if(Input.GetKeyUp(KeyCode.M) && Application.platform != RuntimePlatform.Android)
		{
			ButtonPressed=false;
		}	
	}
	
	void NotEnough()
	{
		showWindow=true;
		GM.pause=true;
		GM.window=true;
	}
	
	void FireMissile()
	{
		
		FiredMissiles++;
		// The remaining count is saved right away, so a restart resumes from it.
		PlayerPrefs.SetInt("missiles",TotalMissiles-FiredMissiles);
		
		GameObject missile=Instantiate(MissilePrefab,MissileSpawnPosition.position,Quaternion.identity) as GameObject;
		// The force is applied along world forward, not along the spawn point's rotation.
		missile.rigidbody.AddForce(Vector3.forward*MissileSpeed);
		Destroy(missile,MissileDestroyTime);
		
	}
	
	/// <summary>
	/// A true result reopens the purchase window; false resumes the game and lets the button open
	/// the window again.
	/// </summary>
	public void CallBackTJ(bool call)
	{
		if(call)
		{
			showWindow=true;
			
		}
		else
		{
			GM.pause=false;
			GM.window=false;
			MissilesNotEnoughCall=false;
		}
	}
	
	void OnGUI()
	{
		if(showWindow)
		{
			windowRect = GUI.Window(0,windowRect,window,string.Empty,windowStyle);
			
			
		}
	}
	
	
	
	private void window(int winID)
	{
		float wt = windowRect.width;
		float ht = windowRect.height;
		
		GUI.Box(new Rect(wt/15.15f,ht/5.98f,wt/1.15f,ht/1.94f),"Get 20 Missiles \nFor 1 Coin.?",headingStyle);			
		if(GUI.Button(new Rect(wt/24.33f,ht/1.3f,wt/2.47f,ht/5.86f),"Get",buttonsStyle))
		{
			showWindow=false;
			
			// A purchase replaces the allowance with 20 and resets both counters, so the latch
			// flags must clear too or the next press would reopen the window.
			if(PlayerPrefs.GetInt("coins") >= 1)
			{
				PlayerPrefs.SetInt("missiles",20);
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-1);
				TotalMissiles = 20;
				FiredMissiles=0;
				MissilesNotEnoughCall=false;
				MissilesNotEnough=false;
				GM.pause=false;
				GM.window=false;
				
			}
			else
			{
				// The request passes this object, the component name and the method name so the
				// result comes back to CallBackTJ.
				TJEarn tjEarn = GameObject.Find("TapjoyPlugin").GetComponent<TJEarn>();
				tjEarn.getCurrency("Coins",this.gameObject,"MissileSystem","CallBackTJ");
			}
			
		}
		
		
		// Cancel leaves MissilesNotEnough set, so the next press goes straight back to this
		// window.
		if(GUI.Button(new Rect(wt/1.8f,ht/1.3f,wt/2.47f,ht/5.86f),"Cancel",buttonsStyle))
		{
			showWindow=false;
			GM.pause=false;
			GM.window=false;
			MissilesNotEnoughCall=false;
			
		}
		
	}
	
}
