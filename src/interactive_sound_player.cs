using UnityEngine;

/// <summary>
/// Plays the game's sound effects, on the main camera for the menus and the HUD and on the
/// "interactive_sound" object for the enemies; silent while sound is muted, at the saved
/// "sound_value" volume.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class interactive_sound_player : MonoBehaviour
{
    public AudioClip click_clip;
    public AudioClip click_2_clip;
    public AudioClip click_sound_clip;
    public AudioClip mission_accomplish_clip;
    public AudioClip heli_fire_clip;
    public AudioClip barrel_shot_clip;
    public AudioClip fire_clip;

    void play(AudioClip clip)
    {
        if (GameManager1.isSoundMute)
            return;
        AudioSource source = GetComponent<AudioSource>();
        source.volume = PlayerPrefs.GetFloat("sound_value", 0.5f);
        source.PlayOneShot(clip);
    }

    public void Click() { play(click_clip); }
    public void Click2() { play(click_2_clip); }
    public void play_click_sound() { play(click_sound_clip); }
    public void play_mission_accomplish_sound() { play(mission_accomplish_clip); }
    public void play_heli_fire_sound() { play(heli_fire_clip); }
    public void barrel_shot_sound() { play(barrel_shot_clip); }
    public void play_fire_sound() { play(fire_clip); }
}
