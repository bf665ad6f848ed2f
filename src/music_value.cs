/*
 * Binds the music volume slider to the music_value key, clamped to 0 to 1. The first read stores
 * 0.5 when no value exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class music_value : MonoBehaviour 
{
    public Slider sen_slider;

    // Use this for initialization
    void OnEnable()
    {
        set_value();
    }
    void Start ()
    {
        set_value();
    }

    public void on_slider_change()
    { 
        float val = sen_slider.value;

        val = Mathf.Clamp(val, 0f, 1f);
        PlayerPrefs.SetFloat("music_value", val);

        set_value();
    }
    public void set_value()
    {
        float volume;
        if(!PlayerPrefs.HasKey("music_value"))
        {
            PlayerPrefs.SetFloat("music_value", 0.5f);
            volume = 0.5f; 
        }
         else
        {
            volume = PlayerPrefs.GetFloat("music_value");
        }
        // Runs after every change, so the slider moves to the clamped value that was stored.
        sen_slider.value = volume;
    }
}
