using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays through the scenes of example/ with its commands, on a new save folder and
/// cleared PlayerPrefs, and reads what the player would see.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    protected Play()
    {
        Scenes.Register();
        Application.persistentDataPath = folder;
        SaveLoadManager.LoadData();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    protected static GameData Data
    {
        get { return SingltonClass.Instance.data; }
    }

    /// <summary>Runs the commands and returns all that was printed so far.</summary>
    protected string Run(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Run(command);
        return output.ToString();
    }

    protected void Level(int level)
    {
        Run("load LevelSelection", "press LevelSelection.PlayLevel " + level);
    }

    protected static GameObject On(string name)
    {
        return GameObject.Find(name);
    }

    protected static void At(string place, string name)
    {
        Assert.Equal(On(place).transform.position.ToString(), On(name).transform.position.ToString());
    }

    protected static void Showing(string shown, string hidden = "")
    {
        foreach (string name in shown.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            Assert.True(On(name) != null, name + " is not shown");
        foreach (string name in hidden.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            Assert.True(On(name) == null, name + " is shown");
    }
}
