using UnityEngine;

/// <summary>
/// Marks the in-game HUD object that holds the shop; InGameGUI keeps a reference to it.
/// </summary>
public class store : MonoBehaviour
{
}
