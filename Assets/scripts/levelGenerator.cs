using UnityEngine;
// in this class all levels path will create for game according to player movements
public class levelGenerator : MonoBehaviour {
	//for snow changing
	public GameObject snow, rain;
	public float snowDelay=3;
	// for snowy activation
	private bool isRain;
	public bool isSnow;
	//paths array
	public  GameObject[] levels;
	public float distance;
	private float zPosition;
	private Vector3 nextPosition;
	private int currentLevel;
	private int nextLevel;
	private bool deActiveTr;
	void Start()
	{
		// first we need to deactive forth coming environment trigger
		deActiveTr = false;
		// Index 0 is never placed by this cycle; only pieces 1 to Length-1 rotate, so the first
		// activation places piece 2.
		currentLevel = 1;
		nextLevel = 1;
		// distance between all levels
		distance = 361.875f;
	}
	/// <summary>
	/// Reads levels[2] to levels[5], so the array needs at least six pieces: 2 and 3 bring snow, 4
	/// and 5 rain.
	/// </summary>
	void Update() 
	{
		// if a snow level is active then turn the snow on
		if(levels[2].activeSelf || levels[3].activeSelf){
			if(!isSnow){
				isSnow = true;
				// set snow active true
				snow.SetActive(true);
			}
		}else{
			// if snow is true then set to false for this level
			if(isSnow){
				isSnow=false;
				//set snow to false
				snow.SetActive(false);
			}
		}
		// if a rain level is active then turn the rain on
		if(levels[4].activeSelf || levels[5].activeSelf){
			if(!isRain){
				isRain = true;
				// set rain active true
				rain.SetActive(true);
			}
		}else{
			// if rain is true then set to false for this level
			if(isRain){
				isRain=false;
				//set rain to false
				rain.SetActive(false);
			}
		}
	}
	//active the next level
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.name == "activeTrigger"){
			if(nextLevel < levels.Length -1){
				nextLevel ++;
				currentLevel = nextLevel -1;
				changeLevel(nextLevel);
			}else{
				// make next level to 1
				nextLevel = 1;
				// On wrap, the piece behind piece 1 is the last index, so that one is hidden next.
				currentLevel = levels.Length -1;
				changeLevel(nextLevel);
			}
		}
		// deactive trigger
		if(obj.gameObject.name == "deActiveTrigger"){
			//before deactive the previous level check whether deActive is true or not
			if(deActiveTr == true){
				deActive(currentLevel);
			}else{
				// make deActive to true
				deActiveTr = true;
			}
		}
	}
	// change the level
	void changeLevel(int num){
		// zPosition starts at 0, so the first placed piece sits at z 361.875 and the next at
		// 723.75.
		zPosition = zPosition + distance;
		nextPosition = new Vector3(0,0,zPosition);
		levels[num].transform.position = nextPosition;
		levels[num].SetActive(true);
	}
	//deActivate the previous level
	void deActive(int num){
		levels[num].SetActive(false);
	}
}
