/*
 * Moves a boat around a loop of waypoints taken from the children of the object tagged
 * boat_wandering_pos, in the same way as bird_movement_1. The boat turns gradually toward each
 * target and moves forward at the waypoint's speed_giver speed. It checks for arrival every fifth
 * frame and then applies that waypoint's fail-level and alert flags. Unlike the helicopter
 * version, it stays still on level 1. It also sends show_enemy only when a speed boost meets an
 * interjection point.
 */
using UnityEngine;

public class bird_movement_Boat : MonoBehaviour {
    Transform[] way_points;
    int current_pt = -1, frame_counter;
    GameObject player;
    Vector3 current_target, final_target;
    float damping = 0.9f;
    bool is_moving, is_effect_called;
    float chasing_speed = 10;
    bool slow_speed, can_alert_local, can_fail_level_local, increase_speed_bool;

    void Start() {
        get_trans_container();
        next_pt();
    }//Start

    void Update() {
        if (golden_effect_controller.is_golden_bullet) {
            return;
        }

        if (tutorial.is_tut_running) {
            return;
        }

        if (GameManager.level_no == 1) {
            return;
        }

        if (is_moving) {
            Quaternion rot = Quaternion.LookRotation(current_target - transform.position);
            // The turn rate is deltaTime times 0.9, so each frame covers only part of the angle,
            // and Translate follows the current facing.
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * damping);
            transform.Translate(Vector3.forward * chasing_speed * Time.deltaTime);

            frame_counter++;
            // Arrival is tested only every fifth frame, within 3.3 units of the target.
            if (frame_counter >= 5) {
                frame_counter = 0;
                float _distance = Vector3.Distance(transform.position, current_target);
                if (_distance <= 3.3f) {
                    is_moving = false;
                    if (can_fail_level_local) {
                        GameObject[] enemy_list = GameObject.FindGameObjectsWithTag("enemy_soldier");
                        // game_lost_called is sent only when an ingamegui-tagged object is
                        // present.
                        if (enemy_list.Length >= 0 && GameObject.FindGameObjectWithTag("ingamegui") != null) {
                            GameObject.FindGameObjectWithTag("ingamegui").SendMessage("game_lost_called");
                        }
                    }

                    // An alert waypoint wakes every enemy soldier through start_action.
                    if (can_alert_local) {
                        GameObject[] enemy_list = GameObject.FindGameObjectsWithTag("enemy_soldier");
                        foreach (GameObject enemy in enemy_list) {
                            enemy.SendMessage("start_action");
                        }
                    }
                    next_pt();//start again
                }
            } else if (transform.position == current_target) {
                is_moving = false;
                next_pt();//start again
            }
        }
    }//update

    int pt_counter;
    public void next_pt() {
        // Wrapping to 1 skips entry 0, which GetComponentsInChildren fills with the container
        // itself; three child points give the cycle 1, 2, 3, 1.
        pt_counter++;
        if (pt_counter >= way_points.Length) {
            pt_counter = 1;
        }
        current_pt = pt_counter;

        current_target = way_points[current_pt].position;
        is_moving = true;
        // If no env object exists, only the target changes; the speed and flags stay as they were.
        if (GameObject.FindGameObjectWithTag("env") != null) {
            slow_speed = way_points[current_pt].GetComponent<speed_giver>().interjection_point;
            if (!slow_speed && !increase_speed_bool) {
                chasing_speed = way_points[current_pt].GetComponent<speed_giver>().speed;
            } else if (slow_speed && increase_speed_bool) {
                GameObject.FindGameObjectWithTag("env").SendMessage("show_enemy");
                slow_speed = false;
                increase_speed_bool = false;
                chasing_speed = way_points[current_pt].GetComponent<speed_giver>().speed;
            }

            // Interjection points reached without a boost set their own speed.
            if (slow_speed) {
                chasing_speed = way_points[current_pt].GetComponent<speed_giver>().speed;
            }

            can_alert_local = way_points[current_pt].GetComponent<speed_giver>().can_alert;
            can_fail_level_local = way_points[current_pt].GetComponent<speed_giver>().can_fail_level;
        } else {
            Debug.Log("Bird_Movement_1 ::: Not able to get env");
        }

    }//next_pt

    public void increase_speed() {
        // The boost stays in effect until next_pt reaches an interjection point.
        increase_speed_bool = true;
        chasing_speed = 10f;
    }

    public void get_trans_container() {

        // If the container is missing, way_points stays unset for the next_pt call in Start.
        if (GameObject.FindGameObjectWithTag("boat_wandering_pos") != null) {
            way_points = GameObject.FindGameObjectWithTag("boat_wandering_pos").GetComponentsInChildren<Transform>();
        } else {
            Debug.Log("heli_wandering_pos Container Could not found");
        }

    }//get_trans_container
}//bird_movement_Boat
