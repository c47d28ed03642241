/*
 * Sells five stages at StagePrice each. BuyAStage checks cash and the static stagesBought array,
 * then passes the chosen FestivalManager stage, price and name to SetStage. It also opens the
 * stage edit window, marks the stage bought, locks its button and tells the timeline coordinator.
 * UpdatePurchasedStages redraws every button and bought image from stagesBought through upMan,
 * which Start must have set.
 */
using UnityEngine;

using UnityEngine.UI;

public class UpgradesManager : MonoBehaviour
{
    public FestivalManager mFestManager;
    public PlayerManager mPlayManager;
    public TimelineCoordinator timeCoord;

    /// <summary>
    /// Static, so purchases are shared by every instance and outlive this object.
    /// </summary>
    public static bool[] stagesBought = new bool[5];

    public int StagePrice = 15000;

    public Button[] stageButtons;

    public GameObject[] boughtImages;

    public string[] stageNames;

    public static UpgradesManager upMan;

    void Start()
    {
        upMan = this;
    }

    public static void UpdatePurchasedStages()
    {
        for (int i = 0; i < stagesBought.Length; i++)
        {
            if (stagesBought[i])
            {
                stagesBought[i] = true;
                upMan.stageButtons[i].interactable = false;//disable the butt
                upMan.boughtImages[i].SetActive(true);
            }
            else
            {
                stagesBought[i] = false;
                upMan.stageButtons[i].interactable = true;
                upMan.boughtImages[i].SetActive(false);
            }
        }
    }

    int curType;
    public GameObject notEnoughMoney;//set inactive

    public bool[] stagesBoughtDebug = new bool[5];

    /// <summary>
    /// Indices 0 to 4 map to BigTop, Funhouse, Large, Large_alt and Funhouse_Alt; any other number
    /// indexes past stagesBought and throws.
    /// </summary>
    public void BuyAStage(int stageNumber)//0-4 stage numbering
    {

        curType = stageNumber;//0-4
        // Cash is compared here but not changed in this method; the price goes to SetStage.
        if (PlayerManager.mCurrentCash >= StagePrice && !stagesBought[stageNumber])
        {
            //write the name of the stage to the tile's stage script
            if (curType == 0)
            {
                mFestManager.SetStage(mFestManager.stage_BigTop, StagePrice, stageNames[stageNumber]);
            }
            if (curType == 1)
            {
                mFestManager.SetStage(mFestManager.stage_Funhouse, StagePrice, stageNames[stageNumber]);
            }
            if (curType == 2)
            {
                mFestManager.SetStage(mFestManager.stage_Large, StagePrice, stageNames[stageNumber]);
            }
            if (curType == 3)
            {
                mFestManager.SetStage(mFestManager.stage_Large_alt, StagePrice, stageNames[stageNumber]);
            }
            if (curType == 4)
            {
                mFestManager.SetStage(mFestManager.stage_Funhouse_Alt, StagePrice, stageNames[stageNumber]);
            }
           
            mFestManager.StageEditWindow();
            
            stagesBought[stageNumber] = true;
            stageButtons[stageNumber].interactable = false;//disable the butt
            boughtImages[stageNumber].SetActive(true);//activate that thing to let user know they already bought it

            timeCoord.UpdateStages();

        }
        else
        {
            // Reached both when cash is short and when the stage is already owned, so the same
            // popup shows in either case.
            notEnoughMoney.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update () {
	}
}
