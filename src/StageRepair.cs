/*
 * Passes RepairStage calls on to the linked StageInformation, which checks for a free maintenance
 * worker.
 */
using UnityEngine;

public class StageRepair : MonoBehaviour {

	public StageInformation stageInfo;

    public void RepairStage()
    {
        stageInfo.RepairStage();
    }
}
