// Stand-in for Unity's navigation (UnityEngine.AI.NavMeshAgent): no navigation mesh; each frame the
// agent moves in a straight line toward its destination at its speed.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        Vector3 destination;
        bool moving;

        public Vector3 velocity { get; private set; }
        public Vector3 desiredVelocity { get { return moving ? (destination - transform.position).normalized * speed : Vector3.zero; } }
        /// <summary>
        /// Always false here, unlike Unity, where it stays true while a new path is still being
        /// worked out after SetDestination.
        /// </summary>
        public bool pathPending { get { return false; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public float remainingDistance { get { return moving ? Vector3.Distance(transform.position, destination) : 0; } }

        public bool Warp(Vector3 position)
        {
            transform.position = position;
            Stop(true);
            return true;
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            moving = true;
            return true;
        }

        public void Stop(bool stop_updates)
        {
            moving = false;
            velocity = Vector3.zero;
        }

        void Update()
        {
            if (!moving || Time.deltaTime == 0) return;
            Vector3 before = transform.position;
            transform.position = Vector3.MoveTowards(before, destination, speed * Time.deltaTime);
            velocity = (transform.position - before) / Time.deltaTime;
        }
    }
}
