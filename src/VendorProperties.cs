using UnityEngine;

/// <summary>
/// A food vendor: its price, takings and what it sells.
/// </summary>
public class VendorProperties : MonoBehaviour
{
    public int foodPrice;
    public int MoneyMade;
    public int vendorNumber;//index into FoodManager.currentFoodsBought
    public string title;
    public string itemNameString;
}
