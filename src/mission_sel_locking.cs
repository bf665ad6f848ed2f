using UnityEngine;

public class mission_sel_locking : MonoBehaviour {

    public GameObject[] mission_locked;
    public GameObject[] mission_unlocked;
    static public int levels_in_mission = 6;
    private int levels_unlocked = 1;

	void OnEnable ()
    {
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        // Six levels per mission, each opening with its first level: levels_unlocked 7 gives 1,
        // unlocking missions 0 and 1; values 1 to 6 unlock only mission 0.
        int last_open_mission = (levels_unlocked - 1) / levels_in_mission;

        for (int i = 0; i < 3; i++)
        {
            if (i <= last_open_mission)
            {
                mission_unlocked[i].SetActive(true);
                mission_locked[i].SetActive(false);
            }
            else
            {
                mission_unlocked[i].SetActive(false);
                mission_locked[i].SetActive(true);
            }
        }
        Camera.main.SendMessage("Click");
        }
	}
