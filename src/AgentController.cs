using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UnityEngine.AI.NavMeshAgent))]
public class AgentController : MonoBehaviour {
    
    // The script will instantiate a copy of this object as pointer
    public GameObject pointer;

    // Reference to the path finding pointer.
    private static GameObject pointerObj; 

    // The navmesh agent attached to this object 
    private UnityEngine.AI.NavMeshAgent agent;

    // The points of the path traveresed by the agent.
    private Vector3[] path; 

	// Use this for initialization
	void Start () {

        // Creating a copy of the pointer object.
        if (!pointerObj)
            pointerObj = Instantiate(pointer, transform.position, Quaternion.identity);

        // Getting the NavMeshAgent component of this object.
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {

        // A single left click both moves the shared pointer and plans a new path.
        if (Input.GetMouseButtonDown(0))
        {
            // Generating a ray from the camera to point X on the screen.
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // If the ray hits any object which is rendered in game
            if (Physics.Raycast(ray, out hit))
            {
                // Set the path finding pointer to this point
                pointerObj.transform.position = hit.point;

                // The path is read as pairs: the start of each leg, then where the agent should
                // walk to.
                path = NavMeshExtension.PortalManager.GetPath(transform.position, pointerObj.transform.position);

                // Stop any other running coroutine.
                StopAllCoroutines();

                // Start a coroutine to guide the agent.
                StartCoroutine(GoToDestination());
            }

        }
	}

    // Coroutine to move a navmesh agent along a path
    IEnumerator GoToDestination()
    {
        // Pairs are consumed two at a time: warp to the first point, then walk to the second.
        int i = 0;

        // Iterating over the path
        while (i < path.Length)
        {
            // Teleporting the agent to the first corner of the link.
            agent.Warp(path[i]);
            // An odd-length path makes the next index go out of range and ends the coroutine with
            // an error.
            i++;

            // Setting the destination of the agent to the 2nd corner of the link.
            agent.SetDestination(path[i]); 

            // In certain condition, the agent's path remains pending for a few frames
            // start looping till it gets a valid path.
            while (agent.pathPending)
            {
                // Setting the yield statement, and coming back to it at the next frame.
                yield return null;
            }

            // Infinity means the distance is not known yet, so the loop below keeps waiting.
            float remain = agent.remainingDistance;

            // Checking if the agent has reached the corner of link or a path is complete.
            while (remain == Mathf.Infinity || (remain - agent.stoppingDistance > Mathf.Epsilon) || agent.pathStatus != UnityEngine.AI.NavMeshPathStatus.PathComplete)
            {
                remain = agent.remainingDistance;
                yield return null;
            }
            // Skips to the next pair after the walking target.
            i++;
        }
        agent.Stop(true);
    }

}
