/*
 * Plays Unity Ads videos for ads_calling on the same GameObject. When no video is ready it falls
 * back by message, and it reports a fully watched rewarded video back as ad_the_reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class unity_ads_calling : MonoBehaviour {

	string zoneId="rewardedVideo";
	int rewardQty = 250;
	
	
	// Use this for initialization
	void Start () {
	
	}



	public void show_untiy_ad(){
		if(ads_calling.ads_removed||PlayerPrefs.GetInt("ads_removed")==1){
			return;
		}
		
		if (Advertisement.IsReady())
		{
			
			Advertisement.Show();
		}
		
		else {
			
			// Hands the turn to ads_calling, which sends the next name in the selected list.
			gameObject.SendMessage("rotate_ads");

			
			
		}
		
	}
	
		public void show_untiy_ad_dev(){

		
		if (Advertisement.IsReady())
		{
			
			Advertisement.Show();
		}
		
		else {
			
			gameObject.SendMessage("show_CB_ins_dev");
			
		}
		
	}
	


	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		
			
		case ShowResult.Failed:
			
			
			break;
		case ShowResult.Skipped:
			
			break;
			
			
		case ShowResult.Finished:

			// Only a fully watched video earns the reward; Failed and Skipped do nothing.
			gameObject.SendMessage("ad_the_reward");
			
			break;

		}
	}

	public void show_ad()
	{
		if(ads_calling.ads_removed||PlayerPrefs.GetInt("ads_removed")==1){
			return;
		}
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(zoneId, options);
	}

	
	public bool is_ad_available(){
		if (Advertisement.IsReady(zoneId))
		{
			return true;
		}
		else {

			return false;
		}
	}
}
