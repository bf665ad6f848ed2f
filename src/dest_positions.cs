using UnityEngine;

/// <summary>
/// The attack positions of one soldier.
/// </summary>
[System.Serializable]
public class class_of_trans
{
    public Transform[] trasn;
}

/// <summary>
/// On the "dest_pos" object: the attack positions of each soldier, by spawn id.
/// </summary>
public class dest_positions : MonoBehaviour
{
    public class_of_trans[] array_class_of_trans;
}
