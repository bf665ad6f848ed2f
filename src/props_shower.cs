/*
 * Hides every object in objs and resets their props_shower images to white, then shows the given
 * object and greys this one's image.
 */
using UnityEngine;
using UnityEngine.UI;

public class props_shower : MonoBehaviour {

	public GameObject[] objs;
	public GameObject my_obj;
	public Image parent;

    private void OnDisable()
    {
    }

    private void Start()
    {

        gameObject.SetActive(false);

    }

    public void disable_objs(GameObject _my_obj)
	{
        my_obj = _my_obj;
		foreach (GameObject obj in objs)
		{
			obj.SetActive(false);
			// Each objs entry needs a props_shower component with parent assigned.
			obj.GetComponent<props_shower>().parent.color = Color.white;
		}
		my_obj.SetActive(true);
		
		parent.color = Color.grey;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
