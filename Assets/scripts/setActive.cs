using UnityEngine;
// set active game object false
public class setActive : MonoBehaviour {
	float timer;
	public float time = 2f;
	bool deactivate = true;
	// initialise
	void Awake()
	{
		timer = 0;
		deactivate= true;
	}

	/// <summary>
	/// timer is reset only in Awake, so a re-enabled object hides again on its next Update.
	/// </summary>
	void Update () {
		// deactive the timer bar
		if(timer >= time){
			if(deactivate){
				gameObject.SetActive(false);
			}
		}else{
			timer += Time.deltaTime;
		}
	}
}
