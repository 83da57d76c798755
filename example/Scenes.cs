// The game's scenes, built in code as Unity's Inspector would have wired them (engine scenes are not
// written as files). Art is blank placeholders: objects with a name. Dialogs start inactive.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Any name besides the three menus builds the same level, so "Level 1" to "Level 9" get
    /// identical objects.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "MainMenu") MainMenu();
        else if (scene == "LevelSelection") LevelSelection();
        else if (scene == "Loading") Make("Loading").AddComponent<LoadingScene>();
        else Level();
    }

    /// <summary>
    /// Objects made inactive here get no Awake, Start or Update, because the engine runs scripts
    /// only on active objects. Their scripts first run once something activates them.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        var obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    static GameObject Make(string name, Vector3 position, bool active = true)
    {
        var obj = Make(name, active);
        obj.transform.position = position;
        return obj;
    }

    /// <summary>NAME1 to NAMEcount.</summary>
    static GameObject[] Numbered(string name, int count, bool active) =>
        Enumerable.Range(1, count).Select(i => Make(name + i, active)).ToArray();

    /// <summary>
    /// Assets get nothing but a name. Each call makes new instances, so two calls with the same
    /// names give distinct objects.
    /// </summary>
    static T[] Art<T>(params string[] names) where T : Object, new() =>
        names.Select(name => new T { name = name }).ToArray();

    /// <summary>
    /// This makes Wing1 and Wing2, each with a Renderer, as fresh objects on every call: once in
    /// the menu and once for the player in a level.
    /// </summary>
    static Renderer[] Wings() => Numbered("Wing", 2, true).Select(w => w.AddComponent<Renderer>()).ToArray();

    static void MainMenu()
    {
        var controller = Make("MenuController");
        var menu = controller.AddComponent<MenuController_Script>();
        controller.AddComponent<AudioSource>();
        menu.settingDialog = Make("SettingDialog", false);
        menu.menuDialog = Make("MenuDialog");
        menu.exitDialog = Make("ExitDialog", false);
        // The group sits on the settings dialog, and both sound toggles join it two lines below.
        var sound = menu.settingDialog.AddComponent<ToggleGroup>();
        menu.soundOnCB = Make("SoundOn").AddComponent<Toggle>();
        menu.soundOffCB = Make("SoundOff").AddComponent<Toggle>();
        menu.soundOnCB.group = menu.soundOffCB.group = sound;
        // Fish1 to Fish3 start inactive, and each gets maxDist 5. CarParticle1 and CarParticle2
        // start inactive too.
        menu.fishes = Numbered("Fish", 3, false);
        foreach (var fish in menu.fishes) fish.AddComponent<FishMovements>().maxDist = 5;
        menu.carParticle = Numbered("CarParticle", 2, false);

        var car = Make("MenuCar");
        car.AddComponent<Renderer>();
        var colours = car.AddComponent<ChangeCarTexture>();
        colours.wings = Wings();
        // The level's ApplyCarTexture gets the same four names in the same order.
        colours.carTextures = Art<Texture>("red", "blue", "yellow", "green");
        Make("AdManager").AddComponent<AdManager>();
    }

    static void LevelSelection()
    {
        var selection = Make("LevelSelection");
        var levels = selection.AddComponent<LevelSelectionScript>();
        var controls = selection.AddComponent<ControllorSelectionScript>();
        // Both scripts are handed the same two panel objects, so a panel that one script shows or
        // hides is shown or hidden for the other too.
        levels.levelPanel = controls.levelPanel = Make("LevelPanel");
        levels.controlPanel = controls.controlPanel = Make("ControlPanel", false);
        // These are btn1 to btn9, each with an Image beside its Button; buttons[0] is btn1.
        levels.buttons = Numbered("btn", 9, true).Select(b => { b.AddComponent<Image>(); return b.AddComponent<Button>(); }).ToArray();
        (levels.lockLevel, levels.unlockLevel) = (new Sprite { name = "lock" }, new Sprite { name = "unlock" });
        levels.gift = Make("Gift");
        // No field holds these three buttons; the host reaches them by name.
        foreach (var name in new[] { "btnSimple", "btnSteering", "btnAccelration" }) Make(name).AddComponent<Button>();
    }

    /// <summary>Level 1 to Level 9. The train runs towards -z, where the stations stand.</summary>
    static void Level()
    {
        // Station one stands at z = -200 and is active; station two, at z = -400, starts inactive.
        var planks = new[] { Make("destinationPlank1", new Vector3(0, 0, -200)), Make("destinationPlank2", new Vector3(0, 0, -400), false) };
        // Order matters: the tuples below hand texts[0] to texts[9] to the station fields in this
        // same order, so inserting a name shifts every later field.
        var texts = new[] { "NextStationDistance", "NextStation", "OpenCloseDoor", "PassedStation", "Warning", "LevelName",
            "EarnedCoins", "CoveredStations", "StationNumber", "TargetStations" }.Select(n => Make(n).AddComponent<Text>()).ToArray();
        var door = Make("DoorButton").AddComponent<Button>();
        var raceSlider = Make("RaceSlider").AddComponent<Slider>();
        var countDown = Make("CountDown").AddComponent<Text>();
        var reward = Make("RewardDialog", false);
        var failed = Make("FailedDialog", false);
        var completed = Make("CompletedDialog", false);
        var pause = Make("PauseDialog", false);
        var guides = Numbered("Guide", 3, false);
        // Both planks get identical references, including both planks as stationOne and
        // stationTwo, so each station script sees the same UI and both stations.
        foreach (var plank in planks)
        {
            plank.AddComponent<Collider>();
            var station = plank.AddComponent<DestinationPointScript>();
            (station.txtNextStaitonDistance, station.txtNextStation, station.txtOpenCloseDoor, station.txtPassedStation, station.txtWarning) =
                (texts[0], texts[1], texts[2], texts[3], texts[4]);
            (station.txtLevelName, station.txtEarnedCoins, station.txtCoveredStations, station.txtStatioNumber, station.txtTargetCoveredStations) =
                (texts[5], texts[6], texts[7], texts[8], texts[9]);
            (station.btnOpenCloseDoor, station.sliderRace, station.countDownTime, station.stationOne, station.stationTwo) =
                (door, raceSlider, countDown, planks[0], planks[1]);
            (station.completedDialog, station.failedDialog, station.PauseDialog, station.rewardDialog, station.teach2) =
                (completed, failed, pause, reward, guides);
        }

        var road = Make("RoadBlock", new Vector3(0, 0, -100));
        // Euler(0, 180, 0) turns forward (0, 0, 1) into (0, 0, -1). RoadGenerator therefore lays
        // its first copy at z = -100 + -200 = -300, further along the train's direction.
        road.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        road.AddComponent<Collider>();
        road.AddComponent<RoadGenerator>().blockLength = 200;
        var water = Make("Water");
        water.AddComponent<Collider>();
        water.AddComponent<AudioSource>();
        var splash = water.AddComponent<SplashSound>();
        // The splash object starts inactive at (2, 1, 3).
        splash.splashParticle = Make("Splash", new Vector3(2, 1, 3), false);
        var caustics = Make("Caustics");
        caustics.AddComponent<Projector>();
        caustics.AddComponent<AnimatedProjector>().frames = Art<Texture2D>("caustic1", "caustic2", "caustic3");
        Make("Clouds", new Vector3(0, 40, 0)).AddComponent<SurroundClouds>();
        // FPS carries no components; it is handed to the game controller as fpsObj below.
        var fps = Make("FPS", new Vector3(0, 3, 0));
        var shark = Make("Shark");
        shark.AddComponent<Collider>();
        // The shark's start marker is its own object at (20, 5, -50), and RotateObj gets its
        // transform.
        shark.AddComponent<RotateObj>().initPos = Make("SharkStart", new Vector3(20, 5, -50)).transform;
        var timer = Make("Timer");
        timer.AddComponent<Text>();
        // The timer fails into its own TimeUpDialog, apart from the FailedDialog that the stations
        // and the game controller share.
        timer.AddComponent<CountDownTimer>().failedDialog = Make("TimeUpDialog", false);

        var vehicles = Make("Vehicles").AddComponent<SelectedVehicleScript>();
        vehicles.truck2Objects = new[] { Make("Truck2") };
        vehicles.truck3Objects = new[] { Make("Truck3") };
        // All three control canvases start inactive, and only SteeringControls has a script.
        var canvases = new[] { Make("AccelerationControls", false), Make("SimpleControls", false), Make("SteeringControls", false) };
        canvases[2].AddComponent<SteeringControllerScript>().steeringWheelTexture = new Texture2D { name = "wheel" };
        // All three canvas fields get the same array, so each of them refers to the same three
        // canvases.
        vehicles.canvas1Controlls = vehicles.canvas2Controlls = vehicles.canvas3Controlls = canvases;

        var controller = Make("GameController");
        var game = controller.AddComponent<GameController>();
        controller.AddComponent<AudioSource>();
        var particles = new[] { "ForwardParticle", "UpParticle", "DownParticle", "RightParticle", "LeftParticle" }.Select(n => Make(n, false)).ToArray();
        (game.farwardParticle, game.upParticle, game.downParticle, game.rigthParticle, game.leftParticle) =
            (particles[0], particles[1], particles[2], particles[3], particles[4]);
        // Rock, SeaWeed and Coral start inactive, each with a Collider and InVisibleScript. Rock
        // becomes stoneObj, and the other two form seaPrefeb.
        var prefabs = new[] { "Rock", "SeaWeed", "Coral" }.Select(n => Make(n, false)).ToArray();
        foreach (var prefab in prefabs)
        {
            prefab.AddComponent<Collider>();
            prefab.AddComponent<InVisibleScript>();
        }
        (game.stoneObj, game.seaPrefeb, game.fpsObj) = (prefabs[0], prefabs.Skip(1).ToArray(), fps);
        // The stone points sit 60 units ahead of and behind the origin on z.
        game.stonePoints = new[] { Make("StonePointFront", new Vector3(0, 0, 60)), Make("StonePointBack", new Vector3(0, 0, -60)) };
        (game.pauseDialog, game.failedDialog, game.compDialog, game.gameGUI) = (pause, failed, completed, Make("GameGUI"));
        game.soundImage = Make("SoundButton").AddComponent<Image>();
        (game.soundOn, game.soundOff) = (new Sprite { name = "on" }, new Sprite { name = "off" });
        (game.buttonClick, game.boostLoop) = (new AudioClip { name = "click" }, new AudioClip { name = "boost" });
        game.fishes = Numbered("Fish", 3, false);
        foreach (var fish in game.fishes) fish.AddComponent<MoveFish>();
        game.tires = Numbered("Tire", 4, true).Select(t => t.transform).ToArray();

        var player = Make("Player");
        // RoadGenerator lays the next block only for an object with this tag, so this player is
        // the one that extends the road.
        player.tag = "Main Player";
        player.AddComponent<Collider>();
        player.AddComponent<AudioSource>();
        var body = player.AddComponent<Renderer>();
        player.AddComponent<LevelFailedScript>();
        var paint = player.AddComponent<ApplyCarTexture>();
        (paint.carTextures, paint.wings, paint.playerRenderer) = (Art<Texture>("red", "blue", "yellow", "green"), Wings(), body);
        var train = player.AddComponent<TrainController>();
        (train.raceSlider, train.txtSliderValue, train.speed) = (raceSlider, Make("SliderValue").AddComponent<Text>(), 20);
        (train.anim1, train.anim2) = (Make("Wiper1").AddComponent<Animation>(), Make("Wiper2").AddComponent<Animation>());
        (train.startingPoint, train.txtTotalCoveredDistance) = (Make("StartingPoint"), Make("TotalDistance").AddComponent<Text>());
        // Teach1 to Teach3 belong to the train, apart from the Guide1 to Guide3 given to the
        // stations.
        train.teach = Numbered("Teach", 3, false);
        Make("Horn").AddComponent<AudioSource>();
        // car and player name one object, so the game controller, the splash sound and the vehicle
        // list all refer to the player.
        game.car = game.player = player;
        splash.car = player;
        // The first vehicle's objects are just the player; Truck2 and Truck3 are separate empty
        // objects.
        vehicles.truck1Objects = new[] { player };
    }
}
