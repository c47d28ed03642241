using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Shows one tab panel at a time and highlights its button and label.
/// </summary>
public class TabMenu : MonoBehaviour
{
    /// <summary>
    /// All three arrays are indexed by this value and must be the same length.
    /// </summary>
    public int curSelected;//if overrided, we will start from a different point

    public Image[] btnImages;

    public GameObject[] tabItems;
    public bool overrideSelected;//override selected the first tab
    public Sprite selSprite;
    public Sprite regSprite;

    public Text[] tabTexts;
    public Color tabOnCol;
    public Color tabOffCol;

    void OnEnable()
    {
        // Without override every opening starts on the first tab; with it another script sets
        // curSelected first.
        if (!overrideSelected)
        {
            curSelected = 0;//reset the starting window
        }
        else
        {
            //wait and let the other script handle it
        }
        UpdateTabItem();
    }

    void UpdateTabItem()
    {
        foreach (GameObject tabObj in tabItems)//deactivate all tabs
        {
            tabObj.SetActive(false);
        }
        tabItems[curSelected].SetActive(true);//activate the one sellected

        foreach (Image btns in btnImages)//unhighlight all the buttons
        {
            btns.sprite = regSprite;
        }
        foreach (Text txts in tabTexts)
        {
            txts.color = tabOffCol;
        }
        tabTexts[curSelected].color = tabOnCol;//set on color to new btn
        btnImages[curSelected].sprite = selSprite;//highlight the sprite
    }

    public void UpdateTabSelected(int tab)//CHANGE TO TAB MENU
    {
        curSelected = tab;
        UpdateTabItem();
    }
}
