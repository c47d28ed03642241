using UnityEngine;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Writes the save data to a JSON file in the persistent data folder.
/// </summary>
public class SaveManager : MonoBehaviour
{
    public static bool didTutorial;

    public static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    public static void SaveDataToDisk()
    {
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(new { didTutorial = didTutorial }));
    }
}
