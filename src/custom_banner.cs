/*
 * Shows one randomly chosen banner from a set, and opens external store pages or closes itself
 * from its buttons.
 */
using UnityEngine;

public class custom_banner : MonoBehaviour {
    public GameObject[] banners;
    GameObject ads_Object;


    void Start() {
        // Tagging itself at Start lets other scripts find this banner with FindGameObjectWithTag.
        gameObject.tag = "custom_banner";
        screen_change();
        
        ads_Object = GameObject.FindGameObjectWithTag("ads_obj");
    }

    public void close_btn_banner() {
        this.gameObject.SetActive(false);
      
    }

    public void screen_change() {

        foreach (GameObject banner in banners) {
            banner.SetActive(false);
        }
        
        // The integer Random.Range excludes its upper bound, so with three banners the index is 0,
        // 1 or 2. At least one banner is needed.
        int rand_banner = Random.Range(0, banners.Length);
        banners[rand_banner].SetActive(true);
    }

    void OnDisable() {
        StopAllCoroutines();
        
    }
    void OnApplicationQuit() {
        StopAllCoroutines();
    }

    public void more_game_pressed_1() {
        Application.OpenURL(links.more_games_link1);
    }
    public void open_link(string pkg_id) {
        // The package id is appended to the store details address and opened outside the app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg_id);
    }
}//custom_banner
