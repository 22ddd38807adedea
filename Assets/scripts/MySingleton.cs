/*
 * Keeps a single persistent instance: the first to wake claims the static slot and survives scene
 * loads, and any later copy destroys its GameObject.
 */
using UnityEngine;
using Assets.scripts;

public class MySingleton : MonoBehaviour
{
	
    private static MySingleton instance = null;
   
    public static MySingleton Instance {
        get { 
            return instance; 
        }
    }
   
    void Awake() {

        if (instance != null && instance != this) {
            Destroy (this.gameObject);
            return;
        } else {
            instance = this;
        }
		
        DontDestroyOnLoad (this.gameObject);
    }
}
