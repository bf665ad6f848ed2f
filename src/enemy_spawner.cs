using UnityEngine;

/// <summary>
/// On the "env" object: brings in the level's soldiers one at a time as the patrols ask for them.
/// </summary>
public class enemy_spawner : MonoBehaviour
{
    public static int max_rockets = 5;

    public GameObject enemy_prefab;
    public Transform[] spawn_points;
    int spawned = 0;

    /// <summary>
    /// Spawns the next soldier and hands it its spawn id before its Start picks its attack
    /// position by that id; after the last soldier nothing happens.
    /// </summary>
    public void show_enemy()
    {
        if (spawned >= spawn_points.Length)
            return;
        GameObject enemy = Instantiate(enemy_prefab, spawn_points[spawned].position, spawn_points[spawned].rotation);
        enemy.GetComponent<enemy_attacking_1>().my_spawn_id(spawned);
        spawned++;
    }
}
