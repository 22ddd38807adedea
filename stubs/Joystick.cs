// Stand-in for the standard-assets touch Joystick, used here as a touch button.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	// True while a touch lies in the screen rect of the GUITexture on this object.
	public bool IsFingerDown()
	{
		var r = GetComponent<GUITexture>().GetScreenRect();
		return Engine.touches.Exists(r.Contains);
	}
}
