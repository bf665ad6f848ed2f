/*
 * Shows one stored count, chosen by type, in a Text label. show rereads the matching PlayerPrefs
 * key on every call, so calls from Awake, OnEnable, Start and other scripts such as main_menu_1
 * keep the label current. For stars it adds up the digits of three stored strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour
{

    public enum value_type
    {
        coins,
        stars,
        medic,
        airstrike,
        rocket,
        freez
    };

    public value_type type;
    
    int coins_count; 
    int medic; 
    int airstrike; 
    int rocket;
    int freez_count; 

    public Text text;
    int total_stars=0;

    void Awake()
    {
        // show overwrites these reads, because it rereads the one key its type needs.
        coins_count = PlayerPrefs.GetInt("total_coins");
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        medic = PlayerPrefs.GetInt("medic_pack_count");
        rocket = PlayerPrefs.GetInt("rocket_count");
        freez_count = PlayerPrefs.GetInt("freez_count");
        show();
    }
    
    // Use this for initialization
    void Start ()
    {
        show();
    }
	
	// Update is called once per frame
	void Update ()
    {

	}

    void OnEnable()
    {
        show();
    }

    /// <summary>
    /// A missing key reads as 0, so a label shows 0 until main_menu_1 writes its defaults.
    /// </summary>
    public void show()
    {
        if (type == value_type.coins)
        {
            coins_count = PlayerPrefs.GetInt("total_coins");
            text.text = coins_count.ToString();
        }
        else if (type == value_type.airstrike)
        {
            airstrike = PlayerPrefs.GetInt("air_strike_count");

            text.text = airstrike.ToString();
        }
        else if (type == value_type.medic)
        {
            medic = PlayerPrefs.GetInt("medic_pack_count");

            text.text = medic.ToString();
        }
        else if (type == value_type.freez)
        {
            freez_count = PlayerPrefs.GetInt("freez_count");
            text.text = freez_count.ToString();
        }
        else if (type == value_type.stars)
        {
            cal_stars();
            text.text = total_stars.ToString();
        }
        else if (type == value_type.rocket)
        {
            rocket = PlayerPrefs.GetInt("rocket_count");

            text.text = rocket.ToString();
        }
        else
        {
            Debug.Log("select your type");
        }
    }

    /// <summary>
    /// Adds the digits at indices 1 to 30 of stars_value1, stars_value2 and stars_value3, skipping
    /// index 0. Each string needs at least 31 characters, as main_menu_1 writes them. Digits 3, 2
    /// and 0 at indices 1 to 3 of one string add 5, and a character that is not a digit counts as
    /// -1.
    /// </summary>
    public void cal_stars()
    {
        int last_index = 30;
        int temp_sum = 0;

        string data = PlayerPrefs.GetString("stars_value1");
        for (int i = 1; i <= last_index; i++)
        {
            char c = data[i];
            int x = (int)char.GetNumericValue(c);

            temp_sum = temp_sum + x;
        }

        data = PlayerPrefs.GetString("stars_value2");
        for (int i = 1; i <= last_index; i++)
        {
            char c = data[i];
            int x = (int)char.GetNumericValue(c);

            temp_sum = temp_sum + x;
        }    
    
        data = PlayerPrefs.GetString("stars_value3");
        for (int i = 1; i <= last_index; i++)
        {
            char c = data[i];
            int x = (int)char.GetNumericValue(c);

            temp_sum = temp_sum + x;
        }

        total_stars = temp_sum;

    }
}
