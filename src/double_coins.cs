using UnityEngine;

public class double_coins:MonoBehaviour {

	ads_calling unity_ads_script;

	void Start () {
		unity_ads_script= FindObjectOfType(typeof(ads_calling))as ads_calling;
		

		if (Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer ) {
			if (unity_ads_script.is_reward_avail()) {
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
			
			
			
			unity_ads_script= FindObjectOfType(typeof(ads_calling))as ads_calling;
			if (unity_ads_script.is_reward_avail()) {
				gameObject.SetActive(true);
			} else {
				gameObject.SetActive(false);
			}
		}

	}
	
	public void double_coins_pressed(){
		unity_ads_script.show_reward(gameObject);	
		gameObject.SetActive(false);
		
	}
}
