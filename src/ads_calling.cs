/*
 * Decides which ad network to try next and handles consent and rewarded videos. start_ad picks one
 * of three ordered lists of method names in turn and sends the first name as a message to this
 * GameObject. The network components on the same object answer those messages, and one with
 * nothing to show can send rotate_ads, which moves on to the next name. Rewarded videos go to
 * whichever of two components has one ready, and a finished video comes back as ad_the_reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ads_calling : MonoBehaviour {

	int ads_called;
	InGameGUI ingameGUI_script;
	int ads_started_with;
	/// <summary>
	/// Static and shared with Purchaser and unity_ads_calling; callers also check the saved
	/// ads_removed key, because this flag starts false on each launch.
	/// </summary>
	public static bool ads_removed=false;
	string [] selected_formation;
	GameObject reward_asker;
	int start_ad_formation_counter;
	public GameObject dialog;

string [] formation_1={ 
	"ShowInterstitial_Fb",
	"ShowInterstitial_Applovin",
		"show_untiy_ad",
	"show_CB_ins",
"ShowFill_Fb",
	"show_CB_home"
};
	string [] formation_2={ 
		"ShowInterstitial_Fb",
		"show_untiy_ad",	
	"ShowInterstitial_Applovin",
		"show_CB_ins",

		"ShowFill_Fb",
		"show_CB_home"
	};
	
	string [] formation_3={ 
		"ShowInterstitial_Fb",
		"ShowInterstitial_Applovin",
		"show_untiy_ad",
		"show_CB_ins",
		"ShowFill_Fb",
		"show_CB_home"
	};
	



	int max_formations=3;
	

	chartboost_implementation CB_script;
		unity_ads_calling unity_script;
	applovin_implementation applovin_script; 
	int total_ads_network=2;
	string debugging_text=string.Empty;

	int debug_ad_index=0;
	static int rotate_number=0;
	// Use this for initialization
	void Start () {

		ads_called=0;
		
		// Sized once from formation_1; the replacement lists in yes_consent also hold six entries,
		// so copying into this array stays in range.
		selected_formation= new string[formation_1.Length];

		CB_script=gameObject.GetComponent<chartboost_implementation>();
		unity_script=gameObject.GetComponent<unity_ads_calling>();
		
		applovin_script=gameObject.GetComponent<applovin_implementation>();

		// First launch only: the key is written before the dialog opens, so the dialog is not
		// shown again even if the app closes before an answer is saved.
		if (!PlayerPrefs.HasKey("consent_taken_or_not")){
			PlayerPrefs.SetInt("consent_taken_or_not",1);

			dialog.SetActive(true);

		}
		// A later launch applies the answer that the dialog saved; a yes starts AppLovin without
		// asking for the storage permission again.
		else if(PlayerPrefs.GetInt("consent_answer",-1)==1){
			applovin_script.init_ads_aplovin(1);
		}
		else if(PlayerPrefs.HasKey("consent_answer")){
			// A saved answer other than 1 goes through yes_consent, which rebuilds the lists
			// without the ShowInterstitial_Applovin entry and hides the dialog.
			yes_consent(PlayerPrefs.GetInt("consent_answer"));
		}
	}
	

	public void start_ad(){
		
		
		if(ads_removed||PlayerPrefs.GetInt("ads_removed")==1){
			return;
		}
		debugging_text="start has been called";
		 start_ad_formation_counter=start_ad_formation_counter+1;
		// Cycles 1, 2, 3, 1: from 0 the counter becomes 1, and after 3 it becomes 4 and wraps back
		// to 1.
		start_ad_formation_counter=Mathf.Clamp(start_ad_formation_counter,1,100);
		
		if(start_ad_formation_counter >max_formations){
			
			start_ad_formation_counter=1;
		}
		
		assign_formation(start_ad_formation_counter);
		
	}



	void start_ad_dev(){
		if(ads_removed||PlayerPrefs.GetInt("ads_removed")==1){
			return;
		}
		debugging_text="dev ads start has been called";
		gameObject.SendMessage("show_untiy_ad_dev");

		
		
		
	}
	
	public void rotate_ads(){
		if(ads_removed||PlayerPrefs.GetInt("ads_removed")==1){
			return;
		}

		// The step comes before the bound check: after assign_formation sends entry 0, five calls
		// send entries 1 to 5, and the sixth resets to 0 and sends nothing, ending the chain.
		ad_counter=ad_counter+1;
		

		if(ad_counter <selected_formation.Length){
		
			gameObject.SendMessage(selected_formation[ad_counter]);
		}
		else {
			ad_counter=0;
			debugging_text="done  ";
		}
			
		
	}

	
	
	int ad_counter;
	public void assign_formation(int id){
		// Chooses by the start_ad_formation_counter field, which start_ad sets just before
		// calling.
		switch (start_ad_formation_counter)
		{
			
		case 1:
			for(int i=0; i < formation_1.Length; i ++){
				selected_formation[i]=formation_1[i];
			}
			break;
			
		case 2:
			// Copies element by element, so selected_formation stays its own array even when
			// yes_consent replaces the source lists.
			for(int i=0; i < formation_1.Length; i ++){
				selected_formation[i]=formation_2[i];
			}
			break;
			
		case 3:
			for(int i=0; i < formation_1.Length; i ++){
				selected_formation[i]=formation_3[i];
			}
			break;
			
		}
		
		ad_counter=0;
		// Restarts the chain at its first entry; later entries run only as rotate_ads is called.
		gameObject.SendMessage(selected_formation[ad_counter]);
		
	}
	





	
	
	public bool is_reward_avail(){
		// True when either component reports a ready rewarded video; show_reward tries them in the
		// same order.
		return CB_script.is_reward_avail() || unity_script.is_ad_available();
	}
	



	
	public void show_reward(GameObject asker){
		
		// Kept so ad_the_reward can tell which object asked; it is not cleared after a reward.
		reward_asker=asker;
		if(CB_script.is_reward_avail()) {
			
			
			CB_script.show_CB_reward_video();
		}
		
		else if(unity_script.is_ad_available())
		{
			
			unity_script.show_ad();
		} 
		
		
	}
	
	
	
	
	
	public void ad_the_reward(){
		if(reward_asker==null) {return;}
		
		// Only an asker tagged double_coins earns coins; any other asker gets nothing.
		if(reward_asker.tag=="double_coins"){
			
			ingameGUI_script= FindObjectOfType(typeof(InGameGUI))as InGameGUI;
			if (ingameGUI_script!=null){
				ingameGUI_script.reward_video_add_coins();
			}
			
		}
		
	}
	
	public void debug_rotate_ad(){
		// Sends formation_1 entries one per call and wraps after the last, with no ads_removed
		// check.
		gameObject.SendMessage(formation_1[debug_ad_index]);
		debug_ad_index=debug_ad_index+1;
		if(debug_ad_index >=formation_1.Length){
			debug_ad_index=0;
		}
	}


	public void yes_consent(int answer){
		PlayerPrefs.SetInt("consent_answer",answer);


		// A yes asks for the storage permission and starts that network at once; a no rebuilds all
		// three lists so ShowInterstitial_Applovin is never sent.
		if(answer==1){
			AndroidRuntimePermissions.RequestPermission("android.permission.WRITE_EXTERNAL_STORAGE");
			applovin_script.init_ads_aplovin(answer);
		}else{
			formation_1=new string [] {
				"ShowInterstitial_Fb",
				"show_untiy_ad",
				"show_CB_ins",
				"show_CB_ins",
				"ShowFill_Fb",
				"show_CB_home"
			};
			formation_2=new string [] {
				"ShowInterstitial_Fb",
				"show_CB_ins",	
				"show_untiy_ad",
				"show_CB_ins",
				
				"ShowFill_Fb",
				"show_CB_home"
			};
			
			formation_3=new string [] {
				"ShowInterstitial_Fb",
				"show_CB_ins",
				"show_untiy_ad",
				"show_CB_ins",
				"ShowFill_Fb",
				"show_CB_home"
			};
			
		}


		// The dialog closes after either answer.
		dialog.SetActive(false);

	}

}
