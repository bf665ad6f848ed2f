/*
 * Shows one panel of games_panels at a time, moving on to the next each time the object starts or
 * is re-enabled.
 */
using UnityEngine;

public class more_games : MonoBehaviour {

    public GameObject[] games_panels;
    /// <summary>
    /// Static, so the rotation carries on across instances. On first activation OnEnable and then
    /// Start each advance it, showing panel 0 and then panel 1.
    /// </summary>
    static int counter = 0;

	// Use this for initialization
	void Start ()
    {
        if(counter >= games_panels.Length)
        {
            counter = 0;
        }
        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    void OnEnable()
    {
        if (counter >= games_panels.Length)
        {
            counter = 0;
        }
        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;
    }

    public void disbable_all_games_panels()
    {
        for(int i =0;  i < games_panels.Length; i++)
        {
            games_panels[i].SetActive(false);
        }
    }
}
