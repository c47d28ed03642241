// Stand-in for the Unity engine: a navigation agent that moves straight toward its destination (no
// path-finding), holding only what the game's scripts use.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public bool autoBraking = true;
        public float stoppingDistance;
        public Vector3 destination { get; private set; }
        bool hasDestination;

        public float remainingDistance
        {
            get { return Vector3.Distance(transform.position, destination); }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        // Called by the frame loop each frame.
        internal void Move(float deltaTime)
        {
            if (enabled && !isStopped && hasDestination)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
        }
    }
}
