/*
 * Keeps the look-sensitivity slider and MouseLook.sensitivity in step with the stored sen_value,
 * which is twice the slider value.
 */
using UnityEngine;
using UnityEngine.UI;
public class sensitivity_value : MonoBehaviour 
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
        // A slider value of 0.3 stores 0.6. A value of 0.02 gives 0.04, which is clamped to 0.1,
        // and the slider then snaps to 0.05.
        float val = sen_slider.value * 2.0f ;

        val = Mathf.Clamp(val, 0.1f, 2.0f);
        PlayerPrefs.SetFloat("sen_value", val);

        set_value();
    }
    public void set_value()
    {
        float sen;
        if(!PlayerPrefs.HasKey("sen_value"))
        {
            PlayerPrefs.SetFloat("sen_value", 1f);
            sen = 0.5f; 
        }
         else
        {
            sen = PlayerPrefs.GetFloat("sen_value");
            sen /= 2f ;
        }
        sen_slider.value = sen;

        MouseLook.sensitivity = sen * 2;
     
    }
}
