/*
 * Drives the train level through the Play base's commands and checks both what the player would
 * see and the state the scene scripts leave behind. Most tests open a level through
 * LevelSelection, then press buttons, touch triggers and wait game time. Results come from objects
 * on screen, from the GamePlay, HudCamera and SmoothFollowCSharp instances, and from the shared
 * save data, Engine.Scene and Time.timeScale.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : Play
{
    [Fact]
    public void AnEngineFollowsItsWaypointsAtItsSpeedUntilTimeStops()
    {
        Level(1);
        Transform train = On("Train").transform;
        // At speed 6, one second should move the train 6 units. The check measures the straight
        // distance from the start, so it holds only while the path runs straight for those units.
        train.GetComponent<waypoints>().speed = 6;
        Vector3 start = train.position;
        Run("wait 1");
        Assert.Equal(6, (train.position - start).magnitude, 2);
        Time.timeScale = 0;
        Run("wait 1");
        Assert.Equal(6, (train.position - start).magnitude, 2);
        Time.timeScale = 1;
        // The time scale goes back to 1 first, or the next wait would move nothing. At speed 1000,
        // two seconds carry the train to the end of its route, where it must rest on Waypoint5
        // rather than run past it.
        train.GetComponent<waypoints>().speed = 1000;
        Run("wait 2");
        At("Waypoint5", "Train");
    }

    [Fact]
    public void ALevelStartsWithTheSelectedCarAndTheLevelsSetUp()
    {
        // With car 2 and three levels unlocked, level 3 must give the train Texture3 and Texture4,
        // show only the Level3 set-up, and set 60 seconds and the Passenger3 pair.
        Data.selectedCar = 2;
        Data.levelsUnlocked = 3;
        Level(3);
        Assert.Equal(new[] { "Texture3", "Texture4" }, GamePlay.Instance.trainmaterial.Select(m => m.mainTexture.name));
        Showing("Level3", "Level1 Level2");
        Assert.Equal(60, GamePlay.Instance.Leveltime);
        Assert.Equal(new[] { "Passenger3_1", "Passenger3_2" }, GamePlay.Instance.Passenger.Select(p => p.name));
        At("StopPosition3", "Stop");
        At("DroppingPoint3", "TrainRoot");
    }

    [Fact]
    public void TheClockCountsDownUnlessPausedAndEndsInTimeUp()
    {
        Level(1);
        // Ten and a half seconds in, the clock reads 29. Five seconds spent paused must not change
        // it, and thirty more seconds run it out into GameOver with the time-up dialog.
        Run("wait 10.5");
        Assert.Equal("29", On("TimeText").GetComponent<Text>().text);
        Run("press GamePlay.PauseButtonClick", "wait 5", "press GamePlay.Resume");
        Assert.Equal("29", On("TimeText").GetComponent<Text>().text);
        Run("wait 30");
        Assert.Equal("GameOver", Engine.Scene);
        Showing("TimeupDialouge");
    }

    [Fact]
    public void ThePauseMenuStopsTimeResumesRestartsAndLeaves()
    {
        Level(1);
        GamePlay first = GamePlay.Instance;
        Run("press GamePlay.PauseButtonClick");
        Assert.Equal(0, Time.timeScale);
        Showing("PauseDialouge");
        Run("press GamePlay.Resume");
        Assert.Equal(1, Time.timeScale);
        Showing("", "PauseDialouge");
        Run("press GamePlay.PauseButtonClick", "press GamePlay.Restart");
        // Restart builds a new GamePlay instance, and the time scale must be back at 1 even though
        // the pause menu had set it to 0.
        Assert.NotSame(first, GamePlay.Instance);
        Assert.Equal(1, Time.timeScale);
        Run("press GamePlay.PauseButtonClick", "press GamePlay.mainmenu");
        Assert.Equal("MainMenu", Engine.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheThrottleBrakeSteeringAndHornDriveTheTrain()
    {
        Level(1);
        waypoints[] engines = HudCamera.instance.Engines.Select(e => e.GetComponent<waypoints>()).ToArray();
        Vector3 start = On("Train").transform.position;
        // The throttle at 3 and two seconds of driving give every engine the same speed, between
        // 1.1 and 1.3, which shows as 5 mph.
        Run("slide Throttle 3", "press HudCamera.OnThrottleUp", "wait 2");
        Assert.InRange(engines[0].speed, 1.1f, 1.3f);
        Assert.All(engines, e => Assert.Equal(engines[0].speed, e.speed));
        Assert.Equal("5 mph", On("SpeedText").GetComponent<Text>().text);
        Assert.NotEqual(start.ToString(), On("Train").transform.position.ToString());
        // Holding the brake swaps in the pressed sprite. On release a second later, the speed is
        // near zero, the throttle slider is at 0 and the sprite override is cleared.
        Run("press HudCamera.HandBreakPressed");
        Assert.Equal("PressedBrake", On("Brake").GetComponent<Button>().image.overrideSprite.name);
        Run("wait 1", "press HudCamera.HandBreakReleased");
        Assert.InRange(engines[0].speed, -0.1f, 0.1f);
        Assert.Equal(0, On("Throttle").GetComponent<Slider>().value);
        Assert.Null(On("Brake").GetComponent<Button>().image.overrideSprite);
        Run("press HudCamera.RightBtnPressed", "wait 1");
        Assert.InRange(engines[0].directionX, 0.09f, 0.12f);
        Run("press HudCamera.RightBtnReleased", "press HudCamera.LeftBtnPressed", "wait 1");
        Assert.InRange(engines[0].directionX, -0.12f, -0.09f);
        Run("press HudCamera.LeftBtnReleased");
        Assert.Equal(0, engines[0].directionX);
        Run("press HudCamera.Horn");
        Assert.True(On("Horn").GetComponent<AudioSource>().isPlaying);
        // hornPressed is still false 3.9 seconds after the horn and is true again by 4.1 seconds.
        Run("wait 3.9");
        Assert.False(HudCamera.instance.hornPressed);
        Run("wait 0.2");
        Assert.True(HudCamera.instance.hornPressed);
    }

    [Fact]
    public void TheHudMenuAndCameraPresetsWork()
    {
        Level(1);
        Run("press HudCamera.Pause");
        Assert.Equal(0, Time.timeScale);
        Showing("PauseMenu");
        Run("press HudCamera.Resume");
        Showing("", "PauseMenu");
        Transform camera = On("MainCamera").transform, pivot = On("CameraPivot").transform;
        // Each camera press moves to the next preset, so the five presses visit presets 1 to 4 and
        // end on 0. The pivot's yaw must match the preset's rotation. The camera must sit distance
        // behind the pivot and height above it; for example, distance 10 and height 3 put it 10
        // units back along the pivot's forward axis and 3 up.
        foreach (int preset in new[] { 1, 2, 3, 4, 0 })
        {
            Run("press HudCamera.camera");
            float distance = HudCamera.instance.distance[preset], height = HudCamera.instance.height[preset];
            Assert.Equal(HudCamera.instance.rotation[preset], pivot.eulerAngles.y, 2);
            Assert.Equal((pivot.position - pivot.forward * distance + Vector3.up * height).ToString(), camera.position.ToString());
        }
        GamePlay first = GamePlay.Instance;
        Run("press HudCamera.Restart");
        Assert.NotSame(first, GamePlay.Instance);
        Run("press HudCamera.Home");
        Assert.Equal("MainMenu", Engine.Scene);
    }

    [Fact]
    public void StationsOpenTheDoorsAndTheLastCompletesTheLevel()
    {
        Level(1);
        // After these touches the door button and PickPoint show, and the follow camera sits at
        // height 6 and distance 20.
        Run("touch Train PickPoint exit", "touch Train DropPoint stay");
        Showing("TrainDoor PickPoint");
        Assert.Equal((6f, 20f), (SmoothFollowCSharp.instance.height, SmoothFollowCSharp.instance.distance));
        // Opening the doors sets every passenger walking, and the close button appears between 2.9
        // and 3 seconds later.
        Run("press TrainTrigger.Trainddooropen", "wait 2.9");
        Showing("", "TrainDoor TrainDoorclosebutton");
        Assert.All(GamePlay.Instance.Passenger, p => Assert.True(p.GetComponent<Animator>().GetBool("walk")));
        Run("wait 0.1");
        Showing("TrainDoorclosebutton");
        Run("press TrainTrigger.doorclosebuttonpress");
        Showing("Controls Help", "TrainDoorclosebutton");
        Run("touch Train PickPoint exit");
        Showing("", "PickPoint");
        Assert.Equal(14, SmoothFollowCSharp.instance.distance);
        // At the drop point the passengers show, with Passenger1_2 on PassengerPosition2, and the
        // level completes 3 seconds after the doors open.
        Run("press TrainTrigger.Trainddooropen", "touch Train DropPoint stay", "wait 2.9");
        Showing("Passenger1_1 Passenger1_2");
        At("PassengerPosition2", "Passenger1_2");
        Run("wait 0.1");
        Showing("LevelcompleteDialouge");
    }

    [Fact]
    public void EachFailureShowsItsOwnDialog()
    {
        // Each failure starts level 1 afresh. A touch failure keeps the GamePlay scene at first,
        // while the missed-passenger call goes straight to GameOver. One second on, exactly one
        // active object ending in Dialouge must be up, and it must be the one paired with that
        // failure.
        foreach (var (action, dialog) in new[] { ("touch Train StopSign hit", "waitforopenDialouge"), ("touch Train EndWait hit", "waitatendDialouge"), ("touch Train WrongPath hit", "wrongwayDialouge"), ("press GamePlay.missedpassengerfun", "missedpassengerDialouge") })
        {
            Level(1);
            Run(action);
            Assert.Equal(action.StartsWith("touch") ? "GamePlay" : "GameOver", Engine.Scene);
            Run("wait 1");
            Assert.Equal(dialog, Assert.Single(Engine.Objects, o => o.activeSelf && o.name.EndsWith("Dialouge")).name);
        }
    }

    [Fact]
    public void TheHelpPagesShowOnceInTurn()
    {
        Level(1);
        // The help pages come one at a time on the first door close. Pressing the Help2 and Help3
        // buttons in a row reaches Help4, and a later door close shows no help.
        Run("press TrainTrigger.doorclosebuttonpress");
        Showing("Help Help1", "Help2");
        Run("press helpscreens.help1ok");
        Showing("Help2", "Help1");
        Run("press helpscreens.help2ok", "press helpscreens.help3ok");
        Showing("Help4", "Help3");
        Run("press helpscreens.help4ok");
        Showing("", "Help");
        Run("press TrainTrigger.doorclosebuttonpress");
        Showing("", "Help");
    }

    [Fact]
    public void GameOverPaysUnlocksAndMovesOn()
    {
        Data.levelsUnlocked = 2;
        Level(2);
        // Completing level 2 pays 100 and unlocks level 3. Zeroing the balance and reloading
        // proves both were saved.
        Run("press GamePlay.LevelComplete");
        Showing("LevelcompleteDialouge NextButton");
        Assert.Equal("100", On("EarningText").GetComponent<Text>().text);
        Assert.False(GameOver.leveldone);
        Data.balance = 0;
        SaveLoadManager.LoadData();
        Assert.Equal((100, 3), (Data.balance, Data.levelsUnlocked));
        // Replaying level 1 pays 100 more, for 200, but leaves three levels unlocked. NextLevel
        // then opens level 2, and Restart stays on it.
        Level(1);
        Run("press GamePlay.LevelComplete");
        Assert.Equal((200, 3), (Data.balance, Data.levelsUnlocked));
        Run("press GameOver.NextLevel");
        Assert.Equal(("GamePlay", 2), (Engine.Scene, LevelSelection.instance.CurrentLevel));
        Run("press GamePlay.LevelComplete", "press GameOver.Restart");
        Assert.Equal(("GamePlay", 2), (Engine.Scene, LevelSelection.instance.CurrentLevel));
        Data.levelsUnlocked = 8;
        Level(8);
        Run("press GamePlay.LevelComplete");
        Showing("", "NextButton");
        Run("press GameOver.mainmenu");
        Assert.Equal("MainMenu", Engine.Scene);
    }

    [Fact]
    public void OnlyPassObjectsAreHiddenByTheTrain()
    {
        Level(1);
        // Pass objects hide on either an enter or a hit touch, while the DropPoint that is entered
        // stays shown.
        Run("touch Train Pass1 enter", "touch Train Pass2 hit", "touch Train DropPoint enter");
        Showing("DropPoint", "Pass1 Pass2");
    }
}
