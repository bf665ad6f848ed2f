/*
 * Cycles through banners one at a time, switching every three seconds. A coroutine starts a fresh
 * copy of itself after each switch.
 */
using UnityEngine;
using System.Collections;

public class custom_banner_timer : MonoBehaviour {
    public GameObject[] banners;
    int counter;
    GameObject ads_Object;
    
    void Start() {
        ads_Object = GameObject.FindGameObjectWithTag("ads_obj");
        StartCoroutine(display_strings());
    }

    IEnumerator display_strings() {
        // Each run waits three seconds, shows banners[counter] alone, advances counter and starts
        // itself again. With three banners the order is 0, 1, 2, 0.
        yield return new WaitForSeconds(3);
        
        // The wrap is checked before showing, so a counter equal to the length resets to 0 first.
        if (counter >= banners.Length) {
            counter = 0;
        }
        disable_all();
        banners[counter].SetActive(true);
        counter++;

        StartCoroutine(display_strings());

    }
    public void disable_all() {
        foreach(GameObject picture in banners){
            picture.SetActive(false);
        }
    }
    void OnDisable() {
        // Stopping coroutines here ends the cycle. Re-enabling does not restart it, because Start
        // runs only once per component.
        StopAllCoroutines();
    }
    void OnApplicationQuit() {
        StopAllCoroutines();
    }

    public void close_btn_banner() {
        this.gameObject.SetActive(false);
    }

    public void more_game_pressed_1() {
        Application.OpenURL(links.more_games_link1);
    }
    public void open_link(string pkg_id) {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg_id);
    }
}//script
