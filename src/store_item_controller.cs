/*
 * Keeps the counts of consumable items in PlayerPrefs and mirrors them into the in-game GUI. Start
 * loads the counts, then finds the GUI and pushes them to it. Each use method checks its count,
 * lowers it, saves it and refreshes the GUI. Using a freeze sets the static is_freez flag, which
 * enemy soldiers check to pause. A lock blocks further freezes until make_active is called.
 */
using UnityEngine;

public class store_item_controller : MonoBehaviour {
    GameObject player;
    InGameGUI gui_script;
    int air_strike_count = 0, medic_pack_count = 0, shield_count = 0, rocket_count = 0, freez_count = 0;

    public GameObject jet;
    bool can_bombar;

    public static bool is_freez = false;
    public GameObject timer_for_freez;
    bool freez_locked;

    void Awake() {
    }//Awake

    void Start() {
        // Counts load before gui_script is found, so calculate_variable_values skips its GUI
        // refresh here, and set_gui_values does it two lines later.
        calculate_variable_values();
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        set_gui_values();
        can_bombar = true;
        if (GameObject.FindGameObjectWithTag("Player")) {
            player = GameObject.FindGameObjectWithTag("Player");
        }
    }//Start

    public void set_player_prefs() {
        // Seeds defaults only for keys not yet stored: one of each item except shields, which
        // start at zero. Existing counts are left unchanged.
        if (!PlayerPrefs.HasKey("air_strike_count")) {
            PlayerPrefs.SetInt("air_strike_count", 1);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count")) {
            PlayerPrefs.SetInt("medic_pack_count", 1);
        }
        if (!PlayerPrefs.HasKey("shield_count")) {
            PlayerPrefs.SetInt("shield_count", 0);
        }
        if (!PlayerPrefs.HasKey("rocket_count")) {
            PlayerPrefs.SetInt("rocket_count", 1);
        }
        if (!PlayerPrefs.HasKey("freez_count")) {
            PlayerPrefs.SetInt("freez_count", 1);
        }
    }//set_player_prefs

    public void calculate_variable_values() {
        // Keys that were never stored read as 0.
        air_strike_count = PlayerPrefs.GetInt("air_strike_count");
        medic_pack_count = PlayerPrefs.GetInt("medic_pack_count");
        shield_count = PlayerPrefs.GetInt("shield_count");
        rocket_count = PlayerPrefs.GetInt("rocket_count");
        freez_count = PlayerPrefs.GetInt("freez_count");

        if (gui_script != null) {
            set_gui_values();
        }

    }//calculate_variable_values

    public void set_gui_values() {
        gui_script.set_items_gui_values(air_strike_count, medic_pack_count, shield_count, rocket_count, freez_count);
    }//set_gui_values

    public void bombard_enemies() {
        // Spends one charge, shows the jet and sends die_with_airstrike to every enemy soldier.
        // DontRequireReceiver avoids an error for soldiers without that method.
        if (air_strike_count > 0) {
            consume_air_strike();
            jet.SetActive(true);
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy_soldier")) {
                enemy.SendMessage("die_with_airstrike", SendMessageOptions.DontRequireReceiver);
            }
        }

    }//bombard_enemies

    public void consume_air_strike() {
        if (air_strike_count > 0) {
            air_strike_count--;
            PlayerPrefs.SetInt("air_strike_count", air_strike_count);
        }
        // The GUI refreshes even when no charge was left to spend.
        set_gui_values();
    }//consume_air_strike

    public void use_medic_kit() {
        // Nothing is spent when Start found no player. Otherwise the player receives use_medic_kit
        // before the count drops.
        if (player != null && medic_pack_count > 0) {
            player.SendMessage("use_medic_kit");
            medic_pack_count--;
            PlayerPrefs.SetInt("medic_pack_count", medic_pack_count);
            set_gui_values();
        }
    }//use_medic_kit

    /// <summary>
    /// freez_locked works as a lock: once set, further calls return at once until make_active
    /// clears it. The lock is taken even when no enemy soldier exists or no freeze is left.
    /// </summary>
    public void use_freez_kit() {
        if (freez_locked) {
            return;
        }
        freez_locked = true;
        if (GameObject.FindGameObjectWithTag("enemy_soldier") != null && freez_count > 0) {
            freez_count--;
            PlayerPrefs.SetInt("freez_count", freez_count);
            timer_for_freez.SetActive(true);
            is_freez = true;
        }
        set_gui_values();
    }//use_freez_kit

    public void make_active() {
        freez_locked = false;
    }

    public void consume_rocket() {
        // Only lowers and saves the rocket count and refreshes the GUI; no rocket effect starts
        // here.
        if (player != null && rocket_count > 0) {
            rocket_count--;
            PlayerPrefs.SetInt("rocket_count", rocket_count);
            set_gui_values();
        }
    }
}//store_item_controller
