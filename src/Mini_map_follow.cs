/*
 * After each frame's movement, holds this object over the player at its own height, facing
 * straight down and turning with the player.
 */
using UnityEngine;

public class Mini_map_follow : MonoBehaviour {
    public Transform player;

    void LateUpdate()
    {
        Vector3 newPosition = player.position;
        newPosition.y = transform.position.y;
        transform.position = newPosition;

        transform.rotation = Quaternion.Euler(90f, player.eulerAngles.y, 0f);
    }
}
