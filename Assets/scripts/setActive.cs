using UnityEngine;
// set active game object false
public class setActive : MonoBehaviour {
	float tm;
	public float time = 2f;
	bool sa = true;
	// initialise
	void Awake()
	{
		tm = 0;
		sa= true;
	}

	/// <summary>
	/// tm is reset only in Awake, so a re-enabled object hides again on its next Update.
	/// </summary>
	void Update () {
		// deactive the timer bar
		if(tm >= time){
			if(sa){
				gameObject.SetActive(false);
			}
		}else{
			tm += Time.deltaTime;
		}
	}
}
