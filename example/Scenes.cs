/*
 * Builds the game's scenes in code: build index 0 maps to the menu builder, and 1 to 8 all map to
 * one track builder. Engine.Load calls the builder while it holds Awake back. Each builder creates
 * objects, adds scripts and passes them to Fill, which gives every still-empty public UI field a
 * fresh object, word list or font set. Values assigned before Fill therefore survive it. The seven
 * car prefabs are made once, when the class is first used, and kept off the scene list so that
 * only their Instantiate copies take part in frames.
 */
using System.Linq;
using System.Reflection;
using RGSK;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the Unity editor would have stored them: build index 0 is the menu, 1-8
/// the tracks, all eight served by one track scene. The car prefabs are assets outside the scenes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Fonts and Languages share an order, so index 1 means Russian text in the Cyrillic font and
    /// index 2 means Korean in Hangul. Every filled Font[] field gets this same array.
    /// </summary>
    public static readonly Font[] Fonts = { new Font("Latin"), new Font("Cyrillic"), new Font("Hangul") };
    public static readonly string[] Languages = { "en", "ru", "ko" };
    /// <summary>
    /// Eight colours handed to both the colour picker and every car's ColorLoader; index 2 is pure
    /// red, the colour the example picks.
    /// </summary>
    public static readonly Color[] Palette =
    {
        Color.white, new Color(0, 0, 0), new Color(1, 0, 0), new Color(0, 0, 1),
        new Color(1, 1, 0), new Color(0, 1, 0), new Color(1, 0.5f, 0), new Color(0.5f, 0, 1)
    };
    /// <summary>
    /// This must stay below Palette. Static fields initialize in text order and Car reads Palette,
    /// so moving this line up would hand every ColorLoader a null array.
    /// </summary>
    public static readonly GameObject[] Cars = Enumerable.Range(0, 7).Select(Car).ToArray();

    public static void Register()
    {
        Engine.Register(0, Menu);
        for (int i = 1; i <= 8; i++)
        {
            Engine.Register(i, Track);
        }
    }

    public static T Find<T>()
    {
        return (T)(object)Object.FindObjectsOfType(typeof(T)).First();
    }

    static GameObject Car(int id)
    {
        // The object leaves the scene before any component is added, so Wake finds it outside the
        // scene and no prefab script gets Awake.
        GameObject car = Engine.Asset(new GameObject("Car " + id));
        car.tag = "Player";
        RCC_CarControllerV3 controller = car.AddComponent<RCC_CarControllerV3>();
        // The figures grow in steps with the id: car 0 has top speed 180 and mass 1100, and car 6
        // has 330 and 1700.
        controller.maxspeed = 180 + 25 * id;
        controller.maxEngineRPM = 3000 + 250 * id;
        controller.engineTorque = 1500 + 400 * id;
        controller.brakeTorque = 2000 + 200 * id;
        Rigidbody body = car.AddComponent<Rigidbody>();
        body.mass = 1100 + 100 * id;
        car.AddComponent<Collider>();
        car.AddComponent<ScoreDrift>();
        ColorLoader colors = car.AddComponent<ColorLoader>();
        colors.Colors = Palette;
        colors.mat = new Material { name = "Car " + id + " paint" };
        colors.CarID = "" + id;
        HitWheels wheels = car.AddComponent<HitWheels>();
        wheels.FL = car.AddComponent<WheelCollider>();
        wheels.FR = car.AddComponent<WheelCollider>();
        wheels.RL = car.AddComponent<WheelCollider>();
        wheels.RR = car.AddComponent<WheelCollider>();
        wheels.body = body;
        return car;
    }

    static void Menu()
    {
        // Runs while Engine.loading is set, so AddComponent wakes nothing and every field below is
        // in place before Load calls Awake.
        GameObject menu = Slot("Menu");
        Fill(menu.AddComponent<InGame>(), "title_panel", "select_language");
        MenuScript script = menu.AddComponent<MenuScript>();
        script.Cars.AddRange(Cars);
        script.point = Slot("Showroom point").transform;
        script.camera = Slot("Menu camera").AddComponent<MenuCamera>();
        script.cost_cars = new[] { 2000, 5000, 9000, 14000, 20000, 28000, 40000 };
        script.car_power = new[] { 150, 220, 290, 360, 450, 560, 700 };
        script.cost_tracks = new[] { 1000, 2000, 3000, 4500, 6000, 8000, 10000, 15000 };
        script.Trackobj = Enumerable.Range(0, 8).Select(i => Slot("Track preview " + i)).ToArray();
        for (int i = 1; i < 8; i++)
        {
            script.Trackobj[i].SetActive(false);
        }
        // Fill runs after the prices, previews, point and camera are set, so it skips those
        // fields. The names listed here are the slots that start hidden.
        Fill(script, "options_panel", "back_garage_btn", "panel_mode", "track_panel", "next_track_btn", "play_btn",
            "back_mode_btn", "buy_car_panel", "buy_track_panel", "panel_not_money", "loading", "panel_background",
            "slider_obj", "back_setting_btn", "time_drift_ok", "slalom_ok", "checkpoint_ok", "training_ok",
            "game_story_ok", "open_map_btn");
        Fill(menu.AddComponent<CustomizeWindows>(), "customize_panel");
        Fill(menu.AddComponent<LanguageScript>());
        Fill(menu.AddComponent<Money>());
        Fill(menu.AddComponent<SettingsControls>(), "button_off", "steering_on", "accelerometer_on");
        menu.AddComponent<ColorPicker>().Colors = Palette;
    }

    static void Track()
    {
        GameObject spawn = new GameObject("Spawn point");
        spawn.transform.position = new Vector3(0, 1, 0);
        spawn.AddComponent<GizmoObject>().GizmoColor = new Color(0, 1, 0);
        Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
        spawner.spawnLocations = new[] { spawn.transform };
        spawner.spawnPrefabs = Cars;
        spawner.spawnClonePrefabs = new GameObject[Cars.Length];

        GameObject track = new GameObject("Track");
        PlayManager man = Fill(track.AddComponent<PlayManager>(), "winner_panel", "loser_panel");
        man.money = Fill(track.AddComponent<Money>());
        Fill(track.AddComponent<LanguageGameTrack>());
        Fill(track.AddComponent<Timer>()).minutes = 2;
        Fill(track.AddComponent<TimeSlow>(), "Slow_btn");
        Fill(track.AddComponent<Setting_panel>(), "arrow_off", "steer_on", "steering");
        Place<Finish>("Finish", 0, -5).man = man;
        for (int i = 1; i <= 3; i++)
        {
            Place<Trigger_block>("Block " + i, 10 * i, 50);
            Place<TriggerCircle>("Circle " + i, -10 * i, 60);
            Place<FlagPoint>("Flag " + i, 20 * i, 70);
        }
        Place<FlagCheckPoint>("Checkpoint flag", 30, 80);
        // At x 40.4 the checkpoint saves X as 40 once RoundToInt is applied, and its 90° turn
        // about y becomes man.trans = 90.
        Trigger_checkpoint checkpoint = Place<Trigger_checkpoint>("Checkpoint", 40.4f, 25);
        checkpoint.transform.rotation = Quaternion.Euler(0, 90, 0);
        checkpoint.man = man;
        Place<SpawnInCheckpoint>("Respawn zone", 0, -100).man = man;
        Fill(Place<SoundScript>("Sound zone", 60, 90), "sound");
    }

    static T Place<T>(string name, float x, float z) where T : MonoBehaviour, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, 0, z);
        return gameObject.AddComponent<T>();
    }

    // A UI object of the scene.
    static GameObject Slot(string name, bool active = true)
    {
        GameObject slot = new GameObject(name);
        slot.SetActive(active);
        return slot;
    }

    /// <summary>
    /// Gives each empty UI slot of a script an object of its own (the named ones start inactive),
    /// each string array a word per language and each font array the scene's fonts. playerObj is
    /// found at run time, not stored in the scene.
    /// </summary>
    static T Fill<T>(T script, params string[] inactive)
    {
        // Only public instance fields are visited. A field that already holds a value is left
        // alone, and so is playerObj.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.GetValue(script) != null || field.Name == "playerObj")
                continue;
            if (field.FieldType == typeof(string[]))
                field.SetValue(script, Languages.Select(l => field.Name.Replace("_str", "") + " (" + l + ")").ToArray());
            else if (field.FieldType == typeof(Font[]))
                field.SetValue(script, Fonts);
            else if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Slot(field.Name, !inactive.Contains(field.Name)));
            else if (field.FieldType == typeof(Text[]))
                field.SetValue(script, Enumerable.Range(0, 5).Select(i => Slot(field.Name + i).AddComponent<Text>()).ToArray());
            else if (field.FieldType.Namespace == "UnityEngine.UI")
                field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(Slot(field.Name), null));
        }
        return script;
    }
}
