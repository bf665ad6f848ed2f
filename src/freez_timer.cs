using System.Collections;
using UnityEngine;

/// <summary>
/// The freeze power-up's timer, shown by store_item_controller.use_freez_kit: when its time is up
/// the freeze ends and the timer hides.
/// </summary>
public class freez_timer : MonoBehaviour
{
    public float freez_time = 10f;

    void OnEnable()
    {
        StartCoroutine(count_down());
    }

    IEnumerator count_down()
    {
        yield return new WaitForSeconds(freez_time);
        store_item_controller.is_freez = false;
        GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>().make_active();
        gameObject.SetActive(false);
    }
}
