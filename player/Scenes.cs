// The host's part of each scene, as Unity would load it from the scene files (not part of this project):
// the objects that the scripts' fields name, built in C# with the scripts attached and the fields wired.
// No art: a model, panel or sound is a plain named object or clip. Scene indexes are the scripts' own.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine calls Build with a scene index, since Program.Start hands it over as Engine.Build, and
/// each call makes a fresh set of objects. Root and Template create them inactive, the scene
/// methods wire the scripts' fields, and only the closing loop of Build activates the roots.
/// </summary>
public static class Scenes
{
    // Lane i of the wave spawners is AIScripts' TargetLine i.
    static readonly float[] Lanes = { 10.4f, 7.54f, 4.3f, 1.2f };
    /// <summary>
    /// Roots made during the current Build. The list is replaced at each call, so the closing loop
    /// activates only this scene's objects; Race also adds its two Instantiate copies here.
    /// </summary>
    static List<GameObject> roots;
    /// <summary>
    /// Parent of the scene's UI. Build sets it before any scene method runs, since those methods
    /// read it instead of taking it as an argument.
    /// </summary>
    static GameObject canvas;

    /// <summary>
    /// Indexes 0 to 3 are the menus, and any other index, 4 and up or negative, builds a race.
    /// Every scene first gets a Canvas, a UI object with UiFunctions, its click clip and a hidden
    /// LoadImage, then its own part.
    /// </summary>
    public static void Build(int index)
    {
        roots = new List<GameObject>();
        // Only scene 0 adds these two objects; the GoogleAnalytics stub's Awake keeps the first
        // instance and destroys any later copy.
        if (index == 0)
        {
            Root("GoogleAnalytics").AddComponent<GoogleAnalytics>();
            Root("AdmobAdListener").AddComponent<AdmobAdListener>();
        }
        canvas = Root("Canvas");
        GameObject uiObject = Root("UI");
        UiFunctions ui = uiObject.AddComponent<UiFunctions>();
        uiObject.AddComponent<AudioSource>();
        ui.ButtonClick = new AudioClip("ButtonClick");
        // LoadImage starts hidden; BikeSelection and GameManager are given this same object in
        // their scenes, so each script refers to one image.
        ui.LoadImage = Child(canvas, "LoadImage", false);
        switch (index)
        {
            case 0:
                MainMenu(ui);
                break;
            case 1:
                BikeSelection(ui);
                break;
            // Scene 2 has only three location buttons, each calling a UiFunctions method directly;
            // no other field is wired.
            case 2:
                Tap(canvas, "Greenery", ui.GreenryLocation);
                Tap(canvas, "Desert", ui.DesertLocation);
                Tap(canvas, "Snowy", ui.SnowyLocation);
                break;
            case 3:
                LevelSelect(ui);
                break;
            default:
                Race(ui);
                break;
        }
        // wired while inactive, then started as Unity starts a loaded scene
        foreach (GameObject root in roots)
            root.SetActive(true);
    }

    /// <summary>
    /// SoundTxt is the label inside the Sound button, so Program.Show lists its text under Sound.
    /// </summary>
    static void MainMenu(UiFunctions ui)
    {
        ui.SoundTxt = Label(Tap(canvas, "Sound", ui.SoundsToggle), "SoundTxt");
        ui.QuitPanel = Child(canvas, "QuitPanel", false);
        Tap(ui.QuitPanel, "Yes", ui.Quit);
        // No only hides the panel here, without a UiFunctions call. QuitPanel starts hidden, and
        // Program finds only buttons active in the hierarchy, so Yes and No can be pressed only
        // once it is shown.
        Tap(ui.QuitPanel, "No", () => ui.QuitPanel.SetActive(false));
        Tap(canvas, "Play", ui.BikeSelectionMenu);
        Tap(canvas, "RateUs", ui.RateUs);
        Tap(canvas, "MoreGames", ui.MoreGames);
    }

