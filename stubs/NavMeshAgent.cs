// Stand-in for the Unity engine: a navigation agent that moves straight toward its destination (no
// path-finding), holding only what the game's scripts use. Like Unity's, an enabled agent keeps its
// own position and writes it to the transform each frame, so it is moved with Warp.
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
        Vector3 position;
        bool placed;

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

        public bool Warp(Vector3 newPosition)
        {
            transform.position = position = newPosition;
            placed = true;
            return true;
        }

        // Called by the frame loop each frame; an agent first takes the transform's position.
        internal void Move(float deltaTime)
        {
            if (!enabled)
                return;
            if (!placed)
                Warp(transform.position);
            if (!isStopped && hasDestination)
                position = Vector3.MoveTowards(position, destination, speed * deltaTime);
            transform.position = position;
        }
    }
}
