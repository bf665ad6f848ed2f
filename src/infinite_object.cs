/*
 * Keeps the first instance alive across scene loads and destroys every later copy.
 */
using UnityEngine;

public class infinite_object : MonoBehaviour {

	static bool objCreated = false;

	void Awake () {
		if(!objCreated){
			DontDestroyOnLoad(gameObject);
			objCreated=true;
		}
		else{
			Destroy(gameObject);
		}
	}

}
