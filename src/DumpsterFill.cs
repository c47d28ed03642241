using UnityEngine;

/// <summary>
/// A dumpster that fills with waste until a garbage truck empties it.
/// </summary>
public class DumpsterFill : MonoBehaviour
{
    public float wasteAmount;

    public void EmptyWaste()
    {
        wasteAmount = 0;
    }
}
