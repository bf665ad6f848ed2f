/*
 * Drives the in-game HUD and the end-of-level screens: the health bar, the kill count, item
 * counts, the rocket shoot button, pause, the success and fail panels, and the rating, sharing and
 * ad prompts. Mode holds the screen state: 0 while playing, 1 when paused and 2 once the game end
 * is reached. Item counts come from PlayerPrefs. set_player_prefs seeds them with defaults and
 * set_items_gui_values pushes in new ones, while using a kit goes through the
 * store_item_controller found in Start. game_is_ended acts once per level: calculate_scores works
 * out and saves the coin reward and shows the matching panel. Many buttons reach other objects by
 * SendMessage, so the receivers must exist.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class InGameGUI : MonoBehaviour
{

    /// <summary>
    /// Static, so it keeps counting ad requests across level reloads.
    /// </summary>
    public static int ads_counter;
    public GameObject clipsize_panel;

    /// <summary>
    /// Makes game_is_ended score the level only once, and stops active_scracth_panel from opening
    /// after the end.
    /// </summary>
    bool is_game_ended;

    /// <summary>
    /// True for a won level, as passed to game_is_ended.
    /// </summary>
    bool game_status;
    int soldier_killed;
    int humvee_destroyed;
    int heli_destroyed;
    int total_coins;
    int player_health;
    public int total_level_rockets;

    //game gui
    public GameObject shoot_btn;
    public GameObject zoom_btn;
    public GameObject store_panel;
    public GameObject ingame_penel;
    public GameObject pause_panel;
    public GameObject level_success_panel;
    public GameObject level_fail_panel;
    public GameObject rate_us_panel;
    public GameObject scrath_panel;
    public Text air_strike_count;
    public Text medi_kit_count;
    public Text health_value_count;
    public Text enemies_killed_count;
    public Text freez_count;

    public GameObject rate_us_check;
    public GameObject share_us_panel;
    /// <summary>
    /// Static counter, starting at 1, that check_is_heyzap_avail advances to decide when to offer
    /// the share prompt.
    /// </summary>
    static public int rate_us_iterator = 1;
    public GameObject share_added_coins;
    public GameObject doubled_panel;
    public Text double_coins_text;
    public Text game_end_total_coins;
    public Text game_end_enimies_killed_count;
    public Text game_end_headshot_count;
    public GameObject not_enough_panel;
    public GameObject but;
    public GameObject game_starter;
    public Sprite rocket_sprite;
    public Sprite gunner_sprite;
    public GameObject rocket_count_left;
    public GameObject out_of_rockets;
        
    int level_no;
    string[] failure_string = new string[]{
        "Losing health too soon?\nGet a med kit and last longer!",
        "Out of major firepower?\nVisit the armory to get blasting\n at it again!",
        "Protect yourself from bullets\n with this Kevlar coated armor",
        "Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance"
    };

    int failure_rand = 0;

    //air strike
    int total_air_strikes;
    int total_shields;
    int total_medic_packs;
    int total_rocket_pack;
    int total_freez_packs;

    store_item_controller store_controller;
    int shield_value;
    bool should_show_rate_us;
    store store_script;

    [HideInInspector]
    public int Mode = 0;
    public GameObject loading_obj;
    public GameObject cross;
    /// <summary>
    /// Compared against the saved missile count in check_for_rockets.
    /// </summary>
    [HideInInspector]
    public int rocket_remaining;
    [HideInInspector]
    public bool should_show_crosshair;

    public UnityEngine.UI.Text rocket_count;

    float native_width = 1280f;
    float native_height = 800f;

    [HideInInspector]
    public bool red_cross_hair = false;
    public GameObject rocket_launcher_obj;

    public Image health_img;
    public Text health_text;
    public Image red_health;
    public Image blue_health;

    /// <summary>
    /// Cleared in Start and set by permit_to_fire after a short delay.
    /// </summary>
    [HideInInspector]
    public bool can_fire = false;
    /// <summary>
    /// Snapshot of the saved_missiles key taken at Start.
    /// </summary>
    int last_saved_missile_count;

    public GameObject[] sccuess_btns;
    int store_random_help_index;

    GameObject player;
    GameManager manager_script;
    public GameObject[] objective_ticks;
    GameObject ads_obj;

    bool loading;
    /// <summary>
    /// Lets oprn_rate_check show the rating check at most once per scene instance.
    /// </summary>
    private bool rate_once;

    void Awake()
    {

        Mode = 0;
        player_health = 100;
        health_img.fillAmount = player_health;
        health_text.text = player_health.ToString();
        player = GameObject.FindGameObjectWithTag("Player");
        // Keeps the screen awake during play and locks it to landscape.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;


    }

    void Start()
    {
        // Must run first: it seeds any missing item keys and fills the counters that the item
        // buttons read.
        set_player_prefs();
        store_script = gameObject.GetComponent<store>();
        level_no = GameManager.level_no;

        // Every level start resets like_game to yes, including after a no from
        // rate_us_check_pref_no.
        PlayerPrefs.SetString("like_game", "yes");

        total_level_rockets = enemy_spawner.max_rockets;

        store_controller = GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>();
        last_saved_missile_count = PlayerPrefs.GetInt("saved_missiles", 0);
        manager_script = gameObject.GetComponent<GameManager>();
        can_fire = false;

        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        red_cross_hair = false;
        if (!PlayerPrefs.HasKey("video_watched"))
            PlayerPrefs.SetInt("video_watched", 0);
        update_soldier_killed();
        // Zero damage shows full health of 100.
        health_changes(0);

       

    }

    /// <summary>
    /// With rockets left, the shoot button is opaque and takes taps. At zero or below, it becomes
    /// fully transparent and stops receiving raycasts, and the out-of-rockets notice replaces the
    /// count.
    /// </summary>
    public void update_rocket_value(int rocket)
    {
        if (rocket > 0)
        {
            out_of_rockets.SetActive(false);
            shoot_btn.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;

            Color c = shoot_btn.GetComponent<UnityEngine.UI.Image>().color;
            c.a = 1;
            shoot_btn.GetComponent<UnityEngine.UI.Image>().color = c;
            rocket_count_left.SetActive(true);

        }
        else
        {
            out_of_rockets.SetActive(true);
            shoot_btn.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;

            Color c = shoot_btn.GetComponent<UnityEngine.UI.Image>().color;
            c.a = 0;
            shoot_btn.GetComponent<UnityEngine.UI.Image>().color = c;

            rocket_count_left.SetActive(false);
        }
        rocket_count.text = rocket.ToString();
        
        
    }
    public void rocket_finished()
    {
        out_of_rockets.SetActive(true);
    }

    public void update_time_gui()
    {
    }

    public void update_soldier_killed()
    {
        // Copies the static GameManager counter into both the HUD and the end screen.
        enemies_killed_count.text = GameManager.soldier_killed.ToString();
        game_end_enimies_killed_count.text = enemies_killed_count.text;
    }

    #region gui btns

    public void paused_btn_pressed()
    {
        show_ads();
        // A time scale of 0 freezes scaled time until resume_pressed sets it back to 1.
        Time.timeScale = 0f;
        Mode = 1;
        ingame_penel.SetActive(false);
        pause_panel.SetActive(true);
        Camera.main.SendMessage("play_click_sound");
    }
    public void resume_pressed()
    {
        Time.timeScale = 1f;
        Mode = 0;
        ingame_penel.SetActive(true);
        pause_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
    }

    public void restart_btn_pressed()
    {
         
        // Time.timeScale is global and survives scene loads, so it is restored before the loading
        // screen starts.
        Time.timeScale = 1f;
        loading_obj.SetActive(true);
        game_data.is_game_end = false;
        loading_obj.SendMessage("start_loading_loaded");
        Camera.main.SendMessage("play_click_sound");
    }

    public void home_btn_pressed()
    {
        
        Time.timeScale = 1f;
        loading_obj.SetActive(true);
        game_data.is_game_end = false;

        loading_obj.SendMessage("start_loading", "main_menu");
        Camera.main.SendMessage("play_click_sound");
    }

    public void rate_us_pressed()
    {
        
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("play_click_sound");
    }

    public void next_button_pressed()
    {
        
        Time.timeScale = 1f;
        // Advances the static level index, raises GameManager1.make_weapon_selection, and then
        // loads main_menu rather than the next level.
        level_no++;
        GameManager.level_no = level_no;
        game_data.is_game_end = false;

        loading_obj.SetActive(true);

        GameManager1.make_weapon_selection = true;
        loading_obj.SendMessage("start_loading", "main_menu");

       
    }

    public void buy_button_pressed()
    {
        
        store_panel.SetActive(true);
        // Passing the fail panel as the previous panel gives the store that panel as the one to
        // return to.
        store_panel.SendMessage("set_prev_panel", level_fail_panel);
        level_fail_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
    }

    public void air_strike_pressed()
    {
        // With no air strikes left, the store opens on panel 2 instead.
        if (total_air_strikes > 0)
        {
            GameObject.FindGameObjectWithTag("gun").SendMessage("play_hide_anim");
            store_controller.bombard_enemies();
        }
        else
        {
            store_panel.SetActive(true);
            StartCoroutine("store_open_panel", 2);
        }
    }

    public void freez_btn_pressed()
    {
        if (total_freez_packs > 0)
        {
            store_controller.use_freez_kit();
        }
        else
        {
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel", ingame_penel);
        }
    }

    public void medi_kit_pressed()
    {
       
        if (total_medic_packs > 0)
        {
            store_controller.use_medic_kit();
        }
        else
        {
            store_panel.SetActive(true);
            StartCoroutine("store_open_panel", 1);
        }
    }
    public void rocket_kit_pressed()
    {
        
        store_panel.SetActive(true);
        StartCoroutine("store_open_panel", 3);
    }

    IEnumerator store_open_panel(int no)
    {
        // Waits one frame after the store panel is activated, so its Start has run before it
        // receives the panel number. Callers pass 1 for medic kits, 2 for air strikes and 3 for
        // rockets.
        yield return null;
        store_panel.SendMessage("open_store_panel_no", no);
        store_panel.SendMessage("set_prev_panel", ingame_penel);

       
    }
    public void rocket_used()
    {
        // After a rocket is consumed, the button is refreshed from the rocket_count key.
        if (total_rocket_pack > 0)
        {
            store_controller.consume_rocket();
            update_rocket_value(PlayerPrefs.GetInt("rocket_count"));
        }
    }

    public void game_is_ended(bool status)
    {
        // The static end flag is set on every call, but scoring and panels run only on the first
        // call.
        game_data.is_game_end = true;

        if (!is_game_ended)
        {
            is_game_ended = true;
            game_status = status;
            calculate_scores();
            Invoke("make_game_end_mode", 1f);
            // A loss stops time in calculate_scores, so the Invoke above would never run.
            if (Time.timeScale == 0f)
            {
                make_game_end_mode();
            }
        }
    }

    public void make_game_end_mode()
    {
        Mode = 2;
    }

    public void fb_pressed()
    {
        Application.OpenURL(links.fb_link);
    }

    public void calculate_scores()
    {

        // Every show_values object in the scene is told to show before the totals are worked out.
        show_values[] all_show_values = FindObjectsOfType(typeof(show_values)) as show_values[];
        for (int i = 0; i < all_show_values.Length; i++)
        {
            all_show_values[i].show();

        }

        soldier_killed = GameManager.soldier_killed;
        humvee_destroyed = GameManager.humvee_destroyed;
        heli_destroyed = GameManager.heli_destroyed;
        // Int Range excludes the upper bound, so each soldier is worth 3, 4 or 5 coins, with one
        // value drawn for the whole level.
        int coins_per_soldier = UnityEngine.Random.Range(3, 6);
        int head_shots = Gun.head_shot_count;
        int head_shot_coins = head_shots * 10;
        // Example: 10 soldiers at 4 coins, 1 humvee, 1 helicopter and 2 head shots give 40 + 5 +
        // 10 + 20 = 75.
        total_coins = soldier_killed * coins_per_soldier + humvee_destroyed * 5 + heli_destroyed * 10 + head_shot_coins;
        if (game_status)
        {
            int levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
            // Only winning the highest unlocked level doubles the reward and unlocks the next one,
            // so 75 becomes 150. Replaying an earlier level pays the base amount.
            if (level_no >= levels_unlocked)
            {
                total_coins *= 2;

                // When 9 levels were unlocked before this win, three air strikes are added to the
                // saved count.
                if (levels_unlocked == 9)
                {
                    int air_strikes = PlayerPrefs.GetInt("air_strike_count");
                    air_strikes += 3;
                    PlayerPrefs.SetInt("air_strike_count", air_strikes);
                }
                levels_unlocked++;
                PlayerPrefs.SetInt("levels_unlocked", levels_unlocked);
            }

            int previous_coins = PlayerPrefs.GetInt("total_coins");
            total_coins += head_shot_coins;
            previous_coins += total_coins;
            PlayerPrefs.SetInt("total_coins", previous_coins);
            Camera.main.SendMessage("play_mission_accomplish_sound", SendMessageOptions.DontRequireReceiver);
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            scrath_panel.SetActive(false);
            level_success_panel.SetActive(true);
            game_end_total_coins.text = total_coins.ToString();
            game_end_headshot_count.text = head_shots.ToString();


            // Every tick is shown except index 1, which appears only if at least one head shot was
            // made.
            for (int i = 0; i < objective_ticks.Length; i++)
            {
                if (i == 1 && head_shots > 0)
                {
                    objective_ticks[i].SetActive(true);
                }
                else if (i != 1)
                {
                    objective_ticks[i].SetActive(true);
                }
                else
                {
                    objective_ticks[i].SetActive(false);
                }
            }
        }
        else
        {
            show_ads();
            // On a loss, time stops while the fail panel is up.
            Time.timeScale = 0f;
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            scrath_panel.SetActive(false);
            level_fail_panel.SetActive(true);

        }
    }

    public void nec_close()
    {
        not_enough_panel.SetActive(false);
    }

    public void nec_open()
    {
        // Returns early when the panel is already open.
        if (not_enough_panel.activeSelf)
        {
            return;
        }
        not_enough_panel.SetActive(true);
    }
    #endregion

    public void health_changes(int overall_damage)
    {
        // Takes the total damage so far, not a health value, so health is 100 minus it. Negative
        // damage puts the excess over 100 into shield_value: -30 gives health 100 and shield 30,
        // while 130 gives health 0. The fill is health/100, so 45 fills 0.45.
        player_health =100- overall_damage;
        shield_value = 0;
        if (player_health > 100)
        {
            shield_value = player_health - 100;
            
            player_health = 100;
        }
        if (player_health < 0)
        {
            player_health = 0;
        }
        health_text.text = player_health.ToString();
        float normalized = Mathf.Clamp01(player_health / 100f);
        health_img.fillAmount = normalized;



    }


    public void check_for_rockets()
    {
       
        // Saves the smaller of rocket_remaining and the saved count, so this never raises it: with
        // 5 saved, 8 remaining keeps 5 and 3 remaining saves 3.
        int last_missile_count = PlayerPrefs.GetInt("saved_missiles", 0);
        if (rocket_remaining > last_missile_count)
        {
            PlayerPrefs.SetInt("saved_missiles", last_missile_count);
        }
        else
        {
            PlayerPrefs.SetInt("saved_missiles", rocket_remaining);
        }
    }

    public void set_items_gui_values(int air_strike_value, int medic_pack_value, int shield_count_value, int rocket, int total_freez_count)
    {
        // Shield and rocket counts are stored here but not shown as text.
        total_air_strikes = air_strike_value;
        total_medic_packs = medic_pack_value;
        total_shields = shield_count_value;
        total_rocket_pack = rocket;
        total_freez_packs = total_freez_count;
        air_strike_count.text = total_air_strikes.ToString();
        medi_kit_count.text = total_medic_packs.ToString();

        freez_count.text = total_freez_count.ToString();
    }




    //this function will restart the current level

    public void start_play()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void refresh_values()
    {
        store_controller.calculate_variable_values();

        int current_rocket_saved = PlayerPrefs.GetInt("saved_missiles", 0);

        if (current_rocket_saved > last_saved_missile_count && rocket_launcher_obj != null)
        {
        }else if (rocket_launcher_obj != null)
        {
        }
    }


    /// <summary>
    /// Has to be started as a coroutine. It waits 0.3 scaled seconds, so a pause also delays it.
    /// </summary>
    public IEnumerator permit_to_fire()
    {
        yield return new WaitForSeconds(0.3f);
        can_fire = true;
    }



    public void show_ads()
    {
      
        // Does nothing when Start found no ads_obj, and ads_counter counts only the requests
        // actually sent.
        if (ads_obj != null)
        {
            ads_counter++;
            ads_obj.SendMessage("start_ad");
        }
    }

    #region RATINGS

    public void oprn_rate_check()
    {
        if (rate_once)
        {
            return;

        }

        // The rating check is offered only on level 3.
        if (level_no == 3)
        {

            rate_us_check.SetActive(true);
            rate_once = true;
        }
    }

    public void rate_us_check_pref_yes()
    {
        PlayerPrefs.SetString("like_game", "yes");
        check_is_heyzap_avail();

        rate_us_check.SetActive(false);
    }
    public void rate_us_check_pref_no()
    {
        PlayerPrefs.SetString("like_game", "no");

        rate_us_check.SetActive(false);
    }

    public void check_is_heyzap_avail()
    {
        if (PlayerPrefs.GetInt("rate_us_pressed", 0) == 0)
        {
            // if rate us btn is not pressed then show rate us panel otherwise dont show it again
            should_show_rate_us = true;
            rate_us_panel.SetActive(true);
        }
        else
        {
            // Once rating was pressed, the share prompt comes up when rate_us_iterator % 3 is 2,
            // until sharing is done. Starting from 1, the calls show nothing, the share panel,
            // nothing, nothing, then the share panel again.
            if (PlayerPrefs.GetInt("share_us_propmt", 0) == 0 && rate_us_iterator % 3 == 2)
            {
                rate_us_iterator++;

                should_show_rate_us = false;
                rate_us_panel.SetActive(false);
                share_us_panel.SetActive(true);
            }
            else
            {

                rate_us_iterator++;
                rate_us_panel.SetActive(false);
                share_us_panel.SetActive(false);
            }
        }
        // In both branches the success buttons are enabled at the end.
        foreach (GameObject core_btns in sccuess_btns)
        {
            core_btns.SetActive(true);
        }
    }

    public void reward_video_add_coins()
    {
        // Adds the level's coins to the saved total a second time and doubles the shown figure:
        // 150 shown becomes 300, and the saved total gains 150.
        int coins = PlayerPrefs.GetInt("total_coins");
        coins += total_coins;
        PlayerPrefs.SetInt("total_coins", coins);
        doubled_panel.SetActive(true);
        total_coins += total_coins;
        double_coins_text.text = total_coins.ToString();
        game_end_total_coins.text = total_coins.ToString();
    }

    public void share_add_coins()
    {
        int coins = PlayerPrefs.GetInt("total_coins");
        // Sharing adds a flat 100 coins to both the saved total and the shown total.
        coins += 100;
        PlayerPrefs.SetInt("total_coins", coins);
        total_coins += 100;
        game_end_total_coins.text = total_coins.ToString();
    }

    public void share_game()
    {
        // Setting share_us_propmt stops check_is_heyzap_avail from offering the share prompt
        // again.
        PlayerPrefs.SetInt("share_us_propmt", 1);
        share_add_coins();
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(true);
    }

    public void simple_share()
    {
        // Needs a Share component in the scene, or the call on the lookup result throws.
        Share share_obj = FindObjectOfType(typeof(Share)) as Share;
        share_obj.share_game();
    }

    public void share_close_btn()
    {
        share_us_panel.SetActive(false);
    }

    public void ok_pressed_doubled()
    {
        doubled_panel.SetActive(false);
    }

    public void ok_pressed_share_added_coins()
    {
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(false);
    }


    #endregion
    public void open_more_games()
    {
        Application.OpenURL(links.more_games_link);
    }


    public void remove_ads()
    {
        // Retries the lookup in case Start ran before the ads object existed.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }



    public void coins_add_pressed()
    {
        not_enough_panel.SetActive(true);
    }

    public void open_fb_link()
    {
        Application.OpenURL(links.fb_link);
    }

    public void switch_gun()
    {
        // SendMessage is synchronous, so by the time the tagged gun is read the switch is done. A
        // normal gun gets the clip panel and an opaque shoot button. The rocket launcher hides the
        // clip panel and lets update_rocket_value set the button from the saved rocket count.
        player.SendMessage("SwitchGun");
        Gun gun = GameObject.FindGameObjectWithTag("gun").GetComponent<Gun>();
        if(gun.is_rocket_launcher == false) { 
            out_of_rockets.SetActive(false);
            rocket_count_left.SetActive(false);
            but.GetComponent<UnityEngine.UI.Image>().sprite = gunner_sprite;
            shoot_btn.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;

            Color c = shoot_btn.GetComponent<UnityEngine.UI.Image>().color;
            c.a = 1;
            shoot_btn.GetComponent<UnityEngine.UI.Image>().color = c;
            clipsize_panel.SetActive(true);
        }
        else
        {
            clipsize_panel.SetActive(false);
            update_rocket_value(PlayerPrefs.GetInt("rocket_count"));
            but.GetComponent<UnityEngine.UI.Image>().sprite = rocket_sprite;
        }

    }

    public void deactive_ingame_panel()
    {
        ingame_penel.SetActive(false);
    }
    public void activeate_ingame_panel()
    {
        // Ignored until game_starter has set once_called.
        if (!game_starter.GetComponent<game_starter>().once_called)
        {
            return;
        }
        ingame_penel.SetActive(true);
    }

    public void disbale_ad_panel()
    {
    }

    public void success_effect_completed()
    {
        show_ads();
        check_is_heyzap_avail();
    }

    public void disbale_out_of_rocket()
    {
        out_of_rockets.SetActive(false);
    }

    public void enbale_out_of_rocket()
    {
        out_of_rockets.SetActive(true);
    }

    public void active_scracth_panel()
    {
        // Does nothing once the level has ended.
        if (is_game_ended)
        {
            return;
        }
        scrath_panel.SetActive(true);
    }

    public void set_player_prefs()
    {
        // First-run defaults: 2 air strikes, 2 medic packs, 0 shields, 10 rockets and 10 freeze
        // packs. Keys already saved keep their values.
        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 2);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 2);
        }
        if (!PlayerPrefs.HasKey("shield_count"))
        {
            PlayerPrefs.SetInt("shield_count", 0);
        }
        if (!PlayerPrefs.HasKey("rocket_count"))
        {
            PlayerPrefs.SetInt("rocket_count",10);
        }

        if (!PlayerPrefs.HasKey("freez_count"))
        {
            PlayerPrefs.SetInt("freez_count", 10);
        }

        total_air_strikes = PlayerPrefs.GetInt("air_strike_count");
        total_medic_packs = PlayerPrefs.GetInt("medic_pack_count");
        total_freez_packs= PlayerPrefs.GetInt("freez_count");

        air_strike_count.text = total_air_strikes.ToString();
        medi_kit_count.text = total_medic_packs.ToString();
        freez_count.text = total_freez_packs.ToString();
    }
}
