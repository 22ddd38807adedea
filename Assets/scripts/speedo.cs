using UnityEngine;

namespace Assets.scripts
{
	// speedometer, Player sets the speed every frame
	public class speedo : MonoBehaviour {
		public float speed;
		void OnGUI () {
			GUI.Box(new Rect(10, Screen.height - 60, 100, 50), Mathf.RoundToInt(speed).ToString());
		}
	}
}
