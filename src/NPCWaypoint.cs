using UnityEngine;
using UnityEngine.AI;

namespace PopulationEngine
{
    /// <summary>
    /// Sends a visitor wandering between its waypoints.
    /// </summary>
    public class NPCWaypoint : MonoBehaviour
    {
        public NavMeshAgent agent;
        public Transform[] waypoints;

        public void ResetRandom()
        {
            agent.SetDestination(waypoints[Random.Range(0, waypoints.Length)].position);
        }
    }
}
