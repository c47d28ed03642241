using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and hides the alert popup of a broken stage; the static calls reach the scene's
/// RandomEvents.
/// </summary>
public class RandomEvents : MonoBehaviour
{
    public GameObject alertPopup;
    public Text alertText;

    static RandomEvents randEvents;

    void Start()
    {
        randEvents = this;
    }

    public static void ShowStageAlert(StageInformation stage)
    {
        randEvents.alertText.text = stage.stageName + " has broken down!";
        randEvents.alertPopup.SetActive(true);
    }

    public static void RemoveAlert()
    {
        randEvents.alertPopup.SetActive(false);
    }
}
