using UnityEngine;
using System.Collections.Generic;

namespace PopulationEngine
{
    /// <summary>
    /// The hired maintenance workers.
    /// </summary>
    public class NPCManager : MonoBehaviour
    {
        public static List<NPCMotor> currentMaintNPC = new List<NPCMotor>();

        /// <summary>
        /// Sends the first worker to the stage's repair position.
        /// </summary>
        public static void SendMaintainenanceWorker(StageInformation stage)
        {
            currentMaintNPC[0].agent.SetDestination(stage.repairMainManPosition.position);
        }
    }
}
