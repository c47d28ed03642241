using UnityEngine;

/// <summary>
/// A cash machine and how often it was used.
/// </summary>
public class ATM_machine : MonoBehaviour
{
    public int amtUsed;
}
