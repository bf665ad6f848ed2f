/*
 * Drives an enemy soldier through a run-then-shoot cycle. It walks to an attacking position taken
 * from dest_positions for its spawn id. It then loops through shooting and crouch animation
 * states, firing bullets at points jittered around the camera. waiting_end_state,
 * wait_for_anim_start and current_state_name form a small state machine. Update waits for the
 * named state to begin, and check_end_state reacts when it ends. The freeze and golden bullet
 * effects and the end of the game pause all of this.
 */
using UnityEngine;
using System.Collections;

public class enemy_attacking_1 : MonoBehaviour {
    public float speed = 5;
    public GameObject animtor_obj;
    public Animator anim_controller;

    private int mover_pos_number = -1;
    /// <summary>
    /// Index 0 is shooting, 1 is crouch and 2 is hit. These must match Animator state names on
    /// layer 0, because check_end_state branches on which one current_state_name holds.
    /// </summary>
    private string[] states = new string[]{
		"shooting_state",
		"crouch_state",
		"hit_state",
	};
    public GameObject bullet_prefab;
    public Transform bullet_fire_pos, muzzle;

    private Transform cam_transform;

    string current_state_name = string.Empty;
    /// <summary>
    /// This is -1 until my_spawn_id is called. Start uses it as an array index, so it must be set
    /// before Start runs.
    /// </summary>
    int my_spawn_id_is = -1;

    private int bullet_count;
    private position_distributor pos_distributor;
    private Transform target_transform;
    private bool waiting_end_state, wait_for_anim_start;
    private int counter;
    dest_positions attacking_pos_class;
    bool is_running;
    int shoot_counter;

    int temp_int;

    Transform player_transform;
    /// <summary>
    /// Redrawn as 5, 6 or 7 in each start_attack. It limits the frames per aim, the repeats of the
    /// shooting state and the aim spread in units.
    /// </summary>
    int max_shooting_allowed = 5;

    bool first_aim = true;

    bool golden_bullet_start;

    void Awake() {
        // Requires an object tagged dest_pos carrying dest_positions to exist when the soldier
        // wakes.
        attacking_pos_class = GameObject.FindGameObjectWithTag("dest_pos").GetComponent<dest_positions>();
    }//Awake

    void Start() {
        request_for_next_attacking_pos();
        player_transform = GameObject.FindGameObjectWithTag("Player").transform;
        cam_transform = Camera.main.transform;
    }//Start

