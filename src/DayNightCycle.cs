using UnityEngine;

/// <summary>
/// The game clock: advances the hour as game time passes, wrapping after 23, and tells the stages
/// on each hour change.
/// </summary>
public class DayNightCycle : MonoBehaviour
{
    public static int currentHourActual;//0 to 23

    public float secondsPerHour = 10;//seconds of game time an hour lasts
    public StageInformation[] stages;

    float hourTimer;

    void Update()
    {
        hourTimer += Time.deltaTime;
        if (hourTimer >= secondsPerHour)
        {
            hourTimer -= secondsPerHour;
            currentHourActual = (currentHourActual + 1) % 24;
            foreach (StageInformation stage in stages)
            {
                stage.UpdateBandPlaying();
            }
        }
    }
}
