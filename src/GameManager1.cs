using UnityEngine;

/// <summary>
/// Sound settings for the whole game and its background music. "Music" and "Sound" store "yes"
/// when muted; the music follows isMusicMute and the saved "music_value" volume.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class GameManager1 : MonoBehaviour
{
    public static bool make_weapon_selection = false;
    public static bool isMusicMute = false;
    public static bool isSoundMute = false;

    static GameManager1 instance;
    AudioSource music;

    void Awake()
    {
        // The first music object lasts across scene loads; the copies that later menu loads make
        // are removed.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        isMusicMute = PlayerPrefs.GetString("Music") == "yes";
        isSoundMute = PlayerPrefs.GetString("Sound") == "yes";
        music = GetComponent<AudioSource>();
        follow_settings();
        music.Play();
    }

    void Update()
    {
        follow_settings();
    }

    void follow_settings()
    {
        music.mute = isMusicMute;
        music.volume = PlayerPrefs.GetFloat("music_value", 0.5f);
    }
}
