// Does the engine's part for the game's scripts: builds a level's objects in code as its scene
// would, runs frames at 1/60 s on the engine stand-in (stubs/) and fires the triggers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Scene;

// Runs one scripted play-through chosen by the arguments, or prints the usage line. "horse" needs
// exactly a level 0 to 9 and a horse 0 to 3, because the level picks one of the ten Levels_Rings
// fields and the horse indexes four-element arrays.
if (args.Length == 3 && args[0] == "horse" && int.TryParse(args[1], out var level) && level >= 0 && level <= 9
    && int.TryParse(args[2], out var horse) && horse >= 0 && horse <= 3)
    HorseScene.Play(level, horse);
else if (args.Length >= 1 && args.Length <= 2 && (args[0] == "atv" || args[0] == "car") && args[^1] != "fail" == (args.Length == 1))
    VehicleScene.Play(args[0] == "car", args.Length == 2);
else
    Console.WriteLine("usage: example horse LEVEL(0-9) HORSE(0-3) | atv [fail] | car [fail]");

/// <summary>
/// Helpers that example/ and the tests share to build objects and advance the clock.
/// </summary>
public static class Scene
{
    // A new object, inactive unless said otherwise.
    public static GameObject Make(string name, bool active = false, string tag = "Untagged")
    {
        // The GameObject constructor registers the object with Host and starts it active, so the
        // wanted state is set right after. Host.Frame starts and updates scripts only on active
        // objects.
        var g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Names get the index appended, so Many("Ring", 5) yields Ring0 to Ring4.
    /// </summary>
    public static GameObject[] Many(string name, int n, bool active = false) =>
        Enumerable.Range(0, n).Select(i => Make(name + i, active)).ToArray();

    // Fills a public field, as the Inspector would.
    public static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>
    /// Advances the clock in 1/60 s frames, so Run(2.5f) is 150 frames and adds 2.5 s to Time.time.
    /// </summary>
    public static void Run(float seconds)
    {
        // Rounding fixes the count at the nearest whole frame, so a float product a hair above a
        // whole number does not add an extra frame.
        for (int i = 0; i < Math.Round(seconds * 60); i++)
            Host.Frame(1 / 60f);
    }

    // The object enters a trigger zone tagged so.
    public static void Trigger(GameObject who, string tag) => who.SendMessage("OnTriggerEnter", Make(tag, true, tag).AddComponent<Collider>());

    /// <summary>
    /// Lists the indices of the active objects: "[0,2]" when only elements 0 and 2 are active, "[]"
    /// when none are.
    /// </summary>
    public static string On(GameObject[] all) => "[" + string.Join(",", Enumerable.Range(0, all.Length).Where(i => all[i].activeSelf)) + "]";

    /// <summary>
    /// Invariant formatting keeps the decimal point a dot whatever the machine's culture.
    /// </summary>
    public static void Step(string step) => Console.WriteLine(FormattableString.Invariant($"-- {step} ({Time.time:F2} s)"));
}

// A horse level as its scene holds it: the GameManager, the rings, the rider and the level's people.
public class HorseScene
{
    public GameManager gm;
    public Levels_Rings rings;
    public GameObject rider;
    public EnemySuperhero_Selection heroes;
    public GameObject train;
    public rotator spinner;

    /// <summary>
    /// Reads the Levels_Rings field for the current level by name: level 0 maps to Level_1 and
    /// level 9 to Level_10, and any other level has no such field.
    /// </summary>
    public GameObject[] Rings => (GameObject[])typeof(Levels_Rings).GetField("Level_" + (gm.levels + 1)).GetValue(rings);

    /// <summary>
    /// Walks every public field of EnemySuperhero_Selection and casts each to GameObject[]. This
    /// holds because the constructor fills every such field with an array.
    /// </summary>
    public IEnumerable<GameObject> ActiveHeroes =>
        typeof(EnemySuperhero_Selection).GetFields().SelectMany(f => (GameObject[])f.GetValue(heroes)).Where(h => h.activeSelf);

