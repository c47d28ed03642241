using UnityEngine;

/// <summary>
/// The festival's parking: how many lots exist and where cars enter them.
/// </summary>
public class ParkingManager : MonoBehaviour
{
    public static int amountofparkinglots;

    public Transform entrancePoint;
    public Transform entrancePoint2;//child of its ParkingLot
}
