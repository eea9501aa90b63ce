/*
 * Plays the animal train level through the commands of the Play base, which gives each test a
 * fresh save folder and cleared preferences. Each test unlocks levels, picks one through
 * LevelSelection and then loads the AnimalTrain scene. The level picked first decides what that
 * scene sets up, such as how many animals must board. Results are read from objects on screen and
 * from fields the scene scripts set.
 */
using UnityEngine;
using Xunit;

public class AnimalTests : Play
{
    /// <summary>
    /// Boarding order for the first test. Index i belongs in cage i / 3 + 1, so i = 4 gives Cage2
    /// and each cage takes three animals.
    /// </summary>
    static readonly string[] animals = { "RHINOCEROS", "LION", "FOX", "HIPPOPOTAMUS", "ZEBRA", "GOAT", "ELEPHANT", "BEAR", "STANDARD_WOLF" };

    void AnimalLevel(int level)
    {
        // Unlocking ten levels lets LevelSelection accept PlayLevel for any level these tests
        // pick, because it refuses a locked level.
        Data.levelsUnlocked = 10;
        Level(level);
        Run("load AnimalTrain");
    }

    [Fact]
    public void LoadingBoardsTheLevelsAnimalsIntoTheirCagesThenDeparts()
    {
        AnimalLevel(10);
        for (int i = 0; i < 9; i++)
        {
            Showing("JoyStick TrainCollider Arrow" + (i + 1) + " Target" + (i + 1), "Control1 Arrow" + (i + 2));
            Assert.True(On(animals[i]).GetComponent<AnimalAnimationController>().enabled);
            Run("touch " + animals[i] + " BoardPoint enter");
            Assert.Equal("Cage" + (i / 3 + 1), On(animals[i]).transform.parent.name);
        }
        Showing("Control1 Control5 Headlights RedSignal", "JoyStick TrainCollider GreenSignal");
        Assert.Equal("CageDoorClose", On("CageDoor3").GetComponent<Animation>().clip);
        Assert.Equal("DoorClose", On("CarDoor1").GetComponent<Animation>().clip);
        Assert.Equal(14, SmoothFollowCSharp.instance.distance);
        Run("wait 2");
        Showing("GreenSignal", "RedSignal");
        Transform camera = On("AnimalCamera").transform, target = GameObject.FindGameObjectWithTag("AnimalCollider").transform;
        Vector3 toward = target.position - camera.position;
        // The camera must aim at the AnimalCollider. Stepping from the camera along its forward
        // axis by the distance to the target must land on the target, to two decimal places.
        Assert.Equal(0, (camera.position + camera.forward * toward.magnitude - target.position).magnitude, 2);
    }

    [Fact]
    public void UnloadingSendsOutTheLastAnimalAboardUntilNoneIsLeft()
    {
        AnimalLevel(2);
        Run("touch RHINOCEROS BoardPoint enter", "touch LION BoardPoint enter");
        Showing("Control1", "JoyStick Arrow3");
        Run("press AnimalController.ControlsActivation");
        Showing("JoyStick", "Control1");
        Run("press AnimalController.UnLoadAnimals");
        // UnLoadAnimals takes out the last animal aboard first. LION moves under Animals with its
        // collider on again, while RHINOCEROS stays in Cage1 until LION touches its endPoint.
        Assert.Equal(("Animals", "Cage1"), (On("LION").transform.parent.name, On("RHINOCEROS").transform.parent.name));
        Assert.True(On("LION").GetComponent<BoxCollider>().enabled);
        Assert.Equal(("CageDoor", "DoorOpen"), (On("CageDoor1").GetComponent<Animation>().clip, On("CarDoor3").GetComponent<Animation>().clip));
        Showing("EndTarget1", "EndTarget2");
        Run("touch LION endPoint enter", "press AnimalController.UnLoadAnimals");
        Assert.Equal("Animals", On("RHINOCEROS").transform.parent.name);
        Showing("EndTarget2");
        Run("touch RHINOCEROS endPoint enter", "press AnimalController.UnLoadAnimals");
        Showing("LevelcompleteDialouge");
    }

    [Fact]
    public void TheAnimalLevelIsSetUpAndCompletes()
    {
        AnimalLevel(1);
        At("StopPosition1", "Stop");
        At("DroppingPoint1", "TrainRoot");
        Showing("Barrier1 WayArrow1 HelpPanel1 HelpPanel2 HelpPanel3", "Barrier2 WayArrow2");
        // Waits of 4.9 and then 0.1 seconds bracket the five-second mark: HelpPanel1 is still up
        // before it, and all three panels are gone after it.
        Run("wait 4.9");
        Showing("HelpPanel1");
        Run("wait 0.1");
        Showing("", "HelpPanel1 HelpPanel2 HelpPanel3");
        Run("press GameManager.LevelComplete");
        Showing("LevelcompleteDialouge");
    }
}
