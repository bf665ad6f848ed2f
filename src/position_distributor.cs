using UnityEngine;

/// <summary>
/// Shares out attack positions between soldiers; a soldier keeps a reference to it.
/// </summary>
public class position_distributor : MonoBehaviour
{
}
