/*
 * Flies an enemy helicopter along a chain of waypoints, then hands over to
 * EnemyHelicopterController. Start looks for a helicopter_points object within 0.1 units of the
 * helicopter and takes that object's child transforms as the path. Update moves toward the current
 * point and, on every fifth frame, checks whether it is within one unit; assign_pos then advances
 * the index. At the last point the helicopter stops moving and turns toward that point's rotation
 * until the yaw difference is under one degree, then it turns on attacks and disables this
 * component.
 */
using System.Collections;
using UnityEngine;

public class EnemyHelicopterMovement : MonoBehaviour
{
    public float speed = 5f;
    public float damping = 1f;
    GameObject player;
    public Transform[] pos_to_move;
    Transform target_transform;
    int i = 0;
    /// <summary>
    /// While true, Update does nothing. It starts true and stays true when no points object is
    /// near, so such a helicopter never moves.
    /// </summary>
    bool stop_for_seconds = true;
    /// <summary>
    /// Cleared at the last point, after which Update only rotates toward that point.
    /// </summary>
    bool can_move = true;
    /// <summary>
    /// Frame counter that limits the distance check to every fifth frame.
    /// </summary>
    int counter;

    void Start()
    {
        GameObject[] positions = GameObject.FindGameObjectsWithTag("helicopter_points");
        GameObject current = null;
        if (positions.Length > 0)
        {
            foreach (GameObject pos in positions)
            {
                // If several points objects lie within 0.1 units, the last one found is used.
                if (Vector3.Distance(transform.position, pos.transform.position) < 0.1f)
                {
                    current = pos;
                }
            }
        }
        if (current == null)
        {
            stop_for_seconds = true;
        }
        else
        {
            // GetComponentsInChildren includes the points object's own transform, which comes
            // first. Because assign_pos increments i before using it, the first target is the
            // entry after it.
            pos_to_move = current.GetComponentsInChildren<Transform>();
            assign_pos();
        }
        player = GameObject.FindGameObjectWithTag("Player");
    }

    public void stop_the_heli()
    {
        // Also drops a pending wait_and_assign, whose assign_pos would start the movement again.
        StopAllCoroutines();
        stop_for_seconds = true;
    }

    void Update()
    {
        if (!stop_for_seconds)
        {
            // While the target carries a speed_giver with is_end set, speed is reset to 5.
            if (target_transform.gameObject.GetComponent<speed_giver>() != null && target_transform.gameObject.GetComponent<speed_giver>().is_end)
            {
                speed = 5;
            }
            if (can_move)
            {
                float step = speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, target_transform.transform.position, step);
                Quaternion rot = Quaternion.LookRotation(target_transform.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * damping);
            }
            else
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, target_transform.rotation, Time.deltaTime * damping);
            }
            counter++;
            if (counter >= 5)
            {
                counter = 0;
                float distance_to_target = Vector3.Distance(transform.position, target_transform.position);

                if (distance_to_target <= 1)
                {
                    if (can_move)
                    {
                        // Arriving at a point pauses Update for one frame, then wait_and_assign
                        // picks the next point. In the final rotate-only phase, assign_pos is
                        // called directly on each check.
                        StartCoroutine(wait_and_assign());
                        stop_for_seconds = true;
                    }
                    else
                    {
                        assign_pos();
                    }

                }

            }
        }

    }

    IEnumerator wait_and_assign()
    {
        yield return null;
        assign_pos();
    }
    public void assign_pos()
    {
        i++;
        // Past the end the index is pulled back, so the target stays the last point; with 4
        // entries, i goes to 4 and back to 3.
        if (i >= pos_to_move.Length)
        {
            i--;
            can_move = false;
            counter = 0;
            // Only the y Euler angles are compared. Once they are within one degree, attacking
            // starts and disabling this component stops Update for good.
            if (Mathf.Abs(transform.rotation.eulerAngles.y - target_transform.rotation.eulerAngles.y) < 1f)
            {
                GetComponent<EnemyHelicopterController>().turn_attack_on();
                enabled = false;
            }
        }
        target_transform = pos_to_move[i];
        stop_for_seconds = false;
    }
}
