// Stand-ins for the ad networks' bridge scripts that ads_calling asks in turn on its own object
// (Chartboost, AppLovin, Facebook Audience Network). Ad services are not rebuilt: these have no ad
// of their own, so each show is printed and passed on to the next network with rotate_ads.
using UnityEngine;

public class chartboost_implementation : MonoBehaviour
{
    public bool is_reward_avail() { return false; }
    public void show_CB_reward_video() { Debug.Log("chartboost: no rewarded video"); }

    void show_CB_ins() { pass_on("chartboost: no interstitial"); }
    void show_CB_home() { pass_on("chartboost: no home ad"); }
    void show_CB_ins_dev() { Debug.Log("chartboost: no dev ad, none was had"); }

    void pass_on(string what)
    {
        Debug.Log(what);
        SendMessage("rotate_ads");
    }
}

public class applovin_implementation : MonoBehaviour
{
    public void init_ads_aplovin(int consent) { Debug.Log("applovin: started with consent " + consent); }

    void ShowInterstitial_Applovin()
    {
        Debug.Log("applovin: no interstitial");
        SendMessage("rotate_ads");
    }
}

public class facebook_implementation : MonoBehaviour
{
    void ShowInterstitial_Fb()
    {
        Debug.Log("facebook: no interstitial");
        SendMessage("rotate_ads");
    }

    void ShowFill_Fb()
    {
        Debug.Log("facebook: no fill ad");
        SendMessage("rotate_ads");
    }
}
