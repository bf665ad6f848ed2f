/*
 * Shows a locked or an unlocked version of a weapon slot, based on a PlayerPrefs flag keyed by
 * this_weapon_no. Awake builds the key, creates the flag as 0 if it is absent and forces weapon 1
 * to 1. Each enable re-reads the flag, so an unlock saved elsewhere appears the next time the slot
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class guns : MonoBehaviour
{
    public GameObject locked_obj;
    public GameObject unlocked_obj;

    private string weapon_string;

    public int this_weapon_no = 1;
    private int max_upgrade_limit = 5;


    // Use this for initialization
    void Awake()
    {

        weapon_string = this_weapon_no.ToString();

        set_player_prefs();
    }

    void Start()
    {

    }

    void OnEnable()
    {
        activate_lock_unlock();
    }

    public void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("weapons_unlocked_" + weapon_string))
        {
            PlayerPrefs.SetInt("weapons_unlocked_" + weapon_string, 0);
        }
        // Runs after the default is set, so weapon 1 is marked unlocked even when a 0 was stored
        // earlier.
        if (this_weapon_no == 1)
            PlayerPrefs.SetInt("weapons_unlocked_" + weapon_string, 1);
    }

    public void activate_lock_unlock()
    {
        if (PlayerPrefs.GetInt("weapons_unlocked_" + weapon_string) == 0)
        {
            locked_obj.SetActive(true);
            unlocked_obj.SetActive(false);
        }
        else
        {
            locked_obj.SetActive(false);
            unlocked_obj.SetActive(true);
        }
    }



}
