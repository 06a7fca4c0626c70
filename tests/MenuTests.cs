/*
 * Checks the main menu scene, build index 0, by calling menu methods the way buttons would and
 * asserting on saved PlayerPrefs values, active panels, texts and the objects on show. Each test
 * begins from the first launch that the SceneTest constructor sets up. Engine.Frame runs one more
 * frame so that work put off to it, such as a garage rebuild or a load step, takes effect before
 * the asserts. Load(0) restarts the scene to check what the saved data keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Looked up once, after the base constructor has loaded scene 0, so it is the first scene's
    /// MenuScript; tests that reload the scene call Find again instead of using it.
    /// </summary>
    readonly MenuScript menu;

    public MenuTests() : base(0)
    {
        menu = Find<MenuScript>();
    }

    /// <summary>
    /// Names of every ScoreDrift object present, used as the list of cars on show; a garage showing
    /// only car 0 gives the one-element array Car 0(Clone).
    /// </summary>
    static string[] ShowroomCars() => Object.FindObjectsOfType(typeof(ScoreDrift)).Select(s => ((ScoreDrift)s).gameObject.name).ToArray();

    [Fact]
    public void FirstLaunchShowsThePickerOnceStoresLanguageZeroAndQualityFour()
    {
        InGame inGame = Find<InGame>();
        // On a first launch the language picker is open, with language 0 and quality level 4
        // already stored.
        Assert.True(inGame.select_language.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("language"));
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        // Picking language 2 and closing the picker should relabel the title texts by the next
        // frame; the expected texts end in (ko) for language 2.
        inGame.SelectLanguage(2);
        inGame.SelectPanel();
        Engine.Frame();
        Assert.Equal("title_lang (ko)", inGame.title_lang.text);
        Assert.Equal("title_btn (ko)", inGame.title_btn.text);
        Assert.False(inGame.select_language.activeSelf);
        // The picker stays hidden after a restart, so the choice made above must have been saved,
        // not only held in memory.
        Load(0);
        Assert.False(Find<InGame>().select_language.activeSelf);
    }

    [Fact]
    public void MenuTextsAndFontsFollowTheLanguageAndFallBackToOne()
    {
        LanguageScript language = Find<LanguageScript>();
        // Language 1 gives the ru texts and Scenes.Fonts[1]; switching back to 0 gives the en
        // texts and font 0.
        language.SelectLanguage(1);
        Assert.Equal("buy (ru)", language.unlock_track_txt.text);
        Assert.Equal("upgrade (ru)", language.upgrade_txt[4].text);
        Assert.Equal(Scenes.Fonts[1], menu.price_car_text.font);
        language.SelectLanguage(0);
        Assert.Equal("next (en)", language.next_txt[1].text);
        Assert.Equal(Scenes.Fonts[0], menu.price_car_text.font);

        // Wipes the saved data and reloads with InGame disabled before any frame runs, so its
        // first-launch picker plays no part; the language script alone must then store 1 and show
        // the ru texts.
        PlayerPrefs.DeleteAll();
        Engine.Load(0);
        Find<InGame>().enabled = false;
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        Assert.Equal("cost (ru)", Find<LanguageScript>().cost_txt.text);
    }

    [Fact]
    public void MoneyStartsAt6000AndIsAddedAndCleared()
    {
        Money money = Find<Money>();
        // A first launch shows 6000; AddMoney(250) makes 6250, and ClearMoney returns to 6000, not
        // to zero.
        Assert.Equal("6000 $", money.money_text.text);
        money.AddMoney(250);
        Assert.Equal("6250 $", money.money_text.text);
        money.ClearMoney();
        Assert.Equal("6000 $", money.money_text.text);
        // The start_game key has to exist once the scene has started.
        Assert.True(PlayerPrefs.HasKey("start_game"));
    }

    [Fact]
    public void GarageWrapsBothWaysAndShowsOneCarWithItsPriceOrOwnedButtons()
    {
        // Car 0 is the only car on show, with its drift scoring off in the garage; as it is
        // unowned, its price 2000 and the unlock button show and the next-mode button stays
        // hidden.
        Assert.Equal(new[] { "Car 0(Clone)" }, ShowroomCars());
        Assert.False(menu.playerObj.GetComponent<ScoreDrift>().enabled);
        Assert.Equal("2000 $", menu.price_car_text.text);
        Assert.True(menu.unlock_car_btn.activeSelf);
        Assert.False(menu.next_mode_btn.activeSelf);
        // The three sliders hold car 0's speed, weight and power.
        Assert.Equal((180f, 1100f, 150f), (menu.VehicleSpeed.value, menu.VehicleWeight.value, menu.VehiclePower.value));

        // Going back from car 0 wraps to car 6; after the frame exactly one car and one MenuScript
        // exist, SetCar stores 6 and the price and power show car 6's values.
        menu.PrevCar();
        Engine.Frame();
        Assert.Equal(new[] { "Car 6(Clone)" }, ShowroomCars());
        Assert.Single(Object.FindObjectsOfType(typeof(MenuScript)));
        Assert.Equal(6, PlayerPrefs.GetInt("SetCar"));
        Assert.Equal("40000 $", menu.price_car_text.text);
        Assert.Equal(700f, menu.VehiclePower.value);
        // Once car 0 is marked as bought, moving forward from car 6 wraps to car 0 and shows the
        // owned buttons, with no frame needed for the swap.
        PlayerPrefs.SetInt("car0_buy", 1);
        menu.NextCar();
        Assert.Equal(new[] { "Car 0(Clone)" }, ShowroomCars());
        Assert.True(menu.next_mode_btn.activeSelf);
        Assert.False(menu.unlock_car_btn.activeSelf);
    }

    [Fact]
    public void BuyingACarPaysItsPriceOrShowsTheNotEnoughMoneyPanel()
    {
        // Opening the buy panel hides the next-car button, and closing it brings that button back.
        menu.ShowBuyPanel_car();
        Assert.Equal("2000 $", menu.car_price.text);
        Assert.False(menu.next_car.activeSelf);
        menu.Close_buy_cars();
        Assert.False(menu.buy_car_panel.activeSelf);
        Assert.True(menu.next_car.activeSelf);
        menu.ShowBuyPanel_car();
        // Buying car 0 out of 6000 leaves 4000 in TotalMoney and stores car0_buy as 1.
        menu.BuyCar();
        Assert.Equal((4000, 1), (PlayerPrefs.GetInt("TotalMoney"), PlayerPrefs.GetInt("car0_buy")));
        Assert.True(menu.next_mode_btn.activeSelf);
        Assert.False(menu.buy_car_panel.activeSelf);

        // Car 6 costs 40000, more than the 4000 left, so BuyCar only opens panel_not_money and
        // changes neither the money nor car6_buy.
        menu.PrevCar();
        menu.BuyCar();
        Assert.True(menu.panel_not_money.activeSelf);
        Assert.Equal((4000, 0), (PlayerPrefs.GetInt("TotalMoney"), PlayerPrefs.GetInt("car6_buy")));
        menu.Close_panel_not_money();
        Assert.False(menu.panel_not_money.activeSelf);
    }

    [Fact]
    public void EachCarKeepsItsOwnColourAfterARestart()
    {
        ColorPicker picker = Find<ColorPicker>();
        // Colour 3 reaches car 0's material at once; three NextCar calls then move to car 3, which
        // gets colour 5.
        picker.SetColor(3);
        Assert.Equal(Scenes.Palette[3], menu.playerObj.GetComponent<ColorLoader>().mat.color);
        menu.NextCar();
        menu.NextCar();
        menu.NextCar();
        picker.SetColor(5);
        // After the restart car 0 shows again, still in colour 3, so colours are stored per car;
        // four PrevCar calls wrap 0, 6, 5, 4, 3 back to car 3, whose colour 5 shows after a frame.
        Load(0);
        Assert.Equal(Scenes.Palette[3], Find<MenuScript>().playerObj.GetComponent<ColorLoader>().mat.color);
        Find<MenuScript>().PrevCar();
        Find<MenuScript>().PrevCar();
        Find<MenuScript>().PrevCar();
        Find<MenuScript>().PrevCar();
        Engine.Frame();
        Assert.Equal(Scenes.Palette[5], Find<MenuScript>().playerObj.GetComponent<ColorLoader>().mat.color);
    }

    [Fact]
    public void GameModeScreenStoresTheModeAndRoutesCareerToTheMap()
    {
        // The customize panel is opened first so the test can see NextMode_btn close it.
        Find<CustomizeWindows>().customize_panel.SetActive(true);
        menu.NextMode_btn();
        Assert.False(Find<CustomizeWindows>().customize_panel.activeSelf);
        Assert.True(menu.panel_mode.activeSelf);
        Assert.False(menu.prev_car.activeSelf);
        // Mode 4 is stored in TrackMode and ticks the checkpoint choice. Mode 5 sets GameCareer to
        // 1, leaves TrackMode at 4 and swaps the next-track button for the map button. After mode
        // 3, TrackMode still reads 4 and the next-track button returns.
        menu.SelectMode(4);
        Assert.Equal(4, PlayerPrefs.GetInt("TrackMode"));
        Assert.True(menu.checkpoint_ok.activeSelf);
        Assert.True(menu.next_track_btn.activeSelf);
        menu.SelectMode(5);
        Assert.Equal((4, 1), (PlayerPrefs.GetInt("TrackMode"), PlayerPrefs.GetInt("GameCareer")));
        Assert.True(menu.game_story_ok.activeSelf);
        Assert.False(menu.checkpoint_ok.activeSelf);
        Assert.True(menu.open_map_btn.activeSelf);
        Assert.False(menu.next_track_btn.activeSelf);
        menu.SelectMode(3);
        Assert.Equal(4, PlayerPrefs.GetInt("TrackMode"));
        Assert.True(menu.game_story_ok.activeSelf);
        Assert.False(menu.open_map_btn.activeSelf);
        Assert.True(menu.next_track_btn.activeSelf);

        // Back from the track panel returns to the mode panel, and back again to the garage, which
        // brings back the previous-car button.
        menu.NextTrack_btn();
        menu.BackMode_btn();
        Assert.True(menu.panel_mode.activeSelf);
        Assert.False(menu.track_panel.activeSelf);
        menu.BackGarage_btn();
        Assert.False(menu.panel_mode.activeSelf);
        Assert.True(menu.prev_car.activeSelf);
    }

    [Fact]
    public void TracksWrapBothWaysWithOnePreviewAndAreBoughtOrRefused()
    {
        // Track 0 costs 1000; going back wraps to track 7, with the static TrackIndex at 7 and the
        // saved TrackIndex one higher at 8, and only that track's preview of the eight is active.
        menu.NextTrack_btn();
        Assert.True(menu.track_panel.activeSelf);
        Assert.Equal("1000 $", menu.price_track_text.text);
        menu.PrevTrack();
        Assert.Equal((7, 8), (MenuScript.TrackIndex, PlayerPrefs.GetInt("TrackIndex")));
        Assert.Equal(new[] { 7 }, Enumerable.Range(0, 8).Where(i => menu.Trackobj[i].activeSelf));
        Assert.Equal("15000 $", menu.price_track_text.text);
        // Track 7 costs 15000, more than the 6000 of a first launch, so the purchase is refused
        // and nothing is saved.
        menu.Buy_Track();
        Assert.True(menu.panel_not_money.activeSelf);
        Assert.Equal((6000, 0), (PlayerPrefs.GetInt("TotalMoney"), PlayerPrefs.GetInt("track7_buy")));

        menu.NextTrack();
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 8).Where(i => menu.Trackobj[i].activeSelf));
        menu.ShowBuyPanel_track();
        Assert.Equal("1000 $", menu.track_price.text);
        Assert.False(menu.next_track.activeSelf);
        menu.Close_buy_tracks();
        Assert.False(menu.buy_track_panel.activeSelf);
        Assert.True(menu.next_track.activeSelf);
        // Buying track 0 takes 1000 of the 6000 and stores track0_buy, after which play replaces
        // the unlock button.
        menu.Buy_Track();
        Assert.Equal((5000, 1), (PlayerPrefs.GetInt("TotalMoney"), PlayerPrefs.GetInt("track0_buy")));
        Assert.True(menu.play_btn.activeSelf);
        Assert.False(menu.unlock_track_btn.activeSelf);
    }

    [Fact]
    public void PlayLoadsTheChosenTrackBehindTheLoadingBar()
    {
        // Two steps forward reach track 2. Play swaps the top panel for the loading screen. The
        // load reports 50% after one frame and, two frames later, has reached build index 3 with a
        // Spawner in it.
        menu.NextTrack();
        menu.NextTrack();
        menu.PlayGame();
        Assert.False(menu.top_panel.activeSelf);
        Assert.True(menu.loading.activeSelf);
        Engine.Frame();
        Assert.Equal("50%", menu.progressText.text);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(3, Engine.sceneIndex);
        Assert.NotNull(Find<Spawner>());
    }

    [Fact]
    public void OptionsSwitchAudioAndKeepThePickedQualityAfterARestart()
    {
        // Options and BackOptions swap the options panel with the settings button.
        menu.Options();
        Assert.True(menu.options_panel.activeSelf);
        Assert.False(menu.setting_btn.activeSelf);
        menu.BackOptions();
        Assert.False(menu.options_panel.activeSelf);
        Assert.True(menu.setting_btn.activeSelf);
        // Turning the audio toggle off and applying it pauses the AudioListener and stores OFF.
        menu.audioToggle.isOn = false;
        menu.UpdateAudio();
        Assert.True(AudioListener.pause);
        Assert.Equal("OFF", PlayerPrefs.GetString("Audio"));
        // Quality option 1 sets level 0; after the restart both the quality and the audio choice
        // still hold.
        menu.SelectQualityGame(1);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Load(0);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(Find<MenuScript>().audioToggle.isOn);
    }

    [Fact]
    public void ControlSettingsWriteRccSettingsAndASecondTapChangesNothing()
    {
        SettingsControls controls = Find<SettingsControls>();
        RCC_Settings settings = RCC_Settings.Instance;
        // With the type set to Keyboard first, a Button_control call on a first launch leaves it
        // unchanged.
        settings.controllerType = RCC_Settings.ControllerType.Keyboard;
        controls.Button_control();
        Assert.Equal(RCC_Settings.ControllerType.Keyboard, settings.controllerType);
        // Accelerometer control switches to the Mobile type with accelerometer steering. Steering
        // control trades that for the steering wheel and saves steering. A later Button_control
        // clears both flags, saves button and shows steering_off.
        controls.accelerometer_control();
        Assert.Equal(RCC_Settings.ControllerType.Mobile, settings.controllerType);
        Assert.True(settings.useAccelerometerForSteering);
        controls.steering_control();
        Assert.Equal((true, false), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
        Assert.Equal("steering", PlayerPrefs.GetString("Control"));
        Assert.False(controls.button_on.activeSelf);
        controls.Button_control();
        Assert.Equal((false, false), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
        Assert.Equal("button", PlayerPrefs.GetString("Control"));
        Assert.True(controls.steering_off.activeSelf);
    }

    [Fact]
    public void StoreLinksOpenTheDeveloperPageAndTheGamePage()
    {
        // Option 1 opens the store's developer page and option 2 the game's details page; only the
        // URL path is checked.
        menu.more_rate_games_btn(1);
        Assert.Contains("/store/apps/dev?id=", Application.openedURL);
        menu.more_rate_games_btn(2);
        Assert.Contains("/store/apps/details?id=", Application.openedURL);
    }
}
