using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen: shown by the menus, then told which scene to load.
/// </summary>
public class loading : MonoBehaviour
{
    public void start_loading(string scene_name)
    {
        SceneManager.LoadScene(scene_name);
    }

    /// <summary>
    /// Loads the scene that is loaded again, as a restart.
    /// </summary>
    public void start_loading_loaded()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
