using UnityEngine;

/// <summary>
/// Spins its object, as a falling helicopter.
/// </summary>
public class rotate : MonoBehaviour
{
    public float speed = 180f;

    void Update()
    {
        transform.Rotate(0, speed * Time.deltaTime, 0);
    }
}
