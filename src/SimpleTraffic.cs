/*
 * Drives a vehicle around a waypoint loop and, once a festival has attendees and a parking lot
 * exists, steers it into that lot. Moving handles the waypoints and the lot's two entrance points.
 * Reaching the second entrance sets goParkNow, and from then on Update calls MoveNavMesh, where
 * the NavMeshAgent claims a spot, drives to its approach point and then to the spot, and freezes
 * the car. Lot references are fetched from ParkingManager while goToPark is set.
 */
using UnityEngine;
using UnityEngine.AI;

public class SimpleTraffic : MonoBehaviour
{
    // move speed
    public float speed = 50f;
    // index to the current target point
    public int startPt = 1;
    public bool goToPark;
    [SerializeField] bool parkingClose;
    [SerializeField] bool goParkNow;
    public Transform parkingLotEntrancePosition;
    public Transform parkingLotEntrancePosition2;
    public Transform[] pts;
    /// <summary>
    /// Index into pts of the waypoint being approached; it wraps to 1, not 0, because the wrap
    /// teleports the car onto pts[0].
    /// </summary>
    [SerializeField] int curPt;

    public ParkingManager parkManager;
    float parkEntranceDist;

    [SerializeField] Transform target;


    [Header("NavMesh")]
    public NavMeshAgent agent;
    public Transform[] parkingLotSpots;
    public Transform[] parkingLotGoToSpots;

    int spotIndex = 0;
    Transform goToSpot;
    bool foundSpot;
    bool isParked;
    Rigidbody rigid;
    ParkingLot parkLotScript;

    public bool parkingLocationInFront;

    void Awake()
    {
        curPt = startPt;
        rigid = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Blends only the yaw toward targetY by the fraction maxDelta along the shortest arc; e.g. 350
    /// toward 10 at 0.5 gives 0.
    /// </summary>
    Quaternion SlerpYAxis(Quaternion fromRotation, float targetY, float maxDelta)
    {
        var euler = fromRotation.eulerAngles;
        float newLerpValue = Mathf.LerpAngle(euler.y, targetY, maxDelta);
        return Quaternion.Euler(euler.x, newLerpValue, euler.z);
    }

    Vector3 targetPosition;
    public void SetGoToPark()
    {
        goToPark = true;
    }

    void Moving()
    {

        if (pts.Length > 0)
        {
            if (!parkingClose)
            {
                target = pts[curPt];
            }
            targetPosition = target.position;
            // The look point and the move point both take the car's own height, so motion stays
            // horizontal.
            transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));

            ///Move towards the target
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(target.position.x, transform.position.y, target.position.z), speed * Time.deltaTime);

            float calcDis = Vector3.Distance(transform.position, targetPosition);

            if (parkingClose)
            {
                if (parkingLotEntrancePosition)
                {
                    // The car heads for the entrance and then the second entrance, each reached
                    // within 2 units; arriving at the second sets goParkNow, so Update calls
                    // MoveNavMesh from then on.
                    if (calcDis < 2f && target == parkingLotEntrancePosition)
                    {
                        target = parkingLotEntrancePosition2;
                    }
                    else if (calcDis < 2f && target == parkingLotEntrancePosition2)
                    {
                        goParkNow = true;
                    }
                }
            }

            if (goToPark && parkingLotEntrancePosition)
            {
                parkEntranceDist = Vector3.Distance(transform.position, parkingLotEntrancePosition.position);
                Vector3 targetDir = transform.position - parkingLotEntrancePosition.position;

                // Vector3.Angle gives 0 to 180, so only the 90 threshold matters. targetDir points
                // from the entrance to the car, so an angle above 90 means the car faces the
                // entrance. At exactly 90 the flag keeps its old value.
                float angleTest = Vector3.Angle(transform.forward, targetDir);

                if (Mathf.Abs(angleTest) > 90 && Mathf.Abs(angleTest) < 270)
                {
                    parkingLocationInFront = true;
                }
                else if (Mathf.Abs(angleTest) < 90 || Mathf.Abs(angleTest) > 270)
                {
                    parkingLocationInFront = false;
                }
            }

