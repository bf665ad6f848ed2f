/*
 * Fetches a more-games link from a remote page and stores it in links.more_games_link1. The chosen
 * account picks a URL prefix; a random page number from 1 to 3 and ".html" are added, and a WWW
 * request runs in a coroutine. Start and each scene load do this on Android only. call_from_banner
 * does it on any platform and also opens the returned text in the browser. A failed request leaves
 * the stored link as it was.
 */
using System;
using System.Collections;
using UnityEngine;

public class remote_more_games : MonoBehaviour {
	/// <summary>
	/// Replaced by prefix, page and .html before any request is made, so this first value is never
	/// fetched.
	/// </summary>
	string serverUrl="http://www.moregames.example/1.html";
	/// <summary>
	/// URL prefix for the chosen account; every account value has a branch that sets it before
	/// fetch_new_url builds serverUrl.
	/// </summary>
	string account_string = string.Empty;
	public enum account_is{
		
		Best_shooting_games,
		fighting_games,
		thumbs_up,
		_2k18,
		velvivel,
		fbfg,
		sniper_3d_games,
		ffsg,
		sfg,
		fwg,
		_3fg,
		fpg,
		fgz,
		tgs,
		}
	/// <summary>
	/// Set in the Inspector; Start, OnLevelWasLoaded and call_from_banner each repeat the same
	/// branches to choose the prefix from it.
	/// </summary>
	public account_is account_name_is;
	
	void Start () {
	
		// Adding an account means adding a matching branch here, in OnLevelWasLoaded and in
		// call_from_banner.
		if(account_name_is == account_is.Best_shooting_games){
			account_string="http://www.moregames.example/bsg/bsg_";
		}
		if(account_name_is == account_is.fighting_games){
			account_string="http://www.moregames.example/fg/fg_";
		}
		
		if(account_name_is == account_is.thumbs_up){
			account_string="http://www.moregames.example/tu/tu_";  
		}
		
		if(account_name_is == account_is._2k18){
			account_string="http://www.moregames.example/2k18/2k18_";  
		}
		
		if(account_name_is == account_is.velvivel){
			account_string="http://www.moregames.example/dhg/dhg_";
			
		}
		
		if(account_name_is == account_is.fbfg){
			account_string="http://www.moregames.example/fbfg/fbfg_";
		}

		if(account_name_is == account_is.sniper_3d_games){
			account_string="http://www.moregames.example/s3dg/s3dg_";
		}

		if(account_name_is == account_is.sfg){
			account_string="http://moregames.example/sfg/sfg_";
		}

		if(account_name_is == account_is.ffsg){
			account_string="http://moregames.example/ffsg/ffsg_";
		}

		if(account_name_is == account_is.fwg){
			account_string="http://moregames.example/fwg/fwg_";
		}

		if(account_name_is == account_is._3fg){
			account_string="http://moregames.example/3fg/3fg_";
		}

		if(account_name_is == account_is.fpg){
			account_string="http://moregames.example/fpg/fpg_";
		}

		if(account_name_is == account_is.fgz){
			account_string="http://moregames.example/fgz/fgz_";
		}

		if(account_name_is == account_is.tgs){
			account_string="http://moregames.example/tgs/tgs_";
		}
		// Start fetches once for the first scene.
		fetch_new_url();
	}
	
	/// <summary>
	/// Called by Unity after each scene load; redoing the prefix and the fetch picks a fresh random
	/// page per scene.
	/// </summary>
	void OnLevelWasLoaded(int level){
		if(account_name_is == account_is.Best_shooting_games){
			account_string="http://www.moregames.example/bsg/bsg_";
		}
		if(account_name_is == account_is.fighting_games){
			account_string="http://www.moregames.example/fg/fg_";
		}
		
		if(account_name_is == account_is.thumbs_up){
			account_string="http://www.moregames.example/tu/tu_";  
		}
		
		if(account_name_is == account_is._2k18){
			account_string="http://www.moregames.example/2k18/2k18_";  
		}
		
		if(account_name_is == account_is.velvivel){
			account_string="http://www.moregames.example/dhg/dhg_";
			
		}
		
		if(account_name_is == account_is.fbfg){
			account_string="http://www.moregames.example/fbfg/fbfg_";
		}

		if(account_name_is == account_is.sniper_3d_games){
			account_string="http://www.moregames.example/s3dg/s3dg_";
		}

		if(account_name_is == account_is.sfg){
			account_string="http://moregames.example/sfg/sfg_";
		}

		if(account_name_is == account_is.ffsg){
			account_string="http://moregames.example/ffsg/ffsg_";
		}

		if(account_name_is == account_is.fwg){
			
			account_string="http://moregames.example/fwg/fwg_";
		}

		if(account_name_is == account_is._3fg){
			account_string="http://moregames.example/3fg/3fg_";
		}

		if(account_name_is == account_is.fpg){
			account_string="http://moregames.example/fpg/fpg_";
		}

		if(account_name_is == account_is.fgz){
			account_string="http://moregames.example/fgz/fgz_";
		}

		if(account_name_is == account_is.tgs){
			account_string="http://moregames.example/tgs/tgs_";
		}
		fetch_new_url();
	}

	
	void Update () {
	
	}

