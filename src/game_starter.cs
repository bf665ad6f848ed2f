using UnityEngine;

/// <summary>
/// The level's start screen: the player's tap starts the level.
/// </summary>
public class game_starter : MonoBehaviour
{
    public bool once_called;

    public void start_game()
    {
        once_called = true;
        InGameGUI gui = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        gui.activeate_ingame_panel();
        gui.StartCoroutine(gui.permit_to_fire());
    }
}
