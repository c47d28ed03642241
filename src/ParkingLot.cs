using UnityEngine;

/// <summary>
/// A parking lot: its spots, the approach point of each, and which are taken. A placed lot
/// counts itself in ParkingManager.
/// </summary>
public class ParkingLot : MonoBehaviour
{
    public bool[] spotsTaken;
    public Transform[] spots;
    public Transform[] goToSpots;

    void Start()
    {
        ParkingManager.amountofparkinglots++;
    }

    public void SetSpotTaken(int spot)
    {
        spotsTaken[spot] = true;
    }
}