	void MoreApps()
	{
		WWW www = new WWW(serverUrl); 
		StartCoroutine(WaitForRequest(www));
	}
	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the WWW object pauses the coroutine until the download ends, whether or not it
		// fails.
		yield return www;
		if (www.error == null){
			
			
			// The response body is stored as the link exactly as received, with no trimming or
			// check.
			links.more_games_link1=www.text;
			
			
		}
	}

	void fetch_new_url(){
		// Only Android fetches on start and scene load; other platforms keep the links that links
		// set.
		if(Application.platform==RuntimePlatform.Android){

		

			// Random.Range with integers excludes the upper bound, so page is 1, 2 or 3; for
			// example, the _2k18 prefix with page 2 ends in 2.html.
			int page = UnityEngine.Random.Range(1, 4);
		serverUrl= account_string + page.ToString() + ".html";

		StopCoroutine("WaitForRequest");
		

		MoreApps();

		}
	}

	void OnDestroy(){
		StopCoroutine("WaitForRequest");
	}
	
	
	//calling functions here

	public void call_from_banner(){

		if(account_name_is == account_is.Best_shooting_games){
			account_string="http://www.moregames.example/bsg/bsg_";
		}
		if(account_name_is == account_is.fighting_games){
			account_string="http://www.moregames.example/fg/fg_";
		}
		
		if(account_name_is == account_is.thumbs_up){
			account_string="http://www.moregames.example/tu/tu_";  
		}
		
		if(account_name_is == account_is._2k18){
			account_string="http://www.moregames.example/2k18/2k18_";  
		}
		
		if(account_name_is == account_is.velvivel){
			account_string="http://www.moregames.example/dhg/dhg_";
			
		}
		
		if(account_name_is == account_is.fbfg){
			account_string="http://www.moregames.example/fbfg/fbfg_";
		}

		if(account_name_is == account_is.sniper_3d_games){
			account_string="http://www.moregames.example/s3dg/s3dg_";
		}
		if(account_name_is == account_is.sfg){
			account_string="http://moregames.example/sfg/sfg_";
		}

		if(account_name_is == account_is.ffsg){
			account_string="http://moregames.example/ffsg/ffsg_";
		}

		if(account_name_is == account_is.fwg){
			
			account_string="http://moregames.example/fwg/fwg_";
		}

		if(account_name_is == account_is._3fg){
			account_string="http://moregames.example/3fg/3fg_";
		}

		if(account_name_is == account_is.fpg){
			account_string="http://moregames.example/fpg/fpg_";
		}

		if(account_name_is == account_is.fgz){
			account_string="http://moregames.example/fgz/fgz_";
		}

		if(account_name_is == account_is.tgs){
			account_string="http://moregames.example/tgs/tgs_";
		}


		// Unlike the start path, this one has no platform check.
		fetch_new_url_banner();
	}

	void fetch_new_url_banner(){
		
		
		
		int page = UnityEngine.Random.Range(1, 4);
		serverUrl= account_string + page.ToString() + ".html";
		
		StopCoroutine("WaitForRequest_Banner");
		
		
		
		MoreApps_banner();
		
		
	}

	IEnumerator WaitForRequest_Banner(WWW www)
	{
		yield return www;
		if (www.error == null){
			
		
			Debug.Log(www.text);
			// The fetched text is opened as a URL at once and is also saved for later use.
			Application.OpenURL(www.text);
			links.more_games_link1=www.text;
			
			
		}
	}

	void MoreApps_banner()
	{
		WWW www = new WWW(serverUrl); 
		StartCoroutine(WaitForRequest_Banner(www));
	}
}