    void Update() {
        if (golden_effect_controller.is_golden_bullet || store_item_controller.is_freez) {
            return;
        }

        if (game_data.is_game_end) {
            return;
        }

        if (golden_bullet_start) {
            golden_bullet_start = false;
            start_movement();
        }


        if (is_running) {
            // MoveTowards never overshoots, so the soldier ends exactly on the target. At speed 5
            // it covers 5 units per second.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target_transform.transform.position, step);
            transform.LookAt(target_transform.transform);


            counter++;
            // Every fifth frame the remaining distance is checked. Within 0.2 units the soldier
            // stops and start_attack begins shooting.
            if (counter >= 5) {
                counter = 0;
                float f_distance = Vector3.Distance(transform.position, target_transform.position);
                if (f_distance <= 0.2f) {
                    is_running = false;
                    start_attack();
                }
            }
        }


        if (waiting_end_state) {
            if (wait_for_anim_start) {
                // Runs each frame the awaited state is active. With a limit of 6, shooting_frames
                // climbs from 1 to 7. On the eighth frame a new aim is drawn and the counter
                // resets, and from the next frame check_end_state takes over.
                if (anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)) {
                    // shooting_frames counts frames spent in the state. Past max_shooting_allowed, a
                    // new aim point is chosen and waiting for the end begins.
                    if (shooting_frames <= max_shooting_allowed) {
                        shooting_frames++;
                    } else {
                        // Integer Random.Range gives offsets from -limit to limit-1; with a limit
                        // of 5, x and y each shift by -5 to 4 units from the camera.
                        aim_pos = new Vector3(cam_transform.position.x + Random.Range(-max_shooting_allowed, max_shooting_allowed), cam_transform.position.y + Random.Range(-max_shooting_allowed, max_shooting_allowed), cam_transform.position.z);
                        wait_for_anim_start = false;
                        shooting_frames = 0;
                    }
                    if (first_aim) {
                        aim_pos = new Vector3(cam_transform.position.x + Random.Range(-max_shooting_allowed, max_shooting_allowed), cam_transform.position.y + Random.Range(-max_shooting_allowed, max_shooting_allowed), cam_transform.position.z);
                        first_aim = false;
                    }

                    // wait is set by true_bool, so at most one bullet leaves per true_bool cycle,
                    // and only while the attack bool stays true.
                    if (wait) {
                        wait = false;
                        transform.LookAt(player_transform.position);
                        if (!golden_effect_controller.is_golden_bullet) {
                            // bullet shoot is here //
                            anim_controller.speed = 0.7f;
                            GameObject bullet = Instantiate(bullet_prefab, bullet_fire_pos.position, Quaternion.identity);
                            enemy_bullet_mover bullet_script = bullet.GetComponent<enemy_bullet_mover>();
                            StartCoroutine(flash_the_muzzle());
                            bullet_script.target = aim_pos;
                            if (GameObject.FindGameObjectWithTag("interactive_sound") != null) {
                                GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_fire_sound");
                            }

                            bullet_count++;
                            // Every fifth bullet (5, 10, 15 and so on) overrides the jittered
                            // point and targets the player's exact position.
                            if (bullet_count % 5 == 0) {
                                bullet_script.target = player_transform.position;
                            }
                        }
					}

                    // true_bool is scheduled on every frame the state is active, which re-arms
                    // wait shortly afterward.
                    Invoke("true_bool", 0.005f);
                }// animator name is true.
            } else {
                check_end_state();
            }
        }
    }//Update

    void true_bool() {
        if (!anim_controller.GetBool("attack")) {       //if we are hided, we can't drop bool.
            return;
        }

        wait = true;
    }

    Vector3 aim_pos;
    int pos_int_count, shooting_frames;
    bool wait;

    IEnumerator flash_the_muzzle() {
        muzzle.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        muzzle.gameObject.SetActive(false);
    }

    public void start_attack() {
        is_running = false;
        // Draws a new limit of 5, 6 or 7 for this round. Hide, attack and shoot are raised
        // together, and the state machine then waits for the shooting state to begin.
        max_shooting_allowed = Random.Range(5, 8);
        anim_controller.SetBool("hide", true);
        anim_controller.SetBool("attack", true);
        anim_controller.SetBool("shoot", true);
        waiting_end_state = true;
        wait_for_anim_start = true;
        current_state_name = states[0];
        transform.LookAt(player_transform.position);
        if (temp_int == 0) {
            temp_int = 1;
        } else if (temp_int == 1) {
            temp_int = 0;
        }
    }//start_Attak

    public void check_end_state() {
        // Acts once the animator has left the awaited state. With a limit of 5, the shooting state
        // is replayed after ends one to five. The sixth end lowers shoot and attack and waits on
        // crouch. When crouch ends, start_attack begins a new round. When hit ends, running
        // resumes toward the same target.
        if (!anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)) {
            waiting_end_state = false;
            if (current_state_name == states[0]) {
                shoot_counter++;
                if (shoot_counter <= max_shooting_allowed) {
                    waiting_end_state = true;
                    wait_for_anim_start = true;
                    current_state_name = states[0];
                } else {
                    shoot_counter = 0;
                    anim_controller.SetBool("shoot", false);
                    wait = false;
                    anim_controller.SetBool("attack", false);
                    waiting_end_state = true;
                    wait_for_anim_start = true;
                    current_state_name = states[1];
                }
            } else if (current_state_name == states[1]) {
                start_attack();
            } else if (current_state_name == states[2]) {
                is_running = true;
                anim_controller.SetBool("being_hit", false);

            }
        }
    }//check_end_state

    public void move_to_next_pos() {
        is_running = true;
        anim_controller.SetBool("running", true);
        anim_controller.SetFloat("rand_running", 0);
    }//move_to_next_pos

    public void request_for_next_attacking_pos() {
        // Takes entry 0 of trasn for this spawn id as the soldier's attacking position.
        Transform next_pos = attacking_pos_class.array_class_of_trans[my_spawn_id_is].trasn[0];
        next_pos_is(next_pos, 1);		// parameter is the next target.
    }

    public void next_pos_is(Transform target_transform_is, int next_pos_number) {
        target_transform = target_transform_is;
        move_to_next_pos();
    }

    public void play_hit_2() {
        // A hit while running stops movement and waits for the hit state to end, after which
        // running resumes. A hit while standing only raises being_hit for 0.2 seconds.
        if (is_running) {
            is_running = false;
            anim_controller.SetBool("being_hit", true);
            waiting_end_state = true;
            wait_for_anim_start = true;
            current_state_name = states[2];
        } else {
            anim_controller.SetBool("being_hit", true);
            Invoke("make_hit_false", 0.2f);
        }
    }//play_hit_2

    public void make_hit_false() {
        anim_controller.SetBool("being_hit", false);
    }

    /// <summary>
    /// Searches the controller's clips linearly by name. It returns null at once for a null
    /// animator, and logs an error and returns null when no clip matches.
    /// </summary>
    internal static AnimationClip GetAnimationClipFromAnimatorByName(Animator animator, string name) {
        if (animator == null) return null;
        for (int i = 0; i < animator.runtimeAnimatorController.animationClips.Length; i++) {
            if (animator.runtimeAnimatorController.animationClips[i].name == name) {
                return animator.runtimeAnimatorController.animationClips[i];
            }
        }
        Debug.LogError("Animation clip: " + name + " not found");
        return null;
    }//GetAnimationClipFromAnimatorByName

    public void stop_movement() {
        is_running = false;
    }

    public void start_movement() {
    }

    public void release_position() {
    }

    public void my_spawn_id(int id) {
        my_spawn_id_is = id;
    }

    public void make_shoot_true() {
    }

}//enemy_attacking_1
