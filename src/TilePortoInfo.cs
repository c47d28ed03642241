/*
 * Shows the assigned portable toilet's use count, refreshed every frame once SetPortoInfoShow
 * supplies one; until then the label is untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class TilePortoInfo : MonoBehaviour {

    public Text amtUsedText;

    public PortableToilet portoProps;

    public void SetPortoInfoShow(PortableToilet tProps)
    {
        portoProps = tProps;
    }

    void Update()
    {
        if (portoProps)
        {
            amtUsedText.text = "# Used: " + portoProps.AmtUsed.ToString();
        }
    }
}
