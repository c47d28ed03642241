using UnityEngine;

/// <summary>
/// An autograph tent: its price, takings and what it sells.
/// </summary>
public class AutographTent : MonoBehaviour
{
    public int autographPrice;
    public int MoneyMade;
    public string title;
    public string itemNameString;
}
