using UnityEngine;

/// <summary>
/// The festival's state, on the scene object tagged "Manager": the stages that can be bought and
/// the windows they open.
/// </summary>
public class FestivalManager : MonoBehaviour
{
    public static bool isInGameTutorial;
    public static bool StartedFestival;
    public static int totalAttendeePopulation;

    public StageInformation stageInfo_Pendulum;
    public bool windowOpen;

    [Header("Music")]
    public AudioClip[] musicSounds;//indexed by band number

    [Header("Stages")]
    public GameObject stage_BigTop;
    public GameObject stage_Funhouse;
    public GameObject stage_Large;
    public GameObject stage_Large_alt;
    public GameObject stage_Funhouse_Alt;

    [Header("Windows")]
    public GameObject stageEditPopup;
    public GameObject parkingPopup;

    /// <summary>
    /// Pays the price, writes the name into the stage's script and shows the stage.
    /// </summary>
    public void SetStage(GameObject stage, int price, string stageName)
    {
        PlayerManager.mCurrentCash -= price;
        stage.GetComponent<StageInformation>().stageName = stageName;
        stage.SetActive(true);
    }

    public void StageEditWindow()
    {
        stageEditPopup.SetActive(true);
        windowOpen = true;
    }

    public void CloseParkingPopup()
    {
        parkingPopup.SetActive(false);
        windowOpen = false;
    }
}
