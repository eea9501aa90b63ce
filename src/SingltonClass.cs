using UnityEngine;

/// <summary>
/// The one holder of the game data. It loads the saved data on first use, and every scene reads
/// and writes the same data through it.
/// </summary>
public class SingltonClass
{
    static SingltonClass instance;
    public GameData data;

    public static SingltonClass Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SingltonClass();
                SaveLoadManager.LoadData();
            }
            return instance;
        }
    }
}
