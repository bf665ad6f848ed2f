using UnityEngine;

/// <summary>
/// The tutorial; patrols hold still while it runs.
/// </summary>
public class tutorial : MonoBehaviour
{
    public static bool is_tut_running = false;
}
