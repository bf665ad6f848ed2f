/*
 * Keeps one entry of items visible: Start and every re-enable switch back to the first, and
 * button_item_clicked shows the entry at the passed index after hiding the rest.
 */
using UnityEngine;

public class StoreItemPlusMinus : MonoBehaviour
{
    public GameObject[] items;
    int current;

    void Start()
    {
        foreach (GameObject t in items)
        {
            t.SetActive(false);
        }
        items[0].SetActive(true);
    }

    void OnEnable()
    {
        foreach (GameObject t in items)
        {
            t.SetActive(false);
        }
        items[0].SetActive(true);
    }


    public void button_item_clicked(int no)
    {
        foreach (GameObject t in items)
        {
            t.SetActive(false);
        }
        items[no].SetActive(true);
    }

}
