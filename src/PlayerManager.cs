using UnityEngine;

/// <summary>
/// The player's money.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static int mCurrentCash;
}
