/*
 * Shows the assigned ATM's use count, refreshed every frame once SetATMInfoShow supplies a
 * machine; until then the label is left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class TileATMInfo : MonoBehaviour {

    public Text amtUsedText;

    public ATM_machine atmProps;

    public void SetATMInfoShow(ATM_machine aProps)
    {
        atmProps = aProps;
    }

    void Update()
    {
        if (atmProps)
        {
            amtUsedText.text = "# Used: " + atmProps.amtUsed.ToString();
        }
    }
}
