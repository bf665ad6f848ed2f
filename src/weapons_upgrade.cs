/*
 * Shows one weapon model on the upgrade screen, picked by the static GameManager.weapon_upgrade_no
 * each time the panel is enabled. It offers two ways back, each of which hides the models from
 * index 1 up and switches to either the weapon selection panel or the main menu panel. Leaving
 * also notifies an optional custom_banner object and sends Click2 to the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapons_upgrade : MonoBehaviour
{
    public static bool is_weapon_selection = false;

    private int current_weapon = 0;
    public GameObject[] guns;

    public GameObject weapons_selection_panel;
    public GameObject main_menu_panel;

    void OnEnable()
    {
        // OnEnable runs as soon as SetActive(true) is called, so weapon_selection.upgrade_weapon
        // sets the number before it enables this panel.
        activate_weapon(GameManager.weapon_upgrade_no);
    }

    public void activate_weapon(int num)        //activates weapon which is selected and has been purchased
    {
        // Unlike weapon_selection, this loop starts at 0, so slot 0 is hidden here whenever
        // another number is chosen.
        for (int i = 0; i < guns.Length; i++)
        {
            if (i == num)
            {
                if (num < guns.Length)
                {
                    guns[num].SetActive(true);
                }
                else
                {
                    num = 1;
                    guns[num].SetActive(true);
                    Debug.Log("guns number is wrongly selected");
                }
            }
            else
            {
                guns[i].SetActive(false);
            }
        }
        current_weapon = num;
    }

    public void show_total_coins()
    {
        var scripts = FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values script in scripts)
            script.show();
    }

    public void disable_all()
    {

        // Starts at 1, so a shown slot 0 stays active on leaving; the next OnEnable sets every
        // slot again.
        for (int i = 1; i < guns.Length; i++)
        {
            if (guns[i] != null)
            {
                guns[i].SetActive(false);
            }
        }
    }


    public void back_pressed()
    {
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }
        disable_all();
        this.gameObject.SetActive(false);
        weapons_selection_panel.SetActive(true);
        
        // Back navigation sends Click2 rather than Click, so the main camera needs a Click2
        // handler too.
        Camera.main.SendMessage("Click2");
    }

    public void back_to_main_menu()
    {
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }
        disable_all();
        this.gameObject.SetActive(false);
        main_menu_panel.SetActive(true);
       
        Camera.main.SendMessage("Click2");
    }
}
