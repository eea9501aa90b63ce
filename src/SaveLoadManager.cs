using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the game data as JSON in one file under Application.persistentDataPath.
/// </summary>
public class SaveLoadManager
{
    static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "gamedata.json"); }
    }

    public static void SaveData(GameData data)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonUtility.ToJson(data));
    }

    // With no file yet, the data is a new GameData: level 1 and car 0 unlocked.
    public static void LoadData()
    {
        if (File.Exists(FilePath))
            SingltonClass.Instance.data = JsonUtility.FromJson<GameData>(File.ReadAllText(FilePath));
        else
            SingltonClass.Instance.data = new GameData();
    }
}
