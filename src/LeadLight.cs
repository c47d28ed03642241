using UnityEngine;

/// <summary>
/// A stage light that turns toward its target each frame while following.
/// </summary>
public class LeadLight : MonoBehaviour
{
    public bool following;
    public Transform target;

    void Update()
    {
        if (following)
        {
            transform.LookAt(target.position);
        }
    }
}
