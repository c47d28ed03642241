/*
 * Lets the player set the price of one food vendor or one autograph tent. StartEdit or
 * StartEditAutograph loads the current price and chooses which target to edit. The step buttons
 * then move the price by one, keep it between 1 and 1000, and write it straight back to that
 * target.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodVendorPrices : MonoBehaviour {

	public Text itemCostText;
	public int itemCost;
	public VendorProperties vendorProp;
	public AutographTent autoProps;
	public bool isEditing;
	public FestivalManager festMan;
    public bool isFood;
    public Text itemNameTxt;
    public bool addedTutorialStep;

	public void StartEdit(VendorProperties vendP){
		itemCost = vendP.foodPrice;
		itemCostText.text = "$" + itemCost.ToString();
		vendorProp = vendP;
        isFood = true;

        isEditing = true;
    }

    public void StartEditAutograph(AutographTent autoP)
    {
        itemCost = autoP.autographPrice;
        itemCostText.text = "$" + itemCost.ToString();
        autoProps = autoP;
        isFood = false;

        isEditing = true;
    }

	/// <summary>
	/// Stepping up from 1000 gives 1001, which is clamped back to 1000, so the price never rises
	/// past 1000.
	/// </summary>
	public void IncreaseItemCost(){
        itemCost++;
        if (itemCost >= 1000)
        {
            itemCost = 1000;
        }
        else if (itemCost <= 0)
        {
            itemCost = 1;
        }
        UpdateItemCost();
	}

    /// <summary>
    /// Stepping down from 1 gives 0, which is raised back to 1, so a price never reaches zero.
    /// </summary>
    public void DecreaseItemCost()
    {
        itemCost--;
        if (itemCost >= 1000)
        {
            itemCost = 1000;
        }
        else if (itemCost <= 0)
        {
            itemCost = 1;
        }
        UpdateItemCost();
    }

    void UpdateItemCost()
    {
        itemCostText.text = "$" + itemCost.ToString();
        if (isFood)
        {
            vendorProp.foodPrice = itemCost;
        }
        else
        {
            autoProps.autographPrice = itemCost;
        }

        // During the in-game tutorial, only the first price change made through this component
        // advances the tutorial by one stage; the flag stops later changes from advancing it
        // again.
        if (FestivalManager.isInGameTutorial && !addedTutorialStep)
        {
            GameTutorial gameTut = GameObject.Find("Tutorial").GetComponent<GameTutorial>();
            gameTut.SelectNextStage();
            addedTutorialStep = true;
        }
    }
}
