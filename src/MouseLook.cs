using UnityEngine;

/// <summary>
/// Turns the player's view by the look input times the sensitivity, which the settings slider sets
/// and which starts from the saved "sen_value".
/// </summary>
public class MouseLook : MonoBehaviour
{
    public static float sensitivity = 1f;

    void Start()
    {
        sensitivity = PlayerPrefs.GetFloat("sen_value", 1f);
    }

    void Update()
    {
        Vector3 angles = transform.eulerAngles;
        transform.eulerAngles = new Vector3(angles.x - Input.GetAxis("Mouse Y") * sensitivity, angles.y + Input.GetAxis("Mouse X") * sensitivity, 0);
    }
}
