/*
 * Tracks the health of a destructible enemy vehicle. Each hit through damage_is lowers health,
 * updates the health bar and switches on smoke and then fire as health falls. When health drops
 * below zero, the kill counters in GameManager and the in-game GUI are updated. Destroy_Me then
 * swaps the vehicle for an explosion, a wreck object and loose tires. Start must have found the
 * sound object before the first fatal hit, because the death branch sends it a message.
 */
using UnityEngine;

public class EnemyVehicles : MonoBehaviour {
    public int health = 100;
    public GameObject destroyed_obj, health_bar;

    public GameObject[] tires;
    public GameObject explosion_prefab;

    public GameObject fire_particle, smoke_particle;

    interactive_sound_player sound_manager;



    void Awake() {
        // Detaching from any parent at wake means later moves of the former parent no longer carry
        // the vehicle along.
        transform.parent = null;
    }

    void Start() {
        // Requires an object tagged interactive_sound in the scene, since GetComponent is called
        // straight on the search result.
        sound_manager = GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>();
    }//Start


    /// <summary>
    /// Damage is halved and truncated: 25 damage removes 12 health. Death needs health below zero,
    /// so exactly 0 survives; a hit after death changes nothing. Fire replaces smoke below 11, and
    /// smoke shows below 21.
    /// </summary>
    public void damage_is(float _damage) {
        if (health < 0) {
            return;
        }
        _damage /= 2;
        health -= (int)_damage;
        health_bar.SendMessage("change_health", health);

        if (health < 0) {
            sound_manager.SendMessage("barrel_shot_sound");
            GameManager.soldier_killed++;
            GameManager.humvee_destroyed++;
            InGameGUI in_game_gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
            in_game_gui_script.update_soldier_killed();
            Destroy_Me();
        } else if (health < 11) {
            fire_particle.SetActive(true);
            smoke_particle.SetActive(false);
        } else if (health < 21) {
            smoke_particle.SetActive(true);

        }
    }//damage_is

    void Destroy_Me() {
        Instantiate(explosion_prefab, transform.position, Quaternion.identity);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 4f, 0.1f, 1f);
        // Each tire is unparented, made non-kinematic with gravity, and pushed along the (1,1,1)
        // diagonal. The push is an integer from 50 to 99 times 50, for example 70 gives 3500 per
        // axis. Each tire is removed five seconds later.
        foreach (GameObject tire in tires) {
            tire.transform.parent = null;
            tire.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            tire.GetComponent<Rigidbody>().isKinematic = false;
            tire.GetComponent<Rigidbody>().useGravity = true;
            float force = Random.Range(50, 100);
            tire.GetComponent<Rigidbody>().AddForce(new Vector3(force, force, force) * 50);
            Destroy(tire, 5);
        }

        // The wreck appears at the vehicle's position and rotation before the vehicle is
        // destroyed; the tires survive because they were unparented above.
        Instantiate(destroyed_obj, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }//Destroy_Me

    public void die_with_airstrike() {
        // From full health the first call removes 95, leaving 5 and turning fire on. The second
        // removes 7500 and runs the death path. If the first call already kills, the second
        // returns at the guard.
        damage_is(190);
        damage_is(15000);
    }//die_with_airstrike

    /// <summary>
    /// Uses the same two-step kill as die_with_airstrike.
    /// </summary>
    public void die_with_barrel_explosion() {
        damage_is(190);
        damage_is(15000);
    }//die_with_barrel_explosion

    void Update() {


    }
}//EnemyVehicles
