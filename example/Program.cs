// The start: does the engine's part and no more. It loads the menu on a first launch, taps what a
// player taps, runs frames and sends the trigger messages that physics would, printing after each
// step what the screen shows, from the language picker to the reward at the finish.
using System;
using UnityEngine;

// The walk runs as top-level statements whose return value is the process exit code: 0 when every
// step completes, and 1 after any exception, which is printed whole to standard error.
try
{
    Walk();
    return 0;
}
catch (Exception e)
{
    Console.Error.WriteLine("The walk stopped: " + e);
    return 1;
}

static void Walk()
{
    // Builders must be registered before Load, which looks the index up in the same table. Load(0)
    // builds and wakes the menu, and the first Frame runs every Start before any Update.
    Scenes.Register();
    Engine.Load(0);
    Engine.Frame();
    InGame inGame = Scenes.Find<InGame>();
    LanguageScript language = Scenes.Find<LanguageScript>();
    Console.WriteLine($"First launch: language picker shown {inGame.select_language.activeSelf}, title \"{inGame.title_lang.text}\", quality level {QualitySettings.GetQualityLevel()}");
    inGame.SelectLanguage(1);
    language.SelectLanguage(1);
    inGame.SelectPanel();
    Engine.Frame();
    Console.WriteLine($"Language 1 picked: picker shown {inGame.select_language.activeSelf}, title \"{inGame.title_lang.text}\", buy button \"{language.unlock_car_txt.text}\" in {language.unlock_car_txt.font}");

    MenuScript menu = Scenes.Find<MenuScript>();
    Money money = Scenes.Find<Money>();
    Console.WriteLine($"Garage: {menu.playerObj.name}, price {menu.price_car_text.text}, money {money.money_text.text}, speed bar {menu.VehicleSpeed.value}, weight bar {menu.VehicleWeight.value}");
    menu.ShowBuyPanel_car();
    Console.WriteLine($"Buy panel: {menu.car_price.text}");
    menu.BuyCar();
    Engine.Frame();
    Console.WriteLine($"Car bought: next button shown {menu.next_mode_btn.activeSelf}, money {money.money_text.text}");
    Scenes.Find<ColorPicker>().SetColor(2);
    Console.WriteLine($"Colour 2: {menu.playerObj.GetComponent<ColorLoader>().mat.color}");

    menu.NextMode_btn();
    menu.SelectMode(1);
    menu.NextTrack_btn();
    Console.WriteLine($"Mode 1, tracks: track {MenuScript.TrackIndex + 1}, price {menu.price_track_text.text}");
    menu.ShowBuyPanel_track();
    menu.Buy_Track();
    Engine.Frame();
    Console.WriteLine($"Track bought: play button shown {menu.play_btn.activeSelf}, money {money.money_text.text}");
    menu.PlayGame();
    // Each Frame moves the pending load operation forward. The menu's progress text is printed
    // until Engine.Load swaps in the track and changes sceneIndex.
    while (Engine.sceneIndex == 0)
    {
        Console.WriteLine($"Loading: {menu.progressText.text}");
        Engine.Frame();
    }

    // One more frame runs the track's Start methods. The prefabs in Scenes.Cars are kept out of
    // the scene list, so the Player tag lookup can only find a copy placed in the scene.
    Engine.Frame();
    GameObject car = GameObject.FindGameObjectWithTag("Player");
    Console.WriteLine($"Track {Engine.sceneIndex}: {car.name} at {car.transform.position} in {car.GetComponent<ColorLoader>().mat.color}");
    // 100 frames of the default 0.02 s make the 2 s in the printout, as long as the time scale
    // stays 1.
    Engine.Frames(100);
    Console.WriteLine($"Timer after 2 s: {Scenes.Find<Timer>()._text.text}");
    // FindObjectsOfType returns a fresh array, so a block that removes itself on the message does
    // not disturb the loop. complete turns true on the next Update only if no active Trigger_block
    // remains.
    foreach (Trigger_block block in UnityEngine.Object.FindObjectsOfType(typeof(Trigger_block)))
    {
        block.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    }
    Engine.Frame();
    Console.WriteLine($"Through the blocks: race complete {Scenes.Find<PlayManager>().complete}");
    // The velocity lies along the car's own unit right vector, so at time scale 1 ScoreDrift adds
    // 12 × 0.02 = 0.24 points a frame, or 36 points over 150 frames.
    car.GetComponent<Rigidbody>().velocity = car.transform.right * 12;
    Engine.Frames(150);
    Console.WriteLine($"Drifting 3 s at 12 m/s sideways: {car.GetComponent<ScoreDrift>().total_points:F0} points");
    Scenes.Find<Finish>().gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    Engine.Frames(55);
    Console.WriteLine($"A second after the finish: winner panel shown {Scenes.Find<PlayManager>().winner_panel.activeSelf}, money {Scenes.Find<PlayManager>().money.money_text.text}, time scale {Time.timeScale}");
}
