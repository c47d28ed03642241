using UnityEngine;

/// <summary>
/// The food stock of each vendor.
/// </summary>
public class FoodManager : MonoBehaviour
{
    public int[] currentFoodsBought;//one entry per vendor number
}
