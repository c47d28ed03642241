using UnityEngine;

/// <summary>
/// A portable toilet and how often it was used.
/// </summary>
public class PortableToilet : MonoBehaviour
{
    public int AmtUsed;
}
