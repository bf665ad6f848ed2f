/*
 * Shows and upgrades one stat of one weapon, stored in PlayerPrefs under
 * weapon_<number>_<inventory_name>. Awake seeds the level with initial_value, and each enable
 * redraws the bar and the next price. upgrade_pressed spends total_coins to save the next level,
 * or switches to a not-enough-coins panel when the coins fall short.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventory : MonoBehaviour
{
    public GameObject weapon_upgrade_panel;

    public string inventory_name;
    public int weapon_number = 1;

    public Text upgrade_price_text;
    public GameObject upgrade_btn;

    public GameObject not_enough_coinobj;

    public int initial_value = 1;
    public int final_value = 3;

    public Image bar_image;
    public Text percentage_text;

    public int[] upgrade_prices;

    private string weapon_name;
    private int next_invent_no;



    // Use this for initialization
    void Awake()
    {
        string weapon_no = weapon_number.ToString();
        weapon_name = "weapon_" + weapon_no + "_" + inventory_name;
        set_player_prefs();
    }

    void Start()
    {

    }

    void OnEnable()
    {
        fill_bar();

    }

    public void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey(weapon_name))
        {
            PlayerPrefs.SetInt(weapon_name, initial_value);
        }
    }

    public void fill_bar()
    {
        int level = PlayerPrefs.GetInt(weapon_name);
        // Each level fills 20% of the bar; for example, level 3 fills 0.6 of it.
        float fill_value = level * 0.2f;
        bar_image.fillAmount = fill_value;
        percentage_text.text = (bar_image.fillAmount * 100).ToString();
        // Prices are indexed by the level being bought: at level 1 with final_value 3, the label
        // shows upgrade_prices[2]; at final_value the button is hidden instead.
        if (level < final_value)
        {
            level++;
            upgrade_price_text.text = upgrade_prices[level].ToString();
        }
        else
        {
            upgrade_btn.SetActive(false);
            upgrade_price_text.text = "UPGRADED";
        }

        // upgrade_pressed saves this value, so fill_bar must have run before the upgrade button is
        // used.
        next_invent_no = level;
    }

    public void upgrade_pressed()
    {
        int coins = PlayerPrefs.GetInt("total_coins", 0);
        // The price is read back from the label fill_bar wrote, so it matches the level held in
        // next_invent_no.
        int upgrade_price = int.Parse(upgrade_price_text.text);


        if (coins >= upgrade_price)
        {
            // Saving the level before fill_bar lets the redraw show the new level and the
            // following price.
            PlayerPrefs.SetInt(weapon_name, next_invent_no);
            fill_bar();
            coins = coins - upgrade_price;
            PlayerPrefs.SetInt("total_coins", coins);
            // Every show_values in the scene is refreshed so the coin displays reflect the new
            // total.
            var scripts = FindObjectsOfType(typeof(show_values)) as show_values[];
            foreach (show_values script in scripts)
            {
                script.show();
            }
        }
        else
        {
            if (not_enough_coinobj != null)
            {
                not_enough_coinobj.SetActive(true);
                // The object tagged nec is told which panel to return to before this panel is
                // hidden.
                GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", weapon_upgrade_panel);
                weapon_upgrade_panel.SetActive(false);
            }
        }
    }

}
