using UnityEngine;

/// <summary>
/// Level state on the "ingamegui" object: the level and weapon chosen in the menu, and the kill
/// counts that InGameGUI scores when the level ends.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static int level_no = 1;
    public static int weapon_upgrade_no = 0;
    public static int soldier_killed = 0;
    public static int heli_destroyed = 0;
    public static int humvee_destroyed = 0;

    void Awake()
    {
        // Each level counts from zero, before InGameGUI's Start shows the counts.
        soldier_killed = 0;
        heli_destroyed = 0;
        humvee_destroyed = 0;
        Gun.head_shot_count = 0;
    }

    public bool is_game_ended()
    {
        return game_data.is_game_end;
    }

    /// <summary>
    /// Sent by the patrols when they reach a fail point.
    /// </summary>
    public void game_lost_called()
    {
        GetComponent<InGameGUI>().game_is_ended(false);
    }
}
