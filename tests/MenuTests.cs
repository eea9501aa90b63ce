/*
 * Drives the vehicle selection, level selection and main menu scenes through the Play base's
 * commands. It checks what they show, which scene they switch to and what reaches the save file.
 * Save checks overwrite values in memory and then call LoadData, so only values written to the
 * fresh save folder come back.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartLoadsMainMenuAndAnswersEveryCommand()
    {
        // Six input lines, all bad except show, make Main answer every kind of command. Run with
        // no commands then just returns what was printed.
        Console.SetIn(new StringReader("show\nfly\nload Nowhere\npress GamePlay.Nothing\ntouch Title Nothing enter\nwait soon\n"));
        Program.Main();
        string said = Run();
        Assert.Contains("scene MainMenu\n  Title\n", said);
        Assert.Contains("GameData: {\"balance\":0", said);
        Assert.Contains("unknown command fly", said);
        Assert.Contains("no scene named Nowhere", said);
        Assert.Contains("no button GamePlay.Nothing on screen", said);
        Assert.Contains("no object Nothing on screen", said);
        Assert.Contains("could not wait soon", said);
    }

    [Fact]
    public void BrowsingShowsOneCarAtATimeAndLocksOnlyLockedOnes()
    {
        // Prev on the first car and Next on the third leave the car unchanged, so browsing does
        // not wrap. The locked Car2 shows the buy button and lock, and Car1 shows neither.
        Data.balance = 70;
        Run("load VehicleSelection", "press VehicleSelection.PrevsPlayer");
        Assert.Equal("70", On("Balance").GetComponent<Text>().text);
        Showing("Car1 Specs1", "Car2 BuyButton LockImage");
        Run("press VehicleSelection.NextPlayer");
        Showing("Car2 Specs2 BuyButton LockImage", "Car1 Specs1");
        Run("press VehicleSelection.NextPlayer", "press VehicleSelection.NextPlayer");
        Showing("Car3 Specs3", "Car2 Specs2");
        Run("press VehicleSelection.PrevsPlayer");
        Showing("Car2 Specs2", "Car3 Specs3");
    }

    [Fact]
    public void BuyingUnlocksALockedCarThatTheBalanceCovers()
    {
        // With 500, the third car stays locked and brings the no-cash dialog. Buying Car2 unlocks
        // it and takes the balance from 500 to 0, which the reload after setting 70 confirms.
        Data.balance = 500;
        Run("load VehicleSelection", "press VehicleSelection.BUyButtonClick");
        Showing("BuyDialouge");
        Run("press VehicleSelection.BUyButtonNOClick", "press VehicleSelection.BuyPlayer");
        Showing("NoCashDialouge", "BuyDialouge");
        Run("press VehicleSelection.NoCashOkButton", "press VehicleSelection.NextPlayer", "press VehicleSelection.NextPlayer", "press VehicleSelection.BuyPlayer");
        Showing("NoCashDialouge LockImage");
        Assert.False(Data.carData[2].unlocked);
        Run("press VehicleSelection.NoCashOkButton", "press VehicleSelection.PrevsPlayer", "press VehicleSelection.BUyButtonClick", "press VehicleSelection.BuyPlayer");
        Showing("Car2", "BuyDialouge NoCashDialouge BuyButton LockImage");
        Data.balance = 70;
        SaveLoadManager.LoadData();
        Assert.Equal(0, Data.balance);
        Assert.True(Data.carData[1].unlocked);
    }

    [Fact]
    public void SelectingSavesAnUnlockedCarAndBackGoesToTheMainMenu()
    {
        // Selecting the locked Car2 stays on this scene, while selecting Car1 moves to
        // LevelSelection and saves selectedCar as 1.
        Run("load VehicleSelection", "press VehicleSelection.NextPlayer", "press VehicleSelection.SelectPlayer");
        Assert.Equal("VehicleSelection", Engine.Scene);
        Run("press VehicleSelection.PrevsPlayer", "press VehicleSelection.SelectPlayer");
        Assert.Equal("LevelSelection", Engine.Scene);
        Data.selectedCar = 0;
        SaveLoadManager.LoadData();
        Assert.Equal(1, Data.selectedCar);
        Run("load VehicleSelection", "press VehicleSelection.Back");
        Assert.Equal("MainMenu", Engine.Scene);
    }

    [Fact]
    public void OnlyUnlockedLevelsCanBePlayed()
    {
        Data.levelsUnlocked = 2;
        Run("load LevelSelection");
        // With two levels unlocked, only the first two level buttons respond and PlayLevel 3 is
        // refused.
        Assert.Equal(new[] { true, true, false }, LevelSelection.instance.levels.Take(3).Select(b => b.interactable));
        Run("press LevelSelection.PlayLevel 3");
        Assert.Equal("LevelSelection", Engine.Scene);
        Run("press LevelSelection.PlayLevel 2");
        Assert.Equal("GamePlay", Engine.Scene);
        Assert.Equal(2, LevelSelection.instance.CurrentLevel);
        Run("load LevelSelection", "press LevelSelection.Back");
        Assert.Equal("VehicleSelection", Engine.Scene);
    }

    [Fact]
    public void TheGameIsSavedAndLoadedBackOrStartsNew()
    {
        // A new save folder gives balance 0, one unlocked level, car 0 selected and only the first
        // car unlocked.
        Assert.Equal((0, 1, 0), (Data.balance, Data.levelsUnlocked, Data.selectedCar));
        Assert.Equal(new[] { true, false, false }, Data.carData.Select(c => c.unlocked));
        Data.balance = 250;
        Data.levelsUnlocked = 4;
        Data.carData[2].unlocked = true;
        SaveLoadManager.SaveData(Data);
        Data.balance = 0;
        Data.carData[2].unlocked = false;
        SaveLoadManager.LoadData();
        Assert.Equal((250, 4), (Data.balance, Data.levelsUnlocked));
        Assert.True(Data.carData[2].unlocked);
    }

    [Fact]
    public void EveryInterstitialReachesTheAdStandIn()
    {
        Level(1);
        Run("press GamePlay.PauseButtonClick", "press GamePlay.mainmenu");
        Level(1);
        Run("press GamePlay.LevelComplete", "press GameOver.NextLevel", "press GamePlay.LevelComplete", "press GameOver.mainmenu");
        Run("load LevelSelection", "press LevelSelection.Back");
        // The count covers every press in this test, including the PlayLevel presses inside Level,
        // because Run returns all output printed so far.
        Assert.Equal(7, Regex.Matches(Run(), "ad: interstitial").Count);
    }
}
