/*
 * Runs an enemy helicopter's combat: it fires bursts of bullets at the object tagged Player, takes
 * damage, shows smoke and then fire as health drops, and falls and explodes when killed. Start
 * leaves attacking off until turn_attack_on is called from outside. From then on, Update launches
 * one Shoot coroutine at a time, with can_attack as the gate that Shoot reopens after each shot,
 * and after 50 shots it keeps the gate shut for two seconds. A kill sends stop_the_heli to this
 * object's components, lets physics drop the body, bumps the static kill counters and schedules
 * Destroy_Me. Destroy_Me also runs on collisions, except with objects whose mesh or skinned mesh
 * renderer is switched off.
 */
using System.Collections;
using UnityEngine;

public class EnemyHelicopterController : MonoBehaviour
{
    /// <summary>
    /// Seconds Shoot waits before each shot, so with 0.05 a full clip of 50 takes at least 2.5
    /// seconds before the 2 second pause.
    /// </summary>
    public float fire_rate = 0.05f;
    public GameObject sparks;
    public GameObject bullet_prefab;
    public GameObject muzzle;
    public Transform bullet_fire_pos;
    public GameObject explosion_prefab;
    public GameObject airstrike_explosion;

    public GameObject fire_particle;
    public GameObject smoke_particle;

    private Transform target_transform;
    public int search_distance = 15;
    public int health = 100;

    /// <summary>
    /// Found by tag in Start and used by every shot in Heli_Attack.
    /// </summary>
    private interactive_sound_player sound_manager;

    /// <summary>
    /// Gate between Update and Shoot: true means the next Update starts a new Shoot. Start clears
    /// it, so the helicopter holds fire until turn_attack_on is called.
    /// </summary>
    bool can_attack = true;
    private int update_counter;
    /// <summary>
    /// Shots left before the two second pause; Shoot refills it to 50.
    /// </summary>
    int clip = 50;

    private void Start()
    {
        // Both tagged objects must exist when Start runs, otherwise the member access on the null
        // lookup result throws.
        target_transform = GameObject.FindGameObjectWithTag("Player").transform;
        sound_manager = GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>();
        turn_attack_off();
    }

    public void turn_attack_on()
    {
        can_attack = true;
    }

    public void turn_attack_off()
    {
        can_attack = false;
    }

