using UnityEngine;

/// <summary>
/// The player's controls: fire the gun shown, switch between the guns, heal with a medic kit.
/// </summary>
public class FPSInputController : MonoBehaviour
{
    public GameObject[] guns;
    int current_gun = 0;

    /// <summary>
    /// Pulls the trigger of the gun shown, the one tagged "gun".
    /// </summary>
    public void shoot_pressed()
    {
        GameObject.FindGameObjectWithTag("gun").GetComponent<gun_controller>().Triggered();
    }

    /// <summary>
    /// Shows the next gun and hides the others, so that the "gun" tag finds the one shown.
    /// </summary>
    public void SwitchGun()
    {
        guns[current_gun].SetActive(false);
        current_gun = (current_gun + 1) % guns.Length;
        guns[current_gun].SetActive(true);
    }

    public void use_medic_kit()
    {
        GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>().health_changes(0);
    }
}