    public HorseScene(int level, int horse)
    {
        // The chosen horse goes into the static gameplay.count before anything else is built, for
        // the level scripts to read.
        gameplay.count = horse;
        gm = Make("GameManager", true).AddComponent<GameManager>();
        gm.levels = level;
        // Five rings per level: the constructor makes park_int rings for each Level_N, and Play
        // hits rings until park_int1 reaches this value.
        gm.park_int = 5;
        gm.ins_text1 = Make("ins_text1").AddComponent<Text>();
        gm.Finish_Line = Many("Finish_Line", 10);
        gm.Horse_Park = Many("Horse_Park", 10, true);
        gm.CutScene_Canvas = Make("CutScene_Canvas");
        gm.CutScene1_Canvas = Make("CutScene1_Canvas");
        gm.Horse_Button = Make("Horse_Button", true);
        gm.Player_Control = Make("Player_Control", true);
        gm.Player_Horses = Many("Horse", 4);
        gm.Player_Horses_Prefab = Many("Start", 10);
        gm.Escape_People = Many("Civilian", 6);
        gm.Escape_People1 = Many("Rescued", 4);
        gm.Thief_People = Many("Thief", 2);
        gm.Thief_Peoplerun = Many("Running_Thief", 2);
        gm.Camera_view = Many("Camera_view", 2);
        gm.Players_Horses_RotateCams = Many("RotateCam", 4);
        gm.Players_Horses_Cams = Many("Cam", 4);
        // Only the chosen horse's follow camera starts active.
        gm.Players_Horses_Cams[horse].SetActive(true);
        // Start points sit 10 units apart along x at z 100, so point 0 is (0, 0, 100). The
        // ring-level test expects the rider to be moved there after Collide.
        for (int i = 0; i < 10; i++)
            gm.Player_Horses_Prefab[i].transform.position = new Vector3(10 * i, 0, 100);

        // The chosen horse is the rider; the others stay hidden.
        foreach (var h in gm.Player_Horses)
            h.AddComponent<Animation>();
        // Only the chosen horse gets Player_Horse, and its Player field points back at that same
        // horse.
        rider = gm.Player_Horses[horse];
        rider.SetActive(true);
        rider.AddComponent<Player_Horse>().Player = rider;

        // Civilians 1 and 4 act in the thief cutscene; the others walk once the level runs.
        for (int i = 0; i < 6; i++)
            if (i == 1 || i == 4)
                gm.Escape_People[i].AddComponent<Character_Escape>().anim = gm.Escape_People[i].AddComponent<Animator>();
            else
                gm.Escape_People[i].AddComponent<Escape_People>().anim = gm.Escape_People[i].AddComponent<Animation>();
        // Each rescued civilian's Character_Run gets that object's own Animation. Play later
        // presses Run on the one matching the horse.
        foreach (var c in gm.Escape_People1)
            c.AddComponent<Character_Run>().Runn = c.AddComponent<Animation>();
        foreach (var t in gm.Thief_Peoplerun)
        {
            t.AddComponent<CharacterController>();
            t.AddComponent<Thief_Run>().anim = t.AddComponent<Animator>();
        }

        rings = Make("Levels_Rings", true).AddComponent<Levels_Rings>();
        // All ten Level_N fields get park_int inactive rings, filled by name through Set as the
        // Inspector would fill them.
        for (int i = 1; i <= 10; i++)
            Set(rings, "Level_" + i, Many("Ring", gm.park_int));
        heroes = Make("Enemies", true).AddComponent<EnemySuperhero_Selection>();
        // Every public field of EnemySuperhero_Selection gets four inactive objects named after
        // it. A field level4h1 gets level4h1_0 to level4h1_3, the names the hero test expects.
        foreach (var f in typeof(EnemySuperhero_Selection).GetFields())
            f.SetValue(heroes, Many(f.Name + "_", 4));
        Make("Enemy_Horse", true).AddComponent<Enemy_Horse>();
        train = Make("Train", true);
        // Train_Collision gets the train object through its Train field.
        Make("Train_Collision", true).AddComponent<Train_Collision>().Train = train;
        spinner = Make("rotator", true).AddComponent<rotator>();
        // 90 about the up axis; the rotator test expects a quarter turn about y per second.
        spinner.speed = 90;
        spinner.direction = new Vector3(0, 1, 0);
        // The back-key test shows this plugin requesting an ad on the first frame and quitting the
        // app when Escape is released.
        Make("StartApp", true).AddComponent<StartAppBackPlugin>();
    }

    public static void Play(int level, int horse)
    {
        var s = new HorseScene(level, horse);
        // The first frame runs Start on every script of the active objects. People who are still
        // hidden start only once they are shown.
        Host.Frame(1 / 60f);
        s.Report("start");
        Trigger(s.rider, "Collide");
        s.Report("Collide");
        Run(3);
        s.Report("3 s later");
        Run(9);
        s.Report("12 s later");
        // Each Ring trigger is followed by a second of frames and a report, until park_int1
        // reaches park_int.
        while (s.gm.park_int1 < s.gm.park_int)
        {
            Trigger(s.rider, "Ring");
            Run(1);
            s.Report("Ring, 1 s later");
        }
        Trigger(s.rider, "Final_Point");
        s.Report("Final_Point");
        Run(4);
        s.Report("4 s later");
        // The Final_Point test shows this civilian, the one for the chosen horse, appearing after
        // the finish.
        var rescued = s.gm.Escape_People1[horse];
        rescued.GetComponent<Character_Run>().Run();
        // The release stays pending until the next frame, where Input.GetKeyUp(Escape) is true
        // during Update and then cleared.
        Host.ReleaseKey(KeyCode.Escape);
        Host.Frame(1 / 60f);
        Step("Run button, then the back key");
        Console.WriteLine($"{rescued.name} plays {rescued.GetComponent<Animation>().playing}; quit {Host.quit}");
    }