    static void BikeSelection(UiFunctions ui)
    {
        GameObject watch = Tap(canvas, "WatchAd", () => ui.ShowUnityAd(), false);
        // The watch-ad button and its label start hidden and are handed over together as
        // AdsButtons, the label as its GameObject since AdsButtons holds objects.
        ui.AdsButtons = new[] { watch, Label(canvas, "WatchAdLabel", "+1000 coins", false).gameObject };
        Tap(canvas, "Back", ui.MainMenu);
        GameObject showroom = Root("BikeSelection");
        BikeSelection s = showroom.AddComponent<BikeSelection>();
        showroom.AddComponent<AudioSource>();
        s.ButtonClick = ui.ButtonClick;
        s.LoadImage = ui.LoadImage;
        // Four parallel arrays of nine: entry i of each belongs to the same bike.
        s.Bike = new GameObject[9];
        s.SpeedBar = new GameObject[9];
        s.HandlingBar = new GameObject[9];
        s.BrakingBar = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            // Names are one-based while the index is zero-based: i = 0 makes Bike1 and its bars,
            // the only ones active at first; i = 8 makes the hidden Bike9.
            s.Bike[i] = Child(showroom, "Bike" + (i + 1), i == 0);
            s.Bike[i].AddComponent<BikeAnimationOfRotaion>();
            s.SpeedBar[i] = Child(canvas, "SpeedBar" + (i + 1), i == 0);
            s.HandlingBar[i] = Child(canvas, "HandlingBar" + (i + 1), i == 0);
            s.BrakingBar[i] = Child(canvas, "BrakingBar" + (i + 1), i == 0);
        }
        s.MoneyTxt = Label(canvas, "MoneyTxt");
        s.bikePrice = Label(canvas, "bikePrice");
        s.SpeedTxt = Label(canvas, "SpeedTxt");
        s.HandlingBarTxt = Label(canvas, "HandlingBarTxt");
        s.BrakingBarTxt = Label(canvas, "BrakingBarTxt");
        // Each action button sits inside its own panel, and the script holds the panel rather than
        // the button.
        s.NextBtnPanel = Child(canvas, "NextBtnPanel");
        Tap(s.NextBtnPanel, "Next", s.NextBike);
        s.PrevBtnPanel = Child(canvas, "PrevBtnPanel");
        Tap(s.PrevBtnPanel, "Previous", s.PreviousBike);
        s.BuyPanel = Child(canvas, "BuyPanel");
        Tap(s.BuyPanel, "Buy", s.BuyBike);
        s.SelectBtnPanel = Child(canvas, "SelectBtnPanel");
        Tap(s.SelectBtnPanel, "Select", s.SelectBike);
        s.NotEnoughMoney = Child(canvas, "NotEnoughMoney", false);
        s.MoreMoneyNeeded = Label(s.NotEnoughMoney, "MoreMoneyNeeded");
        // NotEnoughMoney starts hidden with its MoreMoneyNeeded label inside; Ok hides it again
        // without going through the script.
        Tap(s.NotEnoughMoney, "Ok", () => s.NotEnoughMoney.SetActive(false));
    }

    /// <summary>
    /// Ten level buttons, Level1 to Level10, each with an active Lock child stored in LevelBtnsLock
    /// at the same index.
    /// </summary>
    static void LevelSelect(UiFunctions ui)
    {
        LevelToPlay levels = Root("LevelToPlay").AddComponent<LevelToPlay>();
        levels.LevelBtnsLock = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Declared inside the loop and set after Tap returns, so each lambda captures its own
            // variable. It reads the variable only when clicked, by which time it holds that
            // iteration's button.
            GameObject button = null;
            button = Tap(canvas, "Level" + (i + 1), () => ui.LevelNo(button));
            levels.LevelBtnsLock[i] = Child(button, "Lock" + (i + 1));
        }
        Tap(canvas, "Back", ui.Location);
    }

    /// <summary>
    /// The race's on-screen controls live under PauseUiPanel, which GameManager also holds.
    /// Accelerator and Brake both call SpeedDown on release, while Fire turns firing off.
    /// </summary>
    static void Race(UiFunctions ui)
    {
        GameObject controls = Child(canvas, "PauseUiPanel");
        Hold(controls, "Accelerator", ui.SpeedUp, ui.SpeedDown);
        Hold(controls, "Brake", ui.BreakFunction, ui.SpeedDown);
        Hold(controls, "Fire", ui.Firing, ui.FiringOff);
        Tap(controls, "Pause", ui.Pause);
        Tap(controls, "Resume", ui.Resume);
        Tap(controls, "Home", ui.MainMenu);

        // Mission info and the running score labels start visible, while the bonus, time-up,
        // mission-done, tick and counter panels start hidden.
        GameObject manager = Root("GameManager");
        GameManager gm = manager.AddComponent<GameManager>();
        manager.AddComponent<AudioSource>();
        gm.MissionDoneSound = new AudioClip("MissionDoneSound");
        gm.LabelsSound = new AudioClip("LabelsSound");
        gm.PauseUiPanel = controls;
        gm.LoadImage = ui.LoadImage;
        gm.LevelToPlayPanel = Child(canvas, "LevelToPlayPanel");
        gm.LevelTxt = Label(gm.LevelToPlayPanel, "LevelTxt");
        gm.MissionPanelSeconds = Label(gm.LevelToPlayPanel, "MissionPanelSeconds");
        gm.MissionPanelEnemies = Label(gm.LevelToPlayPanel, "MissionPanelEnemies");
        gm.ScoreTxt = Label(canvas, "ScoreTxt");
        gm.DistanceTxt = Label(canvas, "DistanceTxt");
        gm.HighSpeedTxt = Label(canvas, "HighSpeedTxt");
        gm.TimeText = Label(canvas, "TimeText");
        gm.EnemiesText = Label(canvas, "EnemiesText");
        gm.BonusPanel = Child(canvas, "BonusPanel", false);
        gm.BonusText = Label(gm.BonusPanel, "BonusText");
        gm.TimeUpPanel = Child(canvas, "TimeUpPanel", false);
        gm.MissionDone = Child(canvas, "MissionDone", false);
        gm.TickTickP = Child(canvas, "TickTickP", false);
        gm.CounterSoundP = Child(canvas, "CounterSoundP", false);
        // The chained assignment keeps the game-over panel both in gm and in the local over, which
        // is the parent of the summary below.
        GameObject over = gm.GameOverPanel = Child(canvas, "GameOverPanel", false);
        gm.ScoreTxtP = Child(over, "ScoreTxtP", false);
        gm.ScoreCountFinal = Label(over, "ScoreCountFinal");
        gm.DistanceTxtP = Child(over, "DistanceTxtP", false);
        gm.TotalDistance = Label(over, "TotalDistance");
        gm.SpeedTxtP = Child(over, "SpeedTxtP", false);
        gm.TotalHighSpeed = Label(over, "TotalHighSpeed");
        gm.TotalScoreP = Child(over, "TotalScoreP", false);
        gm.TotalAllScore = Label(over, "TotalAllScore");
        // Inside the game-over panel the P objects, MissionCompleteTxt and NextMissionBtn start
        // hidden, while GameOverTxt, RestartBtn, Menu and WatchAd have their own flag on.
        gm.MissionCompleteTxt = Label(over, "MissionCompleteTxt", "", false);
        gm.GameOverTxt = Label(over, "GameOverTxt");
        // Tap returns the GameObject, so the Button that GameManager wants is fetched from it.
        gm.NextMissionBtn = Tap(over, "NextMissionBtn", gm.NextMission, false).GetComponent<Button>();
        gm.RestartBtn = Tap(over, "RestartBtn", gm.Restart).GetComponent<Button>();
        Tap(over, "Menu", gm.MainMenu);
        Tap(over, "WatchAd", () => ui.ShowUnityAd());

        // The nine bikes are made by Template, not Root, so they are not in roots and stay
        // inactive after Build. The same array goes to BikeToPlayWith and to the camera.
        GameObject[] bikes = Enumerable.Range(0, 9).Select(i => Bike()).ToArray();
        Root("BikeToPlayWith").AddComponent<BikeToPlayWith>().Bike = bikes;
        GameObject camera = Root("Main Camera");
        // Three above and four behind the bikes, which start at (6, 0, 0).
        camera.transform.position = new Vector3(6, 3, -4);
        camera.AddComponent<Camera>();
        CameraMovement follow = camera.AddComponent<CameraMovement>();
        camera.AddComponent<TiltAround>();
        follow.Bike = bikes;
        // Five spawners sit 220 ahead, and Math.Min(i, 3) reuses the last lane. Spawners 1 to 4
        // are at x 10.4, 7.54, 4.3 and 1.2, and spawner 5 is also at 1.2. The first four go to
        // VehicleInitializationScript and the fifth to AiSpawnerScript.
        follow.spawner = Enumerable.Range(0, 5).Select(i => Root("Spawner" + (i + 1), Lanes[Math.Min(i, 3)], 0, 220)).ToArray();
        follow.EnvironmentSpawner = Root("EnvironmentSpawner", 0, 0, 695);
        // Triggers 100 behind and 300 ahead of the start. Only the rear one gets a tag; the front
        // one keeps the default tag, since Box leaves it alone when none is given.
        GameObject behind = Root("Destroyer", 0, 0, -100);
        behind.AddComponent<DestroyerScript>();
        Box(behind, 60, 20, 4, true, "Destructor");
        GameObject ahead = Root("BulletDestroyer", 0, 0, 300);
        ahead.AddComponent<BulletDisable>();
        Box(ahead, 60, 20, 10, true);
        follow.Destroyer = new[] { behind, ahead };
        Root("VehicleInitializationScript").AddComponent<VehicleInitializationScript>().spawner = follow.spawner.Take(4).ToArray();
        Root("AiSpawnerScript").AddComponent<AiSpawnerScript>().AiSpawner = follow.spawner[4];

        // Each name pooledObjectType1 to 24 must be a public instance field of the class, which
        // GetField without binding flags finds. A missing one gives null, and SetValue then
        // throws, ending the build.
        ObjectPoolerScript pool = Root("ObjectPoolerScript").AddComponent<ObjectPoolerScript>();
        for (int n = 1; n <= 24; n++)
            typeof(ObjectPoolerScript).GetField("pooledObjectType" + n).SetValue(pool, PoolTemplate(n, follow.EnvironmentSpawner));
        // Seven enemy car templates, EnemyCar1 to EnemyCar7, set the same way by field name.
        AiCarPoolerScript aiPool = Root("AiCarPoolerScript").AddComponent<AiCarPoolerScript>();
        for (int n = 1; n <= 7; n++)
            typeof(AiCarPoolerScript).GetField("pooledObjectType" + n).SetValue(aiPool, EnemyCar("EnemyCar" + n));

        // One road piece, a copy of template 10, starts under the scene, and the first enemy car
        // starts in lane 2 (x 4.3), 60 ahead. Both copies join roots so that Build activates them,
        // while the templates stay inactive.
        roots.Add(UnityEngine.Object.Instantiate(pool.pooledObjectType10, new Vector3(24, -0.7f, 0), Quaternion.identity));
        roots.Add(UnityEngine.Object.Instantiate(aiPool.pooledObjectType1, new Vector3(Lanes[2], 0, 60), Quaternion.identity));
    }

    // A race bike, inactive until BikeToPlayWith picks it.
    static GameObject Bike()
    {
        // Every bike starts at (6, 0, 0). PlayerMovement's fields are wired to sound and animation
        // clips and to child objects.
        GameObject bike = Template("MotorBike", 6, 0, 0);
        PlayerMovement movement = bike.AddComponent<PlayerMovement>();
        // No gravity, and a solid 1 by 2 by 2 box tagged Player, unlike the trigger boxes of
        // traffic and enemy cars.
        bike.AddComponent<Rigidbody>().useGravity = false;
        Box(bike, 1, 2, 2, false, "Player");
        bike.AddComponent<AudioSource>();
        movement.BikeStartSound = new AudioClip("BikeStartSound");
        movement.CrashAudio = new AudioClip("CrashAudio");
        movement.FiringAnim = new AnimationClip("FiringAnim");
        movement.FiringOffAnim = new AnimationClip("FiringOffAnim");
        movement.Gun = Child(bike, "Gun");
        movement.Gun.AddComponent<Animation>();
        movement.BulletEffect = Child(bike, "BulletEffect", false);
        movement.Fire = Child(bike, "Fire", false);
        // BulletSpawner sits 0.5 up and 2 ahead, as a local offset from the bike's position.
        movement.BulletSpawner = Child(bike, "BulletSpawner", true, 0, 0.5f, 2);
        movement.BreakLight = Child(bike, "BreakLight", false);
        movement.BikeRacing = Child(bike, "BikeRacing", false);
        movement.BikeRacing.AddComponent<AudioSource>();
        Child(bike, "BikeModel").AddComponent<BikeRotation>();
        // A trigger 30 wide, 3 behind the bike, tagged TakeOverDetector.
        Box(Child(bike, "TakeOverDetector", true, 0, 0, -3), 30, 4, 1, true, "TakeOverDetector");
        return bike;
    }

    // ObjectPoolerScript's template n: traffic cars but for 9 bullet, 10 road piece, 11 wave trigger, 24 shell.
    static GameObject PoolTemplate(int n, GameObject environmentSpawner)
    {
        // Any n other than 9, 10, 11 and 24 builds a traffic car. In the caller's loop that is 1
        // to 8 and 12 to 23, so n = 5 gives TrafficCar5.
        GameObject template;
        switch (n)
        {
            case 9:
                template = Template("Bullet");
                template.AddComponent<Rigidbody>().useGravity = false;
                Box(template, 0.3f, 0.3f, 8, true, "Bullet");
                return template;
            // The road carries two 20 by 4 by 10 triggers at local x -18. EnvironmentActivator
            // sits 50 along it and gets the scene's EnvironmentSpawner; EnvironmentRemoval sits
            // 700 along.
            case 10:
                template = Template("Road");
                GameObject activator = Child(template, "EnvironmentActivator", true, -18, 0.7f, 50);
                activator.AddComponent<EnvironmentActivator>().environmentSpawner = environmentSpawner;
                Box(activator, 20, 4, 10, true);
                GameObject removal = Child(template, "EnvironmentRemoval", true, -18, 0.7f, 700);
                removal.AddComponent<EnvironmentRemoval>();
                Box(removal, 20, 4, 10, true);
                return template;
            // The wave trigger is a 30 by 4 by 2 trigger box with a gravity-free rigidbody.
            case 11:
                template = Template("ColliderForVehicleInitialization");
                template.AddComponent<ColliderMovement>();
                template.AddComponent<SpawnerTrigging>();
                template.AddComponent<Rigidbody>().useGravity = false;
                Box(template, 30, 4, 2, true);
                return template;
            // The shell has a rigidbody with gravity left on and no collider.
            case 24:
                template = Template("Shell");
                template.AddComponent<DestoryShell>();
                template.AddComponent<Rigidbody>();
                return template;
        }
        template = Template("TrafficCar" + n);
        VehicleMovement vehicle = template.AddComponent<VehicleMovement>();
        ScoreManager score = template.AddComponent<ScoreManager>();
        template.AddComponent<Rigidbody>().useGravity = false;
        // Traffic boxes are triggers tagged Traffic, the tag that Program.Show counts among active
        // objects.
        Box(template, 2, 2, 4, true, "Traffic");
        template.AddComponent<AudioSource>();
        template.AddComponent<Animation>();
        template.AddComponent<Renderer>();
        vehicle.Fire = Child(template, "Fire", false);
        vehicle.Explosion = Child(template, "Explosion", false);
        score.BulletEffect = Child(template, "BulletEffect", false);
        vehicle.BulletHitting = new AudioClip("BulletHitting");
        vehicle.CrashAudio = new AudioClip("CrashAudio");
        vehicle.DestroyedAnim = new AnimationClip("DestroyedAnim");
        score.PassingBy = new AudioClip("PassingBy");
        return template;
    }

    static GameObject EnemyCar(string name)
    {
        GameObject car = Template(name);
        AIScripts ai = car.AddComponent<AIScripts>();
        car.AddComponent<Rigidbody>();
        // Enemy cars get an untagged trigger box and a rigidbody with gravity left on.
        // Program.Show finds them by their AIScripts component, not by tag.
        Box(car, 2, 2, 4, true);
        car.AddComponent<AudioSource>();
        // The Renderer that AddComponent returns is kept in ai.rend.
        ai.rend = car.AddComponent<Renderer>();
        ai.Smoke = Child(car, "Smoke", false);
        ai.AiExplosion = Child(car, "AiExplosion", false);
        ai.BulletEffect = Child(car, "BulletEffect", false);
        ai.AiAnim = new AnimationClip("AiAnim");
        ai.BulletHitting = new AudioClip("BulletHitting");
        ai.CrashAudio = new AudioClip("CrashAudio");
        return car;
    }

    // A scene object, activated when the scene is wired.
    static GameObject Root(string name, float x = 0, float y = 0, float z = 0)
    {
        // Usable only inside Build, after Build has made a new roots list.
        GameObject go = Template(name, x, y, z);
        roots.Add(go);
        return go;
    }

    // An object that stays inactive: a prefab that the pools copy, or a bike that BikeToPlayWith starts.
    static GameObject Template(string name, float x = 0, float y = 0, float z = 0)
    {
        // Inactive from creation; a caller that wants the object running must activate it, as
        // Build does for roots.
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Child(GameObject parent, string name, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        // The parent is set before the local position, so x, y and z are an offset from the
        // parent. The active flag, set last, is the child's own.
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static Text Label(GameObject parent, string name, string text = "", bool active = true)
    {
        // Text defaults to empty. Program.Show lists the label only while it and each parent up to
        // the canvas are active.
        Text label = Child(parent, name, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Tap(GameObject parent, string name, Action click, bool active = true)
    {
        GameObject go = Child(parent, name, active);
        // Assigns onClick, replacing any action already there. The GameObject is returned, so
        // callers that need the Button fetch it.
        go.AddComponent<Button>().onClick = click;
        return go;
    }

    // A button held down: pointer down and up.
    static void Hold(GameObject parent, string name, Action down, Action up)
    {
        // Made with no click action, so a press command on it only runs a frame; hold and release
        // reach these handlers.
        Button button = Tap(parent, name, null).GetComponent<Button>();
        button.onPointerDown = down;
        button.onPointerUp = up;
    }

    static void Box(GameObject go, float x, float y, float z, bool trigger, string tag = null)
    {
        // Size is the full extent on each axis, because Collider.Overlaps compares twice the
        // centre distance with the sum of sizes. So the bike (1 wide) and a bullet (0.3 wide)
        // overlap in x while their centres are under 0.65 apart.
        Collider box = go.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        // A null tag leaves the object's current tag in place.
        go.tag = tag ?? go.tag;
    }
}
