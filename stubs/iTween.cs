// Stand-in for the iTween tweening library: MoveTo only.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float seconds, elapsed;

	// Moves the object to the position over that many seconds, a step each frame.
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.seconds = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, elapsed / seconds);
		if (elapsed >= seconds)
			Destroy(this);
	}
}
