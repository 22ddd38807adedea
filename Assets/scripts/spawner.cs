using UnityEngine;
using System.Collections;

public class spawner : MonoBehaviour {
	//collect gem model
	public GameObject[] objects;
	//random timer
	public float waitTime;
	// random position in X axis (-)
	public float xMinusPosition;
	//random position in X axis (+)
	public float xPlusPosition;
	//Y axis position
	public float yPosition;
	//get Z axis position
	public Transform zPositionObject;
	// Use this for parent the object
	public Transform parentTransform;
	public bool autoZ= true;
	void Start () {
		StartCoroutine("Start3");
	}
	IEnumerator Start3()
	{
		// After 4 seconds, "car 1" must exist; with autoZ off, zPositionObject must be set in the
		// inspector.
		yield return new WaitForSeconds(4);
		if(autoZ){
			//search player
			zPositionObject = GameObject.Find("car 1").transform;
		}
		//create something while game is carrying
		StartCoroutine("genrateObject");
		StopCoroutine("Start3");
		
	}
	IEnumerator genrateObject () {
		yield return new WaitForSeconds(waitTime);
		// Gems spawn 40 units ahead of the tracked z. While paused or dead, the loop keeps waiting
		// and restarting but spawns nothing.
		if(!GM.pause && !GM.dead){
			//genrate collcet gem
			GameObject o = Instantiate(objects[Random.Range(0, objects.Length)], new Vector3(Random.Range(xMinusPosition, xPlusPosition), yPosition, zPositionObject.position.z + 40), Quaternion.identity) as GameObject;
			
			//parent the object
			o.transform.parent = parentTransform;
		}
		//function will calls itself
		StartCoroutine("genrateObject");
	}
}
