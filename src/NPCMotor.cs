using UnityEngine;
using UnityEngine.AI;

namespace PopulationEngine
{
    /// <summary>
    /// Moves a visitor or worker; alerted visitors walk to a stage's event area.
    /// </summary>
    public class NPCMotor : MonoBehaviour
    {
        public NavMeshAgent agent;
        public bool atEvent;

        public void AlertNPCToStage(Transform area)
        {
            atEvent = true;
            agent.SetDestination(area.position);
        }
    }
}
