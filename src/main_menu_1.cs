/*
 * Drives the main menu screen. Awake writes default PlayerPrefs values. Start then chooses which
 * panel to show first, finds the tagged ads object and refreshes every show_values display. Button
 * handlers switch between the main menu, level selection, settings and rate-us panels, and most of
 * them send screen_change to the banner panel and Click to the main camera. The settings handlers
 * keep the local mute flags, the Music and Sound PlayerPrefs strings and GameManager1's static
 * flags in step, with "yes" meaning muted. Level buttons hand the chosen level to GameManager and
 * start the loading object, and the exit path decides between showing the rate-us popup and
 * quitting.
 */
using UnityEngine;
using UnityEngine.UI;

public class main_menu_1 : MonoBehaviour
{
	
	private bool isMusicMute = false;
	private bool isSoundMute = false;
	public GameObject banner_panel;
	public GameObject loading_obj;
	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject rate_us_panel;
    

	/// <summary>
	/// Starts at 0 and is changed only by level_btn_pressed, which adds the pressed number to it.
	/// </summary>
	private int level_no = 0;
	public static int mission_no = 0;
	private int levels_unlocked = 1;
    private GameObject ads_obj = null;
   

    public GameObject[] anim;
    bool once = false;
    public GameObject want_to_rate;

    public GameObject[] settings_music_btn;
    public GameObject[] settings_sound_btn;

    Color default_color ;

    /// <summary>
    /// Defaults are written here, before Start, so the show_values refresh at the end of Start
    /// reads the stored counts.
    /// </summary>
    void Awake()
    {
        game_data.is_game_end = false;
        set_player_prefs();
    }

	void Start ()
    {
        banner_panel.SetActive(true);
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        // On first launch, level 1 is unlocked and yes_no_rate_us is set to 1; existing values are
        // kept.
        if (PlayerPrefs.HasKey("levels_unlocked") == false)
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }
        if (PlayerPrefs.HasKey("yes_no_rate_us") == false)
        {
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
        }

        PlayerPrefs.SetString("like_game", "yes");
		levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");


