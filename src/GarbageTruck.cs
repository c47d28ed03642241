using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Drives a garbage truck along entry waypoints to a dumpster, empties it, follows exit waypoints,
/// and then jumps back to startTransform.
/// </summary>
public class GarbageTruck : MonoBehaviour {

	public NavMeshAgent agent;
    public Transform[] entryPositions;
    public Transform[] exitPositions;
	private int curPt;
    public ActionType actionTypes;
    public enum ActionType
    {
        entering,
        exiting
    };
    private DumpsterFill trashTarget;
    private Vector3 targetPos;
	private bool doingTrashTakeout;

	public Transform startTransform;
    private bool dumpingTrashPosition;


    /// <summary>
    /// A call made while a run is in progress only sets beingCalled and does not queue a second
    /// target.
    /// </summary>
    public void TakeOutTrash(DumpsterFill target, Vector3 targetPositionM)
    {
        if (!doingTrashTakeout)
        {
            //Move to first spot;
            curPt = 0;
            trashTarget = target;
            targetPos = targetPositionM;
            actionTypes = ActionType.entering;
            agent.isStopped = false;
            agent.SetDestination(entryPositions[0].position);
            doingTrashTakeout = true;
        }
        else
        {
            // Read at the end of the exit route.
            beingCalled = true;
		}
    }



    // Update is called once per frame
    void Update () {
		if (doingTrashTakeout) {
			// A waypoint counts as reached within 10 units, so the next destination is set early.
			if (agent.remainingDistance <= 10f) {
				if (actionTypes == ActionType.entering) {
					if (!dumpingTrashPosition) {
						curPt ++;
						// Waypoint index 6 is replaced at once by the dumpster position, so
						// entryPositions needs at least 7 entries.
						agent.SetDestination(entryPositions[curPt].position);
						if(curPt == 6){
							agent.SetDestination (targetPos);
							dumpingTrashPosition = true;
						}
					} else {
						//Dump Trash
						trashTarget.EmptyWaste ();
						// Set one before the exit route, so the next increment starts it at its beginning.
						curPt = -1;
						actionTypes = ActionType.exiting;
						dumpingTrashPosition = false;
					}
				} else {//Exiting
					if (curPt < exitPositions.Length - 1) {
						curPt++;
						agent.SetDestination (exitPositions [curPt].position);
					} else if (curPt == 7) { //Finished Exit

						agent.isStopped = true;
						if (beingCalled) {
							SetBeingCalled ();
						}
						// The truck is warped back to its depot directly, not driven there.
						agent.Warp(startTransform.position);
						transform.rotation = startTransform.rotation;
						doingTrashTakeout = false;

					}
				}
			}
		}
	}

	private bool beingCalled;
	void SetBeingCalled(){
		doingTrashTakeout = false;
	}
}
