using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Info panel for a selected vendor or autograph tent, refreshed every frame.
/// </summary>
public class TilePropInfo : MonoBehaviour
{

    public Text titleNameUI;
    public Text moneyMadeUI;

    public Text moneyMadeVendUI;
    public Text inventoryVendUI;

    public VendorProperties vendProps;//show stats or update UI
    public AutographTent autoProps;

    public FoodVendorPrices vendPriceEditScript;//call to calculate new food prices as food is consumed

    public FoodManager foodMan;//food manager for calculating item inventory

    public string itemName = "Item";
    // Update is called once per frame
    void Update()
    {
        // Setting a tent clears the vendor, which would otherwise take priority.
        if (vendProps)
        {
            moneyMadeVendUI.text = "Money Made: $" + vendProps.MoneyMade.ToString();
            // vendorNumber must be a valid index into the food manager's bought list.
            inventoryVendUI.text = "Inventory: " + foodMan.currentFoodsBought[vendProps.vendorNumber].ToString();
        }
        else if (autoProps)
        {
            moneyMadeUI.text = "Money Made: $" + autoProps.MoneyMade.ToString();
        }
    }

    public void SetProperties(VendorProperties vend)
    {
        vendProps = vend;//assign now, can lose if program messes up

        //assign things
        titleNameUI.text = vend.title;

        vendPriceEditScript.StartEdit(vendProps);
        vendPriceEditScript.itemNameTxt.text = vend.itemNameString;

        // Vendors show sales and inventory, while tents only use the plain money text.
        moneyMadeVendUI.gameObject.SetActive(true);
        moneyMadeUI.gameObject.SetActive(false);
        inventoryVendUI.gameObject.SetActive(true);
    }

    public void SetAutoProperties(AutographTent tent)
    {
        autoProps = tent;//assign now, can lose if program messes up
        vendProps = null;

        //assign things
        titleNameUI.text = autoProps.title;

        vendPriceEditScript.StartEditAutograph(autoProps);
        vendPriceEditScript.itemNameTxt.text = autoProps.itemNameString;

        moneyMadeVendUI.gameObject.SetActive(false);
        moneyMadeUI.gameObject.SetActive(true);
        inventoryVendUI.gameObject.SetActive(false);
    }
}
