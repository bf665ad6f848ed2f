/*
 * Drives the in-game shooting screen. On start it shows the start panel, looks up an ads object by
 * tag, and activates the gun whose index equals GameManager.level_no, keeping that gun's
 * gun_controller for the shoot and reload buttons. Starting the game can raise the stored count of
 * unlocked levels. Pausing hides tagged smoke, asks the ads object for an ad and freezes time.
 * Resume and home both restore the time scale before they switch panels or start loading the main
 * menu.
 */
using UnityEngine;
using VacuumShaders.TerrainToMesh;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.CrossPlatformInput;

public class game_gui : MonoBehaviour
{
    GameObject ads_obj;
    gun_controller current_gun;

    public GameObject[] guns;

    public GameObject ingame_penel;
    public GameObject pause_panel;
    public GameObject loading_obj;
    public GameObject start_panel;

    int unlocked_gun = 1;

    int temp_level_no;

    GameObject[] smoke_obj;

    void Start()
    {
        start_panel.SetActive(true);
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (read_date.dev_release == true)
        {
            show_ads_dev();
        }

        // The level number is used directly as an index into guns, so level 1 selects guns[1].
        unlocked_gun = GameManager.level_no;
        guns[unlocked_gun].SetActive(true);
        current_gun = guns[unlocked_gun].gameObject.GetComponentInChildren<gun_controller>();
    }

    public void start_game()
    {
        temp_level_no = PlayerPrefs.GetInt("levels_unlocked");
        // The stored unlock count rises by one only when the level being played is at or past it;
        // for example, stored 2 and level 2 give 3, while level 1 leaves it at 2.
        if (unlocked_gun >= temp_level_no)
        {
            temp_level_no = temp_level_no + 1;
            PlayerPrefs.SetInt("levels_unlocked", temp_level_no);
        }

        start_panel.SetActive(false);
        ingame_penel.SetActive(true);

    }

    public void shoot_btn()
    {
        current_gun.Triggered();
    }
    public void reload_btn()
    {
        current_gun.reload_start();
    }

    public void paused_btn_pressed()
    {
        smoke_obj = GameObject.FindGameObjectsWithTag("smoke");
        foreach (GameObject obj in smoke_obj)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
        show_ads();
        // A time scale of 0 halts scaled-time updates and animation; resume_pressed and
        // home_btn_pressed set it back to 1.
        Time.timeScale = 0;
        ingame_penel.SetActive(false);
        pause_panel.SetActive(true);
    }

    public void show_ads()
    {
        if (ads_obj != null)
        {
            // With default options, SendMessage logs an error if the ads object has no start_ad
            // handler.
            ads_obj.SendMessage("start_ad");
        }
    }

    public void show_ads_dev()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad_dev");
        }
    }

    public void resume_pressed()
    {
        Time.timeScale = 1;
        ingame_penel.SetActive(true);
        pause_panel.SetActive(false);
    }

    public void home_btn_pressed()
    {
        Time.timeScale = 1;
        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading", "main_menu");
    }
}
