/*
 * Shows the double-coins button only while a rewarded video is ready, and passes its own
 * GameObject to ads_calling when pressed, so the reward goes to a double_coins-tagged asker.
 */
using UnityEngine;

public class double_coins:MonoBehaviour {

	ads_calling ads_script;

	void Start () {
		ads_script= FindObjectOfType(typeof(ads_calling))as ads_calling;
		

		// On other platforms, such as the editor, the button keeps its scene state.
		if (Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer ) {
			if (ads_script.is_reward_avail()) {
				gameObject.SetActive(true);
			} else {
				gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void check_again_for_ad_avail(){
		if (Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer ) {
			
			
			
			ads_script= FindObjectOfType(typeof(ads_calling))as ads_calling;
			if (ads_script.is_reward_avail()) {
				gameObject.SetActive(true);
			} else {
				gameObject.SetActive(false);
			}
		}

	}
	
	public void double_coins_pressed(){
		ads_script.show_reward(gameObject);	
		// Hidden after the request; check_again_for_ad_avail can show it again.
		gameObject.SetActive(false);
		
	}
}
