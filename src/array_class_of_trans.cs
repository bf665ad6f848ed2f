using UnityEngine;

/// <summary>
/// Holds an inspector-assigned class_of_trans array; it does nothing at runtime.
/// </summary>
public class array_class_of_trans : MonoBehaviour {
    public class_of_trans[] class_of_trans_array;
    void Start() {

    }

    void Update() {

    }
}
