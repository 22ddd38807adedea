/*
 * Moves a traffic car along its local forward axis at 5 units per second while the game is neither
 * paused nor over.
 */
using UnityEngine;
using Assets.scripts;

public class Traffic : MonoBehaviour
{
	float speed=5f;
	Vector3 movement;
	
	public AudioClip blastSound;
	public GameObject blastEffect;
	
	// Use this for initialization
	void Start ()
	{
		movement.z=speed;
	}
	
	void LateUpdate()
	{
		if(!GM.pause && !GM.dead)
		{
			transform.Translate(movement*Time.deltaTime);
		}
		
	}
	/// <summary>
	/// A hit from a missile-tagged object destroys both objects and leaves a short blast effect and
	/// sound.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "missile")
		{
			Destroy(col.gameObject);
			AudioSource.PlayClipAtPoint(blastSound,transform.position);
			GameObject blast = Instantiate(blastEffect,transform.position,Quaternion.identity) as GameObject;
			Destroy(blast,1.5f);
			Destroy(this.gameObject);
			
		}
	}
}
