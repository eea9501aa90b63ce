using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The six scenes in build order, each built from plain GameObjects with the scripts of src/ and
/// their public fields wired as the Inspector would. Art is blank placeholders.
/// </summary>
public static class Scenes
{
    static readonly string[] animals = { "RHINOCEROS", "LION", "FOX", "HIPPOPOTAMUS", "ZEBRA", "GOAT", "ELEPHANT", "BEAR", "STANDARD_WOLF" };

    public static void Register()
    {
        Engine.AddScene("MainMenu", () => Make("Title"));
        Engine.AddScene("VehicleSelection", VehicleSelectionScene);
        Engine.AddScene("LevelSelection", LevelSelectionScene);
        Engine.AddScene("GamePlay", GamePlayScene);
        Engine.AddScene("GameOver", GameOverScene);
        Engine.AddScene("AnimalTrain", AnimalTrainScene);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, 0, z);
        made.SetActive(active);
        return made;
    }

    static GameObject Hidden(string name)
    {
        return Make(name, active: false);
    }

    static T With<T>(string name) where T : Component, new()
    {
        return Make(name).AddComponent<T>();
    }

    static GameObject[] Many(string name, int count, bool active = false, GameObject parent = null)
    {
        return Enumerable.Range(1, count).Select(i => Make(name + i, parent, active, x: 10 * i)).ToArray();
    }

    static Transform[] Points(string name, int count, float z)
    {
        return Enumerable.Range(1, count).Select(i => Make(name + i, x: 10 * i, z: z).transform).ToArray();
    }

    static void VehicleSelectionScene()
    {
        var cars = Make("VehicleSelection").AddComponent<VehicleSelection>();
        cars.Players = Many("Car", 3);
        cars.PlayerSpecs = Many("Specs", 3);
        cars.PlayerSpecs[0].SetActive(true);
        cars.Prices = new[] { 0, 500, 1500 };
        cars.BuyDialouge = Hidden("BuyDialouge");
        cars.NoCashDialouge = Hidden("NoCashDialouge");
        cars.BuyButton = Make("BuyButton");
        cars.LockImage = Make("LockImage");
        cars.balncetxt = With<Text>("Balance");
    }

    static void LevelSelectionScene()
    {
        var choice = Make("LevelSelection").AddComponent<LevelSelection>();
        choice.levels = Many("Level", 10, true).Select(o => o.AddComponent<Button>()).ToArray();
        foreach (Button level in choice.levels)
            level.interactable = false;
        choice.Loading = Hidden("Loading");
    }

    /// <summary>The train of three engines on one track, the HUD and the following camera.</summary>
    static HudCamera Drive()
    {
        GameObject root = Make("TrainRoot");
        Transform[] track = Enumerable.Range(1, 5).Select(i => Make("Waypoint" + i, z: 100 * i).transform).ToArray();
        var hud = Make("HudCamera").AddComponent<HudCamera>();
        hud.Engines = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            hud.Engines[i] = Make(i == 0 ? "Train" : "Coach" + i, root, z: -12 * i);
            waypoints follow = i == 0 ? hud.Engines[i].AddComponent<waypoints>() : hud.Engines[i].AddComponent<waypoints2>();
            follow.points = track;
        }
        GameObject train = hud.Engines[0];
        train.AddComponent<AudioSource>();
        train.AddComponent<BoxCollider>();
        train.GetComponent<waypoints>().redSignal = Make("RedSignal", train);
        train.GetComponent<waypoints>().greenSignal = Make("GreenSignal", train, false);
        Make("Headlights", train, false);
        hud.target = Make("CameraPivot", train);
        hud.throttle = With<Slider>("Throttle");
        hud.horn = Make("Horn");
        hud.horn.AddComponent<AudioSource>();
        hud.pauseMenu = Hidden("PauseMenu");
        hud.loading = Hidden("Loading");
        hud.speedText = With<Text>("SpeedText");
        hud.time = With<Text>("TimeText");
        hud.brake = With<Button>("Brake");
        hud.pressedBrake = new Sprite { name = "PressedBrake" };
        hud.mainCamera = Make("MainCamera");
        hud.mainCamera.AddComponent<SmoothFollowCSharp>().target = hud.target.transform;
        hud.distance = new float[] { 10, 14, 18, 8, 12 };
        hud.height = new float[] { 4, 6, 8, 3, 5 };
        hud.rotation = new float[] { 0, 90, 180, 270, 45 };
        return hud;
    }

    static void GamePlayScene()
    {
        HudCamera hud = Drive();
        hud.Engines[0].AddComponent<TrainTrigger>();
        hud.Engines[0].AddComponent<CarTriggerEnter>();
        var play = Make("GamePlay").AddComponent<GamePlay>();
        play.Train = hud.Engines[0];
        play.controls = Hidden("Controls");
        play.PauseDialouge = Hidden("PauseDialouge");
        play.LevelcompleteDialouge = Hidden("LevelcompleteDialouge");
        play.LevelfailedDialouge = Hidden("LevelfailedDialouge");
        play.level = Enumerable.Range(1, 10).Select(n => new Levels { Levelsdata = Hidden("Level" + n), Time = 30 + 10 * n, Passengers = Many("Passenger" + n + "_", 2) }).ToArray();
        foreach (Levels level in play.level)
            foreach (GameObject passenger in level.Passengers)
                passenger.AddComponent<Animator>();
        play.passengerPos = Points("PassengerPosition", 2, 190);
        play.stop = Make("Stop").transform;
        play.stopPositions = Points("StopPosition", 10, 200);
        play.trainDroppingPoints = Points("DroppingPoint", 10, -50);
        play.TimeText = hud.time;
        play.TrainDoor = Hidden("TrainDoor");
        play.TrainDoorclosebutton = Hidden("TrainDoorclosebutton");
        play.help = Hidden("Help");
        var pages = play.help.AddComponent<helpscreens>();
        GameObject[] help = Many("Help", 4, false, play.help);
        help[0].SetActive(true);
        (pages.Help1, pages.Help2, pages.Help3, pages.Help4) = (help[0], help[1], help[2], help[3]);
        play.trainmaterial = new[] { new Material { name = "TrainBody" }, new Material { name = "TrainRoof" } };
        play.traintexture = Enumerable.Range(1, 6).Select(i => new Texture { name = "Texture" + i }).ToArray();
        foreach (var (name, tag) in new[] { ("DropPoint", "droppoint"), ("PickPoint", "pickpoint"), ("StopSign", "stopSign"), ("EndWait", "endwait"), ("WrongPath", "wrongpath"), ("Pass1", "pass"), ("Pass2", "pass") })
            Make(name, tag: tag).AddComponent<BoxCollider>();
    }

    static void GameOverScene()
    {
        var over = Make("GameOver").AddComponent<GameOver>();
        over.LevelcompleteDialouge = Hidden("LevelcompleteDialouge");
        over.TimeupDialouge = Hidden("TimeupDialouge");
        over.missedpassengerDialouge = Hidden("missedpassengerDialouge");
        over.waitforopenDialouge = Hidden("waitforopenDialouge");
        over.wrongwayDialouge = Hidden("wrongwayDialouge");
        over.waitatendDialouge = Hidden("waitatendDialouge");
        over.earning = 100;
        over.EarningText = With<Text>("EarningText");
        over.nextButton = Make("NextButton");
        over.Loading = Hidden("Loading");
    }

    static void AnimalTrainScene()
    {
        HudCamera hud = Drive();
        GameObject train = hud.Engines[0];
        GameObject[] cages = Many("Cage", 3, true, train);
        var loader = Make("Animals").AddComponent<AnimalController>();
        loader.Animals = animals.Select((name, i) => Make(name, loader.gameObject, x: 5 * i, z: -30)).ToArray();
        foreach (GameObject animal in loader.Animals)
        {
            var walk = animal.AddComponent<AnimalAnimationController>();
            walk.enabled = false;
            walk.trainCages = cages;
            animal.AddComponent<Rigidbody>().isKinematic = true;
            animal.AddComponent<BoxCollider>().enabled = false;
        }
        loader.cameraTarget = loader.Animals.Select(a => Make("CameraTarget" + a.name, a, false, "AnimalCollider", a.transform.position.x, -30)).ToArray();
        loader.controls = Many("Control", 5);
        loader.targets = Many("Target", 9);
        loader.Arrows = Many("Arrow", 9);
        loader.endTarget = Many("EndTarget", 9);
        loader.cageDoors = Many("CageDoor", 3, true).Concat(Many("CarDoor", 3, true)).ToArray();
        foreach (GameObject door in loader.cageDoors)
            door.AddComponent<Animation>();
        loader.cameraControl = Make("AnimalCamera", z: -40);
        loader.cameraControl.AddComponent<Camera>();
        loader.cameraControl.AddComponent<FollowTarget>();
        loader.engine = train;
        loader.JoyStick = Make("JoyStick");
        loader.TrainCollider = Make("TrainCollider", train);
        Make("BoardPoint").AddComponent<BoxCollider>();
        Make("endPoint").AddComponent<BoxCollider>();
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.stop = Make("Stop").transform;
        manager.stopPositions = Points("StopPosition", 1, 200);
        manager.Train = train;
        manager.trainDroppingPoints = Points("DroppingPoint", 1, -50);
        manager.wayArrows = Many("WayArrow", 2);
        manager.Controls = loader.controls;
        manager.helps = Many("HelpPanel", 3, true);
        manager.barriers = Many("Barrier", 2);
    }
}
