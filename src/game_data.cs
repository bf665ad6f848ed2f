using UnityEngine;

/// <summary>
/// The weapon chosen for the mission and its stats, kept across scene loads. The selected weapon
/// starts as the saved "current_weapon".
/// </summary>
public class game_data : MonoBehaviour
{
    public static bool is_game_end = false;

    static game_data instance;

    int ist_weapon_no;
    public int ist_clip_size;
    public int ist_damage;
    public int zoom;

    public static game_data Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("game_data").AddComponent<game_data>();
                DontDestroyOnLoad(instance.gameObject);
                instance.ist_weapon_no = PlayerPrefs.GetInt("current_weapon");
            }
            return instance;
        }
    }

    public int get_ist_weapon_no()
    {
        return ist_weapon_no;
    }

    public void set_ist_weapon_no(int weapon_no)
    {
        ist_weapon_no = weapon_no;
    }
}
