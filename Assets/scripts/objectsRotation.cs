using UnityEngine;

/// <summary>
/// The two-argument RotateAround takes radians, so speed is radians per second about the world up
/// axis.
/// </summary>
public class objectsRotation : MonoBehaviour {
	// set the speed from inspector
	public float speed;
	// Update is called once per frame
	void Update () {
		//use to rotate the objects
		transform.RotateAround(Vector3.up, speed* Time.deltaTime);
	}
}
