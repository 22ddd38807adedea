/*
 * Drives the player vehicle forward each frame while play is running. The up arrow or screen
 * touches boost it, and the horizontal axis or device tilt steers it. A speedometer value eases
 * toward a target speed. A collision with traffic swaps the body for a wreck prefab, plays the
 * crash sound and reports the accident to GM. playerSaved restores the vehicle and grants a
 * three-second shield.
 */
using UnityEngine;
using Assets.scripts;


public class Player : MonoBehaviour
{
	
	public AudioClip normalSpeed;
	public AudioClip highSpeed;
	public AudioClip crash;

	public GameObject rockets;

	/// <summary>
	/// speed is forward travel in units per second; speedo is only the value shown on the
	/// speedometer and follows its own easing.
	/// </summary>
	float speed=10;
	float speedo=20;
	
	Vector3 movement;
	Vector3 smoothSideMov;


	speedo speedoMeter;

	public GameObject bodyIns;
	public GameObject shield;
	GameObject bodyInsClone;

	public GameObject body;
	Vector3 rotForSave;

	void Start()
	{
		movement.z=speed;
		speedoMeter=GameObject.Find("SpeedoMeter").GetComponent<speedo>();

		// Audio plays only when the "audioLis" pref equals 1.
		if(PlayerPrefs.GetInt("audioLis")==1)
		{
			audio.mute=false;
		}
		else
		{
			audio.mute=true;
			audio.Stop();
		}


       
	}
	bool shielded;

	public GameObject fireExp;

	public void playerSaved()
	{
		speed = 15.0f;
		Destroy(bodyInsClone);
		body.SetActive(true);
		GM.dead=false;
		GM.pause=false;
		// Restores the rotation saved at the moment of the crash.
		transform.eulerAngles = rotForSave;
		audio.loop = true;
		shielded=true;
		shield.SetActive(true);
	}
	float shieldTime;
	// Update is called once per frame
	void Update () 
	{
		if(shielded)
		{
			// The shield ends once the accumulated frame time passes 3 seconds.
			if(shieldTime>3.0f)
			{
				shieldTime=0.0f;
				shielded=false;
				shield.SetActive(false);
			}
			else
			{
				shieldTime += Time.deltaTime;
			}
		}

		// Movement, input and the speedometer only run while the player is alive, oneTwoThree.isGo
		// is set and the game is not paused.
		if(!GM.dead && oneTwoThree.isGo && !GM.pause)
		{
			
		movement.z = speed;
		speedoMeter.speed=speedo;


			if(Application.platform!=RuntimePlatform.Android)
			{
				
				transform.Translate(movement*Time.deltaTime);
			
				if(Input.GetKey(KeyCode.UpArrow))
				{
					speed=15.0f;
					rockets.SetActive(true);
					audio.clip=highSpeed;
						if(!GM.mute)
							{
								if(!audio.isPlaying)
								{
									audio.Play();
								}
							}
					// The small factor makes the rise slow: at 60 fps it is 0.005, so from 20 the
					// value gains only about 0.4 per frame toward 100, while releasing eases back
					// to 15 much faster.
					speedo=Mathf.Lerp(speedo,100.0f,0.3f*Time.deltaTime);
				}
				else
				{
					speed=10.0f;
					rockets.SetActive(false);
					audio.clip=normalSpeed;
						if(!GM.mute)
						{
							if(!audio.isPlaying)
							{
								audio.Play();
							}
						}
					speedo=Mathf.Lerp(speedo,15.0f,2.0f*Time.deltaTime);


				 }
				movement.x=Input.GetAxis("Horizontal");
				// The roll target scales with speed, so full right input at speed 15 targets −15
				// degrees. Because only z is ever set, pitch and yaw stay at zero.
				smoothSideMov.z=Mathf.LerpAngle(smoothSideMov.z,-Input.GetAxis("Horizontal")*speed,Time.deltaTime*5.0f);
				transform.eulerAngles=smoothSideMov;
				
				
			}
			else
			{
				
				transform.Translate(movement*Time.deltaTime);
				
				// && binds tighter than ||, so this boosts on exactly one touch that is not on the
				// missile button, or on any two touches.
				if(Input.touchCount == 1 && MissileSystem.ButtonPressed==false || Input.touchCount==2)
				{
					speed=15.0f;
					rockets.SetActive(true);
					audio.clip = highSpeed;
					if(!GM.mute)
					{
						if(!audio.isPlaying)
						{
							audio.Play();
						}
					}
					
					speedo=Mathf.Lerp(speedo,100.0f,0.3f*Time.deltaTime);
				}
				// Only zero touches drops back to normal speed; other touch states keep the
				// previous speed.
				if(Input.touchCount == 0)
				{
					speed=10.0f;
					rockets.SetActive(false);
					audio.clip = normalSpeed;
					
					if(!GM.mute)
					{
						if(!audio.isPlaying)
						{
							audio.Play();
						}
					}

					speedo=Mathf.Lerp(speedo,15.0f,2.0f*Time.deltaTime);

				}
				
			float tilt=Input.acceleration.x;
			
			// Sideways tilt maps to up to 35 degrees of roll and, below, to a sideways speed of
			// tilt times 5.
			smoothSideMov.z=Mathf.LerpAngle(smoothSideMov.z,-tilt*35.0f,Time.deltaTime*4.5f);
			transform.eulerAngles=smoothSideMov;
					
					movement.x=tilt*5.0f;
				}
			}
		
		
		
		
	}
	void OnCollisionEnter(Collision obj)
	{
		
		// Hits are ignored while shielded or already dead, so one crash is handled only once.
		if(obj.gameObject.CompareTag("traffic") && !shielded && !GM.dead)
		{
			
			rotForSave = transform.eulerAngles;

			body.SetActive(false);


			bodyInsClone=Instantiate(bodyIns,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),Quaternion.identity) as GameObject ;
			GameObject explosion = Instantiate(fireExp,transform.position,Quaternion.identity) as GameObject;
			explosion.SetActive(true);
			Destroy(explosion,2.0f);
			if(!GM.mute)
			{
			audio.clip=crash;
			audio.loop=false;
				if(!audio.isPlaying)
				{
					audio.Play();
				}

			}
			GameObject.Find("A_Manager").GetComponent<GM>().Accident();
			
			// Slows global game time to 70% for the crash.
			Time.timeScale=0.7f;
			speedo = 0.0f;
			speedoMeter.speed=speedo;
			
		}
	}
	
}