    public void damage_is(float _damage)
    {
        // Once health is below zero the helicopter counts as dead, so later hits add no sparks,
        // damage or kill counts.
        if (health < 0)
        {
            return;
        }
        Instantiate(sparks, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), Quaternion.identity);
        StartCoroutine(Disable_Hit_Effect());
        // The float damage is truncated toward zero, so a hit of 0.9 removes nothing and 19.7
        // removes 19.
        health -= (int)_damage;
        // Health of exactly 0 does not kill; it takes a value below zero.
        if (health < 0)
        {
            gameObject.tag = "dead_soldier";
            // stop_the_heli is received by a component on this same object, such as
            // EnemyHelicopterMovement, so the falling body is no longer steered along its path.
            SendMessage("stop_the_heli");
            drop_sequence();
            GameManager.soldier_killed++;
            GameManager.heli_destroyed++;
            InGameGUI gui = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
            gui.update_soldier_killed();
            // The explosion is delayed two seconds so the body can fall first. A collision during
            // the fall triggers Destroy_Me sooner.
            Invoke("Destroy_Me", 2);
        }
        else if (health < 11)
        {
            // Bands are checked from the lowest: 0 to 10 shows fire and hides smoke, 11 to 20
            // shows smoke. Example: 100 minus 85 leaves 15, which shows smoke, and a further 10
            // leaves 5, which swaps to fire.
            fire_particle.SetActive(true);
            smoke_particle.SetActive(false);
        }
        else if (health < 21)
        {
            smoke_particle.SetActive(true);
        }
    }

    public IEnumerator Disable_Hit_Effect()
    {
        yield return new WaitForSeconds(0.5f);
    }

    void Destroy_Me()
    {
        // Unlike damage_is, this checks the sound and GUI lookups for null, so the explosion still
        // happens when either object is missing.
        Instantiate(explosion_prefab, transform.position, Quaternion.identity);

        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("barrel_shot_sound");
        }
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 4f, .1f, 1);
        gameObject.tag = "Untagged";
        if (GameObject.FindGameObjectWithTag("ingamegui") != null)
        {
            GameObject.FindGameObjectWithTag("ingamegui").SendMessage("update_soldier_killed");
        }
        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision collision)
    {

        // Anything else that is hit, including a collider with no renderer at all, blows the
        // helicopter up at once.
        if (collision.collider.gameObject.GetComponent<MeshRenderer>() && collision.collider.gameObject.GetComponent<MeshRenderer>().enabled == false)
        {
            Debug.Log("Ignoring mesh renderer of " + collision.collider.gameObject.name);
            return;
        }
        if (collision.collider.gameObject.GetComponent<SkinnedMeshRenderer>() && collision.collider.gameObject.GetComponent<SkinnedMeshRenderer>().enabled == false)
        {
            Debug.Log("Ignoring skinned of  " + collision.collider.gameObject.name);
            return;
        }
        Destroy_Me();

    }

    /// <summary>
    /// Hands the body to physics: clearing isKinematic and turning on gravity make it fall, and the
    /// rotate component is enabled for the way down.
    /// </summary>
    private void drop_sequence()
    {
        can_attack = false;

        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        gameObject.GetComponent<rotate>().enabled = true;
    }

    public void die_with_airstrike()
    {
        Instantiate(airstrike_explosion, transform.position, Quaternion.identity);
        // Two hits so the first crosses the smoke or fire thresholds and the second kills: 100 -
        // 190 = -90 already dies, and the second hit, after death, changes nothing.
        damage_is(190);
        damage_is(15000);
    }

    /// <summary>
    /// Same two-hit kill as die_with_airstrike, without spawning the airstrike explosion.
    /// </summary>
    public void die_with_barrel_explosion()
    {
        damage_is(190);
        damage_is(15000);
    }

    void Update()
    {
        if (can_attack)
        {
            // Clearing the flag before starting the coroutine keeps a single Shoot running. Shoot
            // sets the flag again after firing, so shots chain at one per fire_rate interval.
            can_attack = false;
            StartCoroutine("Shoot");
        }
    }

    IEnumerator Shoot()
    {
        yield return new WaitForSeconds(fire_rate);
        // A helicopter killed during the wait fires nothing more and leaves can_attack false,
        // which ends the chain.
        if (health < 0)
        {
            yield break;
        }
        muzzle.SetActive(true);
        Heli_Attack();
        can_attack = true;

        clip--;

        // Example: on the 50th shot clip reaches 0, so attacking stops, clip refills to 50 and
        // turn_attack_on reopens the gate two seconds later.
        if (clip == 0)
        {
            can_attack = false;
            clip = 50;
            Invoke("turn_attack_on", 2f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Entering a heli_trigger volume enables the ParticleSequence found under the Player.
        if (other.tag == "heli_trigger")
        {
            GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<ParticleSequence>().enabled = true;

        }
    }

    void Heli_Attack()
    {
        // The bullet spawns at bullet_fire_pos with no rotation. Its enemy_bullet_mover is given a
        // target near the player, scattered up to half a unit on x and up to two units on z.
        GameObject bullet = Instantiate(bullet_prefab, bullet_fire_pos.position, Quaternion.identity);
        enemy_bullet_mover bullet_script = bullet.GetComponent<enemy_bullet_mover>();
        sound_manager.play_heli_fire_sound();
        bullet_script.target = new Vector3(target_transform.position.x + Random.Range(-0.5f, 0.5f), target_transform.position.y + Random.Range(0.5f, 0.5f), target_transform.position.z + Random.Range(-2f, 2f));
    }
}
