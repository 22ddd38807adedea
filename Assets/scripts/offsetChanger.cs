using UnityEngine;
// change offset of the material
public class offsetChanger : MonoBehaviour {

	public float scrollSpeed = 0.5f;
	void Update () {
		// The offset comes from total time, so scroll speed does not depend on frame rate.
		float offset = Time.time * scrollSpeed;
			renderer.material.mainTextureOffset = new Vector2(offset, 0);
		
	}
}
