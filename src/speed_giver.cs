using UnityEngine;

/// <summary>
/// A patrol or helicopter waypoint: the speed toward it and what happens there.
/// </summary>
public class speed_giver : MonoBehaviour
{
    public float speed = 10f;
    public bool interjection_point;
    public bool can_alert;
    public bool can_fail_level;
    public bool is_end;
}
