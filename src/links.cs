/*
 * Fills static store links that other code reads through the class name: rate_us_link,
 * more_games_link and more_games_link1. Awake chooses the android or amazon links by plate_form,
 * and on an iPhone it replaces them with itms-apps links built from ios_rate_app and ios_more_app.
 * Start repeats the same choice.
 */
using UnityEngine;

public class links:MonoBehaviour {
	public enum game_for{
		android,
		amazon,
			}


	private string android_app_link="https://play.google.com/store/apps/details?id=com.examplestudio.guns.fire.shooting";
	private string android_more_games="https://play.google.com/store/apps/developer?id=Example+Studio";
	public string ios_rate_app="YOUR_IOS_APP_ID";
	public string ios_more_app="YOUR_IOS_APP_ID";


	string amazon_app_link="amzn://apps/android?p=com.examplestudio.gunship.gunner";
	string amazon_more_games="amzn://apps/android?p=com.examplestudio.gunship.gunner&showAll=1";

	/// <summary>
	/// Static, so every reader sees the value from the most recent Awake or Start.
	/// </summary>
	public static string rate_us_link=string.Empty;
	public static string  more_games_link=string.Empty;
	public static string more_games_link1="https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string privacy_link="https://studio.example/privacy-policy";
	public static string fb_link="https://www.facebook.com/examplestudio";

	public game_for plate_form;
	
	
	void Awake () 
	{

	

		if(plate_form == game_for.android){
			rate_us_link=android_app_link;
			more_games_link=android_more_games;  
			more_games_link1=android_more_games;
		}else{
			rate_us_link=amazon_app_link;
			more_games_link=amazon_more_games;  
		}





		if (Application.platform==RuntimePlatform.IPhonePlayer){
			rate_us_link="itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			more_games_link="itms-apps://itunes.apple.com/app/id"+ios_more_app;  
			 
			more_games_link1="itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}
	}
	

	
	
	
	void Start () {
	
		// Start sets more_games_link1 only on iPhone, so on Android a value that remote_more_games
		// stored after Awake is kept.
		if(plate_form == game_for.android){
			
			rate_us_link=android_app_link;
			more_games_link=android_more_games;  
			
		}else{
			
			rate_us_link=amazon_app_link;
			more_games_link=amazon_more_games;  
			
		}


		if (Application.platform==RuntimePlatform.IPhonePlayer){
			
			rate_us_link="itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			more_games_link="itms-apps://itunes.apple.com/app/id"+ios_more_app;  
			
			more_games_link1="itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}


	}





	
	
}
