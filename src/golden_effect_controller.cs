using UnityEngine;

/// <summary>
/// The golden bullet effect; enemies and patrols hold still while it runs.
/// </summary>
public class golden_effect_controller : MonoBehaviour
{
    public static bool is_golden_bullet = false;
}
