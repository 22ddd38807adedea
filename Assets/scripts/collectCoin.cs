using UnityEngine;

public class collectCoin : MonoBehaviour {
	GameObject player;
	GameObject gm;
	float distance;
	bool collected;
	void Awake() {
		player = GameObject.Find ("player");
		gm = GameObject.Find("A_Manager");
	}
	void  Update () {
		// calculate the distance for player and random gems
		distance = Vector3.Distance (player.transform.position, transform.position);
		//if distance is to close collect gem
		if(distance < 0.3f){
			// The collected flag keeps sendGem to a single call, since Destroy only takes effect at
			// the end of the frame.
			if(!collected){
				collected = true;
				// send gem data to GameManager class
				gm.GetComponent<GM>().sendGem();
				// destroy gem
				Destroy(gameObject);
			}
		}
	}
}
