using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Routes the player at launch: a saved player name means a finished character.
/// </summary>
public class StartScene : MonoBehaviour {//This script will go on a empty GameObject placed on a main menu scene. 
                                              //This script is instrumental in returning the player to a main menu scene.
    void Start()
    {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("PlayerName")))//Did the player complete their character?
        {
            SceneManager.LoadScene("Town");//If yes load the next scene 
        }
        else
        {
            SceneManager.LoadScene("Menu");//If no load a main menu scene
        }
    }
}
