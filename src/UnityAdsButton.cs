/*
 * Draws a fixed test button in the top-left corner that shows whether a Unity Ads video is ready
 * and plays one when pressed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsButton : MonoBehaviour {

    void OnGUI () {
        Rect buttonRect = new Rect(10, 10, 150, 50);
        
        string buttonText = Advertisement.IsReady() ? "Show Ad" : "Waiting...";
        if (GUI.Button (buttonRect, buttonText)) {
            Advertisement.Show();
        }
    }
}