            if (calcDis < 2)//Is it within my reach? 
            {
                if (goToPark)
                {
                    if (!parkingClose)
                    {
                        // The switch to the lot happens only on reaching a waypoint: within 100
                        // units the entrance becomes the target, otherwise the car loops on and
                        // checks again at the next point.
                        if (parkEntranceDist <= 100)
                        {
                            target = parkingLotEntrancePosition;
                            parkingClose = true;
                        }
                        else
                        {
                            curPt++;
                            if (curPt >= pts.Length)
                            {
                                // E.g. with four points, reaching pts[3] makes curPt 4, so the car
                                // jumps to pts[0], raised 0.1, and heads for pts[1].
                                transform.position = new Vector3(pts[0].position.x, transform.position.y, pts[0].position.z) + new Vector3(0, .1f, 0);
                                curPt = 1;
                            }
                        }



                    }

                }
                else if (!goToPark)
                {
                    curPt++;
                    if (curPt >= pts.Length)
                    {
                        transform.position = new Vector3(pts[0].position.x, transform.position.y, pts[0].position.z) + new Vector3(0, .1f, 0);
                        curPt = 1;
                    }
                }
            }
        }

    }


    void MoveNavMesh()
    {
        if (!agent.enabled)
        {
            agent.enabled = true;
        }

        if (!foundSpot)
        {
            // Keeps the last free spot found; if none are free, spotIndex stays 0 and spot 0 is
            // taken again.
            for (int i = 0; i < parkLotScript.spotsTaken.Length; i++)
            {
                if (!parkLotScript.spotsTaken[i])
                {
                    //go to this spot
                    spotIndex = i;
                }
            }
            // The spot is marked taken before the car drives there, so the search above skips it
            // for other cars using the lot.
            parkLotScript.SetSpotTaken(spotIndex);


            goToSpot = parkingLotGoToSpots[spotIndex];

            agent.SetDestination(goToSpot.position);

            target = parkingLotGoToSpots[spotIndex];

            foundSpot = true;
        }
        else
        {
            float calDis = Vector3.Distance(transform.position, agent.destination);
            // The agent drives two legs, approach point then spot; target records which leg is
            // active.
            if (calDis < 2f && target == parkingLotGoToSpots[spotIndex])
            {

                agent.autoBraking = true;
                // A 0.5 stopping distance lets the agent get inside the 2-unit check that ends the
                // second leg.
                agent.stoppingDistance = .5f;
                agent.SetDestination(parkingLotSpots[spotIndex].position);

                target = parkingLotSpots[spotIndex];
            }
            else if (calDis < 2f && target == parkingLotSpots[spotIndex])
            {
                agent.isStopped = true;
                isParked = true;

                // A kinematic body, stopped agent and disabled component leave the parked car
                // fixed, and Update no longer runs.
                rigid.isKinematic = true;

                agent.enabled = false;
                this.enabled = false;
            }
        }


    }

    void Update()
    {
        if (!goToPark)
        {
            // Parking mode starts once the festival is running with attendees and a lot exists;
            // this class only ever sets goToPark true.
            if (FestivalManager.StartedFestival && FestivalManager.totalAttendeePopulation > 0)
            {
                if (ParkingManager.amountofparkinglots >= 1)
                {
                    SetGoToPark();
                }
            }
        }


        if (!isParked)
        {
            if (!goParkNow)
            {
                Moving();
            }
            else
            {
                MoveNavMesh();
            }


            if (goToPark)
            {
                if (parkingLotEntrancePosition == null)
                {
                    // The ParkingLot is found as a parent of the second entrance. The first
                    // entrance is assigned last and serves as the already-fetched flag checked
                    // above.
                    if (ParkingManager.amountofparkinglots >= 1)
                    {
                        //Grab entrance then assign it to entrance2
                        parkingLotEntrancePosition2 = parkManager.entrancePoint2;
                        //get parkingLot script
                        parkLotScript = parkingLotEntrancePosition2.GetComponentInParent<ParkingLot>();

                        //get spots
                        parkingLotSpots = parkLotScript.spots;
                        //get goToSpots
                        parkingLotGoToSpots = parkLotScript.goToSpots;
                        //goes first
                        parkingLotEntrancePosition = parkManager.entrancePoint;
                    }

                }
            }
        }

    }
}