    void Report(string step)
    {
        Step(step);
        Console.WriteLine($"message \"{gm.ins_text1.text}\" shown {gm.ins_text1.gameObject.activeSelf}; cutscene cards {gm.CutScene_Canvas.activeSelf}/{gm.CutScene1_Canvas.activeSelf}; controls {gm.Player_Control.activeSelf}, horse button {gm.Horse_Button.activeSelf}; park {On(gm.Horse_Park)}");
        Console.WriteLine($"rings on {On(Rings)}, finish lines on {On(gm.Finish_Line)}, park_int1 {gm.park_int1}, run {gm.run}, success {gm.success}, fail {gm.fail}; rider at {rider.transform.position}");
        // Civilians 1 and 4 and the running thieves carry an Animator rather than an Animation,
        // hence the fallback to the Animator's state.
        foreach (var c in gm.Escape_People.Concat(gm.Thief_Peoplerun).Where(c => c.activeSelf))
            Console.WriteLine($"{c.name} at {c.transform.position} plays {c.GetComponent<Animation>()?.playing ?? c.GetComponent<Animator>().playing}");
        Console.WriteLine($"heroes {string.Join(" ", ActiveHeroes.Select(h => h.name))}; cutscene thief {On(gm.Thief_People)} camera {On(gm.Camera_view)}; follow cams {On(gm.Players_Horses_Cams)}, rotate cams {On(gm.Players_Horses_RotateCams)}, rescued {On(gm.Escape_People1)}");
        // Rotating forward shows the heading: after a quarter turn about y it reads (1.00, 0.00,
        // 0.00).
        Console.WriteLine($"train at {train.transform.position}; rotator faces {spinner.transform.rotation * Vector3.forward}; quit {Host.quit}");
    }
}

// The ATV or the car: the vehicle with its script and Rigidbody, the chase camera and the H/L labels.
public class VehicleScene
{
    public GameManager gm;
    public GameObject vehicle;
    public GameObject cam;
    public GameObject rotateCam;
    public GameObject[] labels;     // H1, L1, H2, L2

    public VehicleCamera Chase => cam.GetComponent<VehicleCamera>();

    public VehicleScene(bool car)
    {
        gm = Make("GameManager", true).AddComponent<GameManager>();
        gm.Player_Control = Make("Player_Control", true);
        cam = Make("VehicleCamera", true);
        cam.AddComponent<VehicleCamera>();
        rotateCam = Make("RotateCam");
        // H1 and H2 start shown and L1 and L2 hidden. An H zone swaps its pair and the matching L
        // zone swaps it back.
        labels = new[] { Make("H1", true), Make("L1"), Make("H2", true), Make("L2") };
        vehicle = Make(car ? "Car" : "ATV", true);
        vehicle.AddComponent<Rigidbody>();
        Component script = car ? vehicle.AddComponent<Car_Cam>() : vehicle.AddComponent<ATV_Bike>();
        // Set finds public fields by name, so the camera goes to CarCam or ATVCam depending on the
        // script. A field name the script lacks makes GetField return null, and the SetValue call
        // on it throws.
        Set(script, car ? "CarCam" : "ATVCam", cam);
        Set(script, "RotateCam", rotateCam);
        // Fills VehicleCam_H1, VehicleCam_L1, VehicleCam_H2 and VehicleCam_L2, each with a
        // one-element array holding the label of that name.
        for (int i = 0; i < 4; i++)
            Set(script, "VehicleCam_" + labels[i].name, new[] { labels[i] });
    }

    public static void Play(bool car, bool fail)
    {
        var s = new VehicleScene(car);
        Host.Frame(1 / 60f);
        // The zones go high, low, high again, low again, with 3 s after each for the camera height
        // to settle.
        foreach (var zone in new[] { "Cam_Height_H", "Cam_Height_L", "Cam_Height_H1", "Cam_Height_L1" })
        {
            Trigger(s.vehicle, zone);
            s.Report(zone);
            Run(3);
            s.Report("3 s later");
        }
        // A failure arrives as a collision with an object tagged FailCollider; success arrives as
        // entering the Final_Point trigger.
        if (fail)
            s.vehicle.SendMessage("OnCollisionEnter", new Collision(Make("Enemy", true, "FailCollider")));
        else
            Trigger(s.vehicle, "Final_Point");
        s.Report(fail ? "FailCollider collision" : "Final_Point");
        // The vehicle tests time both the camera swap and the body freeze to land within 2 s of
        // the outcome.
        Run(2);
        s.Report("2 s later");
    }

    void Report(string step)
    {
        Step(step);
        var body = vehicle.GetComponent<Rigidbody>();
        Console.WriteLine(FormattableString.Invariant($"camera angle {Chase.Angle}, height {Chase.height:F2}, distance {Chase.distance:F2}; labels on H1 {labels[0].activeSelf} L1 {labels[1].activeSelf} H2 {labels[2].activeSelf} L2 {labels[3].activeSelf}"));
        Console.WriteLine($"controls {gm.Player_Control.activeSelf}, success {gm.success}, fail {gm.fail}; chase cam {cam.activeSelf}, rotate cam {rotateCam.activeSelf}; drag {body.drag}, constraints {body.constraints}");
    }
}
