/*
 * Hides its game object once ads are removed, whether through the ads_calling flag or the stored
 * ads_removed preference. It also hides anything that is not a remove button until
 * read_date.dev_release is set. The checks run at Start, on every enable, and, for the ads test
 * only, through disable_obj.
 */
using UnityEngine;

public class can_enable : MonoBehaviour {
    bool can_show;
    public bool is_remove_button;

    void Awake() {

    }

    void Start() {
        if (!is_remove_button && !read_date.dev_release) {
            gameObject.SetActive(false);
        }

        if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1) {
            gameObject.SetActive(false);
        }
    }
    void OnEnable() {
        if (!is_remove_button && !read_date.dev_release) {
            gameObject.SetActive(false);
        }

        if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1) {
            gameObject.SetActive(false);
        }
    }
    public void disable_obj() { 
     if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1) {
            gameObject.SetActive(false);
        }
    }
}//can_enable
