/*
 * Runs the weapon selection menu over the parallel arrays guns and guns_activated_blip, where
 * index 0 is a first-run display slot and indexes 1 and up are the selectable weapons. Each enable
 * refreshes the coin displays, shows the weapon stored in game_data, and then copies that weapon's
 * clip size, damage and zoom from PlayerPrefs into game_data. That order matters, because
 * set_game_data_values reads the current_weapon that activate_weapon sets. The next and previous
 * buttons cycle through 1 to total_weapons with wraparound. Buy, upgrade, back and next switch
 * panels or scenes, and most buttons send Click to the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour
{
    public static bool is_weapon_selection = false;

    /// <summary>
    /// Index into guns and guns_activated_blip of the weapon on display.
    /// </summary>
    private int current_weapon = 0;

    public GameObject[] guns;
    public GameObject[] guns_activated_blip;

    int total_weapons = 3;


    public GameObject not_enough_coinobj;

    public GameObject level_selection_panel;

    public GameObject loading_obj;

    public GameObject upgrade_panel;


    void Awake()
    {
        // Slot 0 is not a weapon, so the highest index equals the weapon count; for example, 4
        // slots (0 to 3) give 3, and next then wraps 4 to 1.
        total_weapons = guns.Length - 1;
    }

    void OnEnable()
    {
        show_total_coins();
        activate_weapon(); //activate the weapon which was selected last time
        set_game_data_values();
    }

    public void activate_weapon()        //activates weapon which is selected and has been purchased
    {
        int weapon_no = game_data.Instance.get_ist_weapon_no();


        // Starts at 1 so slot 0 is only shown by the first-run branch below; a stored number past
        // the last slot takes the fallback at slot 1.
        for (int i = 1; i < guns.Length; i++)
        {
            if (i == weapon_no || (i == 1 && weapon_no >= guns.Length))
            {
                if (weapon_no < guns.Length)
                {
                    guns[weapon_no].SetActive(true);
                    guns_activated_blip[weapon_no].SetActive(true);
                }
                else
                {
                    // The fallback number is kept, so current_weapon and the saved current_weapon
                    // both become 1 as well.
                    weapon_no = 1;
                    guns[weapon_no].SetActive(true);
                    guns_activated_blip[weapon_no].SetActive(true);
                    Debug.Log("guns number is wrongly selected");
                }
            }
            else
            {
                guns[i].SetActive(false);
                guns_activated_blip[i].SetActive(false);
            }
        }
        current_weapon = weapon_no;

        // A stored 0 shows slot 0 but records weapon 1 as current, so the next and previous clicks
        // hide slot 0 as well.
        if (weapon_no == 0)        //just run once when game starts for first time
        {
            guns[weapon_no].SetActive(true);
            guns_activated_blip[weapon_no].SetActive(true);
            current_weapon = 1;
        }
        // Saved on every call, including the first-run case, where 1 is stored although slot 0 is
        // shown.
        PlayerPrefs.SetInt("current_weapon", current_weapon);
    }
    public void disable_all()
    {

        // Starts at 1 and touches no blips, so slot 0 and the blip states are left for
        // activate_weapon to set.
        for (int i = 1; i < guns.Length; i++)
        {
            if (guns[i] != null)
            {
                guns[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// The caller supplies the weapon to show; for example, with total_weapons 3, passing 4 shows
    /// weapon 1. Slot 0 is hidden too, in case the first-run display is still up.
    /// </summary>
    public void next_weapon_btn_click(int wep_no)
    {
        guns[current_weapon].SetActive(false);
        guns_activated_blip[current_weapon].SetActive(false);
        guns[0].SetActive(false);
        guns_activated_blip[0].SetActive(false);
        current_weapon = wep_no; //next weapon pressed
        if (current_weapon > total_weapons)
        {
            current_weapon = 1;
        }
        guns[current_weapon].SetActive(true);
        guns_activated_blip[current_weapon].SetActive(true);

        // With default options, the main camera must have a Click handler or Unity logs an error.
        Camera.main.SendMessage("Click");
    }

    public void prev_weapon_btn_click()
    {
        guns[current_weapon].SetActive(false);
        guns_activated_blip[current_weapon].SetActive(false);
        guns[0].SetActive(false);
        guns_activated_blip[0].SetActive(false);
        // For example, from weapon 1 the count drops to 0, which wraps to total_weapons.
        current_weapon--;
        if (current_weapon <= 0)
        {
            current_weapon = total_weapons;
        }

        guns[current_weapon].SetActive(true);
        guns_activated_blip[current_weapon].SetActive(true);

        Camera.main.SendMessage("Click");
    }

    public void show_total_coins()
    {
        var scripts = FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values script in scripts)
            script.show();
    }

    public void buy_weapon(Text coins_req)
    {
        int coins = PlayerPrefs.GetInt("total_coins", 0);
        // The price comes from the label the button passes in, so that label must hold a plain
        // integer for int.Parse.
        int weapon_price = int.Parse(coins_req.text);

        if (coins >= weapon_price)
        {
            // Uses the same weapons_unlocked_<n> key that the guns slots read on enable.
            PlayerPrefs.SetInt("weapons_unlocked_" + current_weapon.ToString(), 1);
            PlayerPrefs.SetInt("current_weapon", current_weapon);

            // Stored in game_data before disable_all and activate_weapon, so the redraw shows the
            // bought weapon as the selected one.
            game_data.Instance.set_ist_weapon_no(current_weapon);

            disable_all();
            activate_weapon();
            coins = coins - weapon_price;
            PlayerPrefs.SetInt("total_coins", coins);
            show_total_coins();
        }
        else
        {
            if (not_enough_coinobj != null)
            {
                not_enough_coinobj.SetActive(true);
                // The nec-tagged object is told to return to this panel, which then hides itself;
                // the Click below is sent in both outcomes.
                GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", this.gameObject);
                this.gameObject.SetActive(false);
            }
        }
        Camera.main.SendMessage("Click");
    }


    /// <summary>
    /// Keys take the form weapon_&lt;n&gt;_clipsize, _damage and _zoom, the same shape inventory
    /// builds from a weapon number and a name; missing keys read as 0.
    /// </summary>
    public void set_game_data_values()
    {
        game_data.Instance.set_ist_weapon_no(current_weapon);
        game_data.Instance.ist_clip_size = PlayerPrefs.GetInt("weapon_" + current_weapon.ToString() + "_clipsize");
        game_data.Instance.ist_damage = PlayerPrefs.GetInt("weapon_" + current_weapon.ToString() + "_damage");
        game_data.Instance.zoom = PlayerPrefs.GetInt("weapon_" + current_weapon.ToString() + "_zoom");
    }


    public void next_pressed()
    {
        // The banner is optional; when present it is told about the screen change, and
        // DontRequireReceiver tolerates a missing handler.
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
        }
        set_game_data_values();

        this.gameObject.SetActive(false);
        loading_obj.SetActive(true);
        // game_data is refreshed before loading starts, so it already holds the chosen weapon's
        // stats when the scene change begins.
        loading_obj.SendMessage("start_loading","assult_scene");
        Camera.main.SendMessage("Click");
    }

    public void back_pressed()
    {
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }
        this.gameObject.SetActive(false);
        level_selection_panel.SetActive(true);

        Camera.main.SendMessage("Click");
    }


    public void rate_us_pressed()
    {
        Camera.main.SendMessage("Click");
    }

    public void upgrade_weapon(int num)
    {
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }
        // The number travels through the static GameManager.weapon_upgrade_no, which
        // weapons_upgrade reads in OnEnable; it must be set before the panel is enabled on the
        // next line.
        GameManager.weapon_upgrade_no = num;
        upgrade_panel.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
