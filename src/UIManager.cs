/*
 * Toggles the settings panel on each SettingsMenu call, and opens or closes the misc popup through
 * MiscMenu and CloseMisc.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{

	public GameObject SettingsObject;

    bool settingsOpen;

	[Header("Misc")]
    public GameObject miscPopup;
    bool miscOpen;

    public void SettingsMenu()
    {
            // The flag starts false, so the first call opens the panel.
            settingsOpen = !settingsOpen;

        if (settingsOpen)
        {
            SettingsObject.SetActive(true);
        }
        else
        {
            SettingsObject.SetActive(false);
        }
    }

    public void MiscMenu()
    {
        miscOpen = true;
        miscPopup.SetActive(miscOpen);
    }

    public void CloseMisc()
    {
        miscOpen = false;
        miscPopup.SetActive(miscOpen);
    }
}
