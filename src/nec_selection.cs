/*
 * Runs a coin shop panel that returns to whichever panel opened it. The opening panel is handed
 * over through set_prev_panel. ok_pressed sends screen_change to a custom_banner-tagged object,
 * reactivates that panel and hides this one. Each buy method forwards a purchase request to the
 * object tagged ads_obj, first registering this panel's GameObject through
 * get_callback_gameobject. show_val redraws every show_values label in the scene.
 */
using UnityEngine;

public class nec_selection : MonoBehaviour
{

    public GameObject main_menu_panel;
    static public int pack_one_coins;
    private GameObject prev_panel = null;
    private GameObject ads_obj = null;
    private int active_panel;

    // Use this for initialization
    void Start()
    {
        // Looked up once here. Each buy method repeats the lookup while the field is still null,
        // so an ads object that appears later is still found.
        ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
    }

    void OnEnable()
    {
       
    }
    void Awake()
    {
     
    }
    public void ok_pressed()
    {
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }
        if (main_menu_panel != null && main_menu_panel.activeInHierarchy)
        {

		}
		// If set_prev_panel was never called, this panel is hidden and no other panel is reopened.
		if (prev_panel != null)
			prev_panel.SetActive (true);

		this.gameObject.SetActive (false);

    }

    /// <summary>
    /// Asks each show_values in the scene to reread PlayerPrefs and redraw its label.
    /// </summary>
    void show_val()
    {
        show_values[] _show_values = FindObjectsOfType(typeof(show_values)) as show_values[];

        for (int i = 0; i < _show_values.Length; i++)
        {
            _show_values[i].show();
        }
    }
    public void set_prev_panel(GameObject setter_obj)
	{
		prev_panel = setter_obj;
	}
	
    public void buy_coins_pack_one()
    {
       Debug.Log("pack one");
        if(ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            // The callback GameObject is sent before the buy message. The other pack methods keep
            // this order with buy_cash_pack_2 to buy_cash_pack_5.
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_1");
        }
    }
    public void buy_coins_pack_two()
    {
		Debug.Log("pack two");
        if(ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_2");
        }
    }
    public void buy_coins_pack_three()
    {
		Debug.Log("pack three");
        if(ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_3");
        }
    }
    public void buy_coins_pack_fourth()
    {
		Debug.Log("pack fourth");
        if(ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_4");
        }
    }
    public void buy_coins_pack_fifth()
    {
		Debug.Log("pack fifth");
        if(ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_5");
        }
    }

    /// <summary>
    /// Unlike the buy methods, this registers no callback before asking for ad removal.
    /// </summary>
    public void remove_ads()
    {
        if(ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
}
