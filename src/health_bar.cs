using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a vehicle's health out of 100 on its Image.
/// </summary>
public class health_bar : MonoBehaviour
{
    public void change_health(int health)
    {
        GetComponent<Image>().fillAmount = health / 100f;
    }
}
