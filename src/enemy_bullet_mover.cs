using UnityEngine;

/// <summary>
/// Flies an enemy bullet to its target and removes it there.
/// </summary>
public class enemy_bullet_mover : MonoBehaviour
{
    public Vector3 target;
    public float speed = 60f;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            Destroy(gameObject);
        }
    }
}
