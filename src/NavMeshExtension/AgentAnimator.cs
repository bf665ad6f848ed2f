/*
 * Feeds a NavMeshAgent's motion into an Animator on this object or a child: the agent's actual
 * speed, and the heading of its desired velocity relative to this object's facing, in degrees.
 */
using UnityEngine;

namespace NavMeshExtension
{
    public class AgentAnimator : MonoBehaviour
    {

        UnityEngine.AI.NavMeshAgent nAgent;

        Animator animator;


        void Start()
        {
            animator = GetComponentInChildren<Animator>();
            nAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        }

        /// <summary>
        /// Because this callback is defined, the Animator does not apply root motion by itself.
        /// </summary>
        void OnAnimatorMove()
        {
            float speed = 0f;

            float direction = 0f;

            speed = nAgent.velocity.magnitude;

            Vector3 localDesiredVelocity = Quaternion.Inverse(transform.rotation) * nAgent.desiredVelocity;

            // Atan2(x, z) gives 0 straight ahead and positive angles to the right; for example, a
            // local desired velocity of (1, 0, 1) gives 45.
            direction = Mathf.Atan2(localDesiredVelocity.x, localDesiredVelocity.z) * 180.0f / 3.14159f;

            animator.SetFloat("Speed", speed);

            animator.SetFloat("Direction", direction, 0.15f, Time.deltaTime);
        }

    }
}