        // When this flag is true the menu opens straight on level selection. Clearing it here
        // means only this one menu load skips the main menu panel.
        if (GameManager1.make_weapon_selection == true)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            level_selection_panel.SetActive(true);
        }
        else
        {
        }
        // ads_obj stays null when no object carries the ads_obj tag, and show_ads_dev then does
        // nothing.
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeRight;

        // Redraws every show_values display in the scene, so its label shows the defaults and any
        // values saved since it last drew.
        show_values[] _show_values = FindObjectsOfType(typeof(show_values)) as show_values[];

        for(int i =0; i < _show_values.Length; i++)
        {
            _show_values[i].show();
        }
    }


	/// <summary>
	/// Hides the main panel and every object in anim before showing level selection;
	/// setting_btn_pressed runs the same anim loop.
	/// </summary>
	public void play_btn_presssed()
	{
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        main_menu_panel.SetActive (false);
		level_selection_panel.SetActive (true);
        Camera.main.SendMessage("Click");
        if (anim.Length > 0)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].SetActive(false);
            }
        }

    }
	public void setting_btn_pressed()
	{

        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        main_menu_panel.SetActive (false);	

		// An ad is requested only when read_date.dev_release is true, and before the settings
		// panel is shown.
		if(read_date.dev_release == true )
			show_ads_dev ();

        setting_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");

        if (anim.Length > 0 )
        {
            for(int i =0; i < anim.Length; i ++)
            {
                anim[i].SetActive(false);
            }
        }
    }

	public void exit()
	{
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        if (read_date.dev_release == true)
  			 show_ads_dev ();

        // Shows the rate-us panel instead of quitting directly.
        rate_us_panel.SetActive (true);
        Camera.main.SendMessage("Click");
    }
    public void rate_us_btn_pressed()
	{
        // Recorded before the link opens, so exit_rate then quits without showing the rate popup.
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        Application.OpenURL (links.rate_us_link);
	}
	public void more_game_pressed()
	{
        Application.OpenURL(links.more_games_link);
    }

	public void level_btn_pressed(int level_no_pressed)
	{
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        // With level_no at 0, a button that passes 4 sets GameManager.level_no to 4. The loading
        // object is then sent start_loading with "Game_play".
        level_no = level_no + level_no_pressed;
		GameManager.level_no = level_no;

		level_selection_panel.SetActive (false);
		loading_obj.SetActive (true);
		loading_obj.SendMessage ("start_loading", "Game_play");

        Camera.main.SendMessage("Click");
    }
	public void back_of_level_selection_pressed()
	{
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        level_selection_panel.SetActive (false);	
		main_menu_panel.SetActive (true);
        Camera.main.SendMessage("Click");
    }
    public void music_clicked_on(GameObject button_clicked)
    {
        Camera.main.SendMessage("Click");

        // Music "no" means not muted, and sprite_switch shows image_1 for it. The local flag, the
        // stored string and GameManager1.isMusicMute are set together.
        isMusicMute = false;
        PlayerPrefs.SetString("Music", "no");
        GameManager1.isMusicMute = false;
    }

    public void music_clicked_off(GameObject button_clicked)
    {
        Camera.main.SendMessage("Click");

        // Stores "yes" for muted, the value sprite_switch checks before showing image_2.
        isMusicMute = true;
        PlayerPrefs.SetString("Music", "yes");
        GameManager1.isMusicMute = true;
    }
    public void sound_clicked_on(GameObject sound_btnClicked)
    {
       Camera.main.SendMessage("Click");
        // Follows the music pattern, using the Sound key and GameManager1.isSoundMute.
        isSoundMute = false;

        PlayerPrefs.SetString("Sound", "no");


        GameManager1.isSoundMute = false;
    }

    public void sound_clicked_off(GameObject sound_btnClicked)
    {
        Camera.main.SendMessage("Click");

    isSoundMute = true;
     PlayerPrefs.SetString("Sound", "yes");
        GameManager1.isSoundMute = true;
    }
    public void back_of_setting_pressed()
    {
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        setting_menu_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
	public void open_more_games1()
	{
		Application.OpenURL(links.more_games_link1);
	}

	/// <summary>
	/// Does nothing until Start or remove_adds has found a tagged ads object.
	/// </summary>
	public void show_ads_dev()
	{
		if (ads_obj != null) 
		{
			ads_obj.SendMessage ("start_ad_dev");
		}
	}

    public void show_pop_up()
    {
        rate_us_panel.SetActive(true);
    }


    public void quit()
    {
        Application.Quit();
    }
    public void exit_rate()
    {


        // A dev-release ad is shown on exit only while Playing_first_time is 0 or not yet set.
        if(read_date.dev_release == true  && PlayerPrefs.GetInt("Playing_first_time", 0) == 0)
           show_ads_dev();


        // The popup appears only if rate us was never pressed and more than five levels are
        // unlocked. With levels_unlocked at 6 it shows; at 5 the app quits at once.
        if ( PlayerPrefs.GetInt("rate_us_pressed", 0) == 0)
        {
            if (PlayerPrefs.GetInt("levels_unlocked")  > 5)
            {
                show_pop_up();
            }
            else
            {
                Application.Quit();
            }
        }
         else
        {
            Application.Quit();
        }
    }
    public void yes_or_no(int answer)
    {
        // Answer 1 stores 1 and shows the rate-us panel, and answer 0 stores 0 and quits. Any
        // other value leaves want_to_rate visible and changes nothing.
        if(answer ==1 )
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 1);

            show_pop_up();
        }
        else if( answer == 0 )
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 0);
            Application.Quit();
        }
    }
	public void share_game()
	{
        Share share_obj = FindObjectOfType(typeof(Share)) as Share;
          share_obj.share_game();
        
    }
    public void privacy()
    {
        Application.OpenURL(links.privacy_link);
    }
    public void remove_adds()
    {
        // Looks up the tagged ads object again if Start found none, then asks it to buy ad
        // removal.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
    public void Fb_open()
    {
        Application.OpenURL(links.fb_link);
    }


    /// <summary>
    /// Writes a starting value only for keys that are missing, so saved progress and inventory
    /// survive each visit to the menu.
    /// </summary>
    void set_player_prefs()
    {
        if(!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 10);
        }
        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 1);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 1);
        }
        if (!PlayerPrefs.HasKey("shield_count"))
        {
            PlayerPrefs.SetInt("shield_count", 0);
        }
        if (!PlayerPrefs.HasKey("rocket_count"))
        {
            PlayerPrefs.SetInt("rocket_count", 1);
        }
        if (!PlayerPrefs.HasKey("freez_count"))
        {
            PlayerPrefs.SetInt("freez_count", 1);
        }
        if (PlayerPrefs.HasKey("rate_us_pressed") == false)
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0);
        }
        for (int i = 1; i <= 3; i++)
        {
            // Stars of each level, a digit each after an unused first character, as show_values
            // reads them.
            if (!PlayerPrefs.HasKey("stars_value" + i))
            {
                PlayerPrefs.SetString("stars_value" + i, new string('0', 31));
            }
        }
        // current_rank marks whether the rank data exists: percentage and rank_value are written
        // only together with it.
        if(PlayerPrefs.HasKey("current_rank") == false)
        {
            PlayerPrefs.SetInt("current_rank",1);
            PlayerPrefs.SetFloat("percentage",0.25f);
            PlayerPrefs.SetInt("rank_value",0);
        }
    }
}
