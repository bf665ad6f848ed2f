/*
 * Runs one gun's clip. The shoot button's call to Triggered only clears a flag, and the next
 * Update turns that into a shoot animation and one spent bullet, or into a dry-trigger animation
 * plus the reload button when the clip is empty. reload_start only starts an animation and a
 * sound. reload_end, shell_spwan and play_fire_sound are public entry points that play sounds and
 * effects, and reload_end refills the clip and hides the reload button. Every change to the bullet
 * count is pushed to the clip panel by SendMessage.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class gun_controller : MonoBehaviour
{
    public int total_clip_size;
    private int remaining_bullets;

    public GameObject muzzel_obj;
    public GameObject smoke_obj;
    public Transform smoke_outter;
    public GameObject shell_obj;

    public GameObject reload_btn;

    public GameObject clip_size_panel;

    //audio clips
    public AudioClip fire_sound;
    public AudioClip shell_sound;
    public AudioClip reload_start_sound;
    public AudioClip reload_end_sound;
    public AudioClip bolt_sound;


    private AudioSource audiosource;
    private Animator animator_controller;

    /// <summary>
    /// False means a trigger press is waiting for Update to handle it; true means no press is
    /// pending.
    /// </summary>
    private bool can_shoot = true;

    void Start()
    {
        animator_controller = GetComponent<Animator>();
        if (GetComponent<AudioSource>())
        {
            audiosource = GetComponent<AudioSource>();
        }
        remaining_bullets = total_clip_size;

        // DontRequireReceiver lets the panel lack a set_bullet_active handler without an error
        // being logged.
        clip_size_panel.SendMessage("set_bullet_active", remaining_bullets, SendMessageOptions.DontRequireReceiver);
        reload_btn.SetActive(false);
    }

    void Update()
    {
        // For example, with 1 bullet left a press fires and leaves 0; the next press falls into
        // the else branch and only plays the dry trigger.
        if (remaining_bullets > 0) //check if gun clip is empty or not
        {
            if (can_shoot == false)
            {
                can_shoot = true;
                animator_controller.SetTrigger("shoot");
                remaining_bullets--;

                clip_size_panel.SendMessage("set_bullet_active", remaining_bullets, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            if (can_shoot == false)
            {
                can_shoot = true;
                animator_controller.SetTrigger("trigger");
            }
            // Shown every frame while the clip is empty, whether or not the trigger was pressed.
            reload_btn.SetActive(true);
        }
    }

    public void Triggered()
    {
        can_shoot = false;
    }

    public void reload_start()
    {
        animator_controller.SetTrigger("reload");
        if (audiosource != null)
        {
            audiosource.PlayOneShot(reload_start_sound);
        }
    }

    public void reload_end()
    {
        if (audiosource != null)
        {
            audiosource.PlayOneShot(reload_end_sound);
        }

        reload_btn.SetActive(false);
        remaining_bullets = total_clip_size;
        clip_size_panel.SendMessage("set_bullet_active", remaining_bullets, SendMessageOptions.DontRequireReceiver);

    }
    public void shell_spwan()
    {
        shell_obj.SetActive(true);
        animator_controller.SetTrigger("shell");

        if (audiosource != null)
        {
            audiosource.PlayOneShot(shell_sound);
        }
    }

    public void play_fire_sound()
    {
        if (audiosource != null)
        {
            audiosource.PlayOneShot(fire_sound);
        }

        muzzel_obj.SetActive(true);

        // Each call spawns a new smoke instance at smoke_outter's position.
        Instantiate(smoke_obj, smoke_outter.transform.position, Quaternion.identity);

        // Calls muzzel_off by name 0.2 seconds later; Invoke uses scaled time, so it waits while
        // the game is paused.
        Invoke("muzzel_off", 0.2f);
    }

    public void muzzel_off()
    {
        muzzel_obj.SetActive(false);
    }
}
