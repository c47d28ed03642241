using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The awards the player has earned; each is given once.
/// </summary>
public class AwardManager : MonoBehaviour
{
    public static List<string> earnedAwards = new List<string>();

    public static void GiveAward(string award)
    {
        if (!earnedAwards.Contains(award))
        {
            earnedAwards.Add(award);
        }
    }
}
