using UnityEngine;

/// <summary>
/// One of the player's guns, on the object tagged "gun".
/// </summary>
public class Gun : MonoBehaviour
{
    public static int head_shot_count = 0;
    public bool is_rocket_launcher;

    /// <summary>
    /// Lowers the gun before an air strike.
    /// </summary>
    public void play_hide_anim()
    {
        GetComponent<Animator>().SetTrigger("hide");
    }

    /// <summary>
    /// Shows the saved rockets after some were bought during the level.
    /// </summary>
    public void update_rocket()
    {
        GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>().update_rocket_value(PlayerPrefs.GetInt("rocket_count"));
    }
}
