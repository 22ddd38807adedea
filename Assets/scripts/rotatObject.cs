using UnityEngine;
// for rotat the object in every direction
public class rotatObject : MonoBehaviour {
	public Vector3 speedDirections;
	void LateUpdate () {
		// Rotation is applied per frame, not per second, so the speed depends on frame rate.
		gameObject.transform.Rotate(speedDirections);
	}
}
