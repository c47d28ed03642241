using UnityEngine;

/// <summary>
/// The talent booking window: a time button picks a slot of the shown stage, a talent button picks
/// the talent, and the select button books that talent into the slot.
/// </summary>
public class TimelineCoordinator : MonoBehaviour
{
    public StageInformation stageInfo;//the stage shown
    public GameObject[] timelineTabs;//one per stage that can be bought

    string curTalName;
    int curTalNumber;
    GameObject curHighlight;
    int curSlot;

    public void ChooseATalent(string talName, int talNumber, GameObject highlight)
    {
        curTalName = talName;
        curTalNumber = talNumber;
        if (curHighlight)
        {
            curHighlight.SetActive(false);
        }
        curHighlight = highlight;
        curHighlight.SetActive(true);
    }

    public void SelectTime(int slot)
    {
        curSlot = slot;
    }

    public void SetTalent()
    {
        stageInfo.eventTimeStrings[curSlot] = curTalName;
        stageInfo.eventBandNumber[curSlot] = curTalNumber;
    }

    /// <summary>
    /// Shows the timeline tab of each bought stage and hides the others.
    /// </summary>
    public void UpdateStages()
    {
        for (int i = 0; i < timelineTabs.Length; i++)
        {
            timelineTabs[i].SetActive(UpgradesManager.stagesBought[i]);
        }
    }
}
