/*
 * Checks the track scene, build index 1, by driving its scripts directly. The tests fire triggers
 * with SendMessage, the way physics would, passing the Player-tagged car's collider unless they
 * give another. Engine.Frames moves time on so that delayed actions take place. Tests that need
 * stored settings or another scene first set PlayerPrefs or static fields and then call Load
 * again.
 */
using UnityEngine;
using Xunit;

public class TrackTests : SceneTest
{
    readonly GameObject car;
    readonly Collider carCollider;
    readonly PlayManager man;

    public TrackTests() : base(1)
    {
        car = GameObject.FindGameObjectWithTag("Player");
        carCollider = car.GetComponent<Collider>();
        man = Find<PlayManager>();
    }

    /// <summary>
    /// Sends a trigger message to the first object carrying T; tests pass a wheel collider or a
    /// stray object as other to check which colliders count.
    /// </summary>
    void Enter<T>(string message = "OnTriggerEnter", Collider other = null) where T : Component => Find<T>().gameObject.SendMessage(message, other ?? carCollider);

    /// <summary>
    /// Enters every Trigger_block with the car and runs a frame, which is the state the finish
    /// needs before it pays.
    /// </summary>
    void PassBlocks()
    {
        foreach (Trigger_block block in Object.FindObjectsOfType(typeof(Trigger_block)))
            block.gameObject.SendMessage("OnTriggerEnter", carCollider);
        Engine.Frame();
    }

    [Fact]
    public void FinishPaysTheDriftPointsOnceTheBlocksAreGone()
    {
        PassBlocks();
        // 250.7 points should pay 250, so the fraction is dropped; the second finish entry, by the
        // front right wheel, must not pay again.
        car.GetComponent<ScoreDrift>().total_points = 250.7f;
        Enter<Finish>();
        Enter<Finish>(other: car.GetComponent<HitWheels>().FR);
        Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.False(car.GetComponent<ScoreDrift>().enabled);
        // The payment waits: there is still none 45 frames after the finish, and by 55 frames 250
        // has been added, the winner panel shows and time is nearly stopped at 0.01.
        Engine.Frames(45);
        Assert.Equal(6000, PlayerPrefs.GetInt("TotalMoney"));
        Engine.Frames(10);
        Assert.Equal(6250, PlayerPrefs.GetInt("TotalMoney"));
        Assert.True(man.winner_panel.activeSelf);
        Assert.Equal(0.01f, Time.timeScale);
    }

    [Fact]
    public void FinishBeforeTheBlocksAreGoneDoesNothing()
    {
        // With the blocks not passed, the finish neither takes control from the car nor shows the
        // winner panel, even after 60 frames.
        Enter<Finish>();
        Engine.Frames(60);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.False(man.winner_panel.activeSelf);
    }

    [Fact]
    public void CheckpointRespawnsTheCarAboveItTurnedToItsHeading()
    {
        // The frame lets the checkpoint entry take effect before the respawn trigger puts the car
        // at 40, 3, 25, facing 90 degrees about y.
        Enter<Trigger_checkpoint>();
        Engine.Frame();
        Enter<SpawnInCheckpoint>();
        Assert.Equal((40f, 3f, 25f), (car.transform.position.x, car.transform.position.y, car.transform.position.z));
        Assert.Equal(90f, car.transform.eulerAngles.y);
    }

    [Fact]
    public void SpawnerPutsTheMenuCarInItsSavedColourAtTheSpawnPoint()
    {
        // Scene 2 spawns the car chosen in the menu: CarIndex 4 with CarColor4 set to 6 gives Car
        // 4 in palette colour 6 at height 1, held as PlayManager's player.
        MenuScript.CarIndex = 4;
        PlayerPrefs.SetInt("CarColor4", 6);
        Load(2);
        GameObject spawned = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Car 4(Clone)", spawned.name);
        Assert.Equal(1f, spawned.transform.position.y);
        Assert.Equal(Scenes.Palette[6], spawned.GetComponent<ColorLoader>().mat.color);
        Assert.Same(spawned, Find<PlayManager>().playerObj);
    }

    [Fact]
    public void TrackTextsAndFontsFollowTheStoredLanguage()
    {
        // Language 2 is stored before the reload, so the track scene reads it at start.
        PlayerPrefs.SetInt("language", 2);
        Load(1);
        LanguageGameTrack language = Find<LanguageGameTrack>();
        Assert.Equal("kmh (ko)", language.kmh_txt.text);
        Assert.Equal("restart_btn (ko)", language.restart_btn_txt[1].text);
        Assert.Equal(Scenes.Fonts[2], language.control_txt.font);
    }

    [Fact]
    public void TimerCountsDownTakesAMinuteAndHoldsAtZero()
    {
        Timer timer = Find<Timer>();
        Engine.Frames(50);
        Assert.Equal("2:57", timer._text.text);
        // After 50 frames the display reads 2:57, so 2 minutes remain; zeroed seconds borrow a
        // minute, giving 1:59 in one frame, and at 0:00 the timer stays there.
        timer.seconds = 0;
        Engine.Frame();
        Assert.Equal((1f, 59f), (timer.minutes, timer.seconds));
        timer.minutes = 0;
        timer.seconds = 0;
        Engine.Frames(3);
        Assert.Equal("0:00", timer._text.text);
        Assert.Equal((0f, 0f), (timer.minutes, timer.seconds));
    }

    [Fact]
    public void SlowMotionRunsAtAQuarterAndBack()
    {
        TimeSlow slow = Find<TimeSlow>();
        // The slow button sets time scale 0.25 and the time button restores 1, each showing its
        // own button.
        slow.SlowButton();
        Assert.Equal(0.25f, Time.timeScale);
        Assert.True(slow.Slow_btn.activeSelf);
        slow.TimeButton();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(slow.Time_btn.activeSelf);
    }

    [Fact]
    public void ControlToggleSavesTheModeAndASecondTapOnlyPauses()
    {
        Setting_panel panel = Find<Setting_panel>();
        // The arrow button pauses the game without saving a control mode. The steer button shows
        // the wheel, hides the left arrow and saves steering, which the reloaded panel reflects.
        panel.Arrow_btn();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(PlayerPrefs.HasKey("Control"));
        panel.Steer_btn();
        Assert.True(panel.steering.activeSelf);
        Assert.False(panel.left.activeSelf);
        Assert.Equal("steering", PlayerPrefs.GetString("Control"));
        Load(1);
        Assert.True(Find<Setting_panel>().steer_on.activeSelf);
        Assert.False(Find<Setting_panel>().arrow_on.activeSelf);
    }

    [Fact]
    public void BlocksCirclesAndFlagsCountTheCarAndGoAfterTheirDelaysOnScaledTime()
    {
        // Entering one block stores Enter as 1 and leaves 2 blocks. A Finish-tagged ball does not
        // count for the circle. The car scores one point at the circle and one at the flag, and
        // its front right wheel adds none.
        Enter<Trigger_block>();
        Assert.Equal(1, PlayerPrefs.GetInt("Enter"));
        Assert.Equal(2, Object.FindObjectsOfType(typeof(Trigger_block)).Length);
        Enter<TriggerCircle>(other: new GameObject("Ball") { tag = "Finish" }.AddComponent<Collider>());
        Assert.False(PlayerPrefs.HasKey("pointcircle"));
        TriggerCircle circle = Find<TriggerCircle>();
        Enter<TriggerCircle>();
        Enter<TriggerCircle>(other: car.GetComponent<HitWheels>().FR);
        Enter<TriggerCircle>("OnTriggerExit");
        Enter<FlagCheckPoint>();
        Enter<FlagCheckPoint>(other: car.GetComponent<HitWheels>().FR);
        Enter<FlagPoint>("OnTriggerExit");
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("pointcircle"), PlayerPrefs.GetInt("point_checkpoint")));
        // At half time scale the flag checkpoint is still there after 60 frames and gone by 110,
        // while the circle lasts until 210 and one flag point goes with it; the delays run on
        // scaled time.
        Time.timeScale = 0.5f;
        Engine.Frames(60);
        Assert.Single(Object.FindObjectsOfType(typeof(FlagCheckPoint)));
        Engine.Frames(50);
        Assert.Empty(Object.FindObjectsOfType(typeof(FlagCheckPoint)));
        Assert.Equal(3, Object.FindObjectsOfType(typeof(FlagPoint)).Length);
        Assert.Contains(circle, Object.FindObjectsOfType(typeof(TriggerCircle)));
        Engine.Frames(100);
        Assert.Equal(2, Object.FindObjectsOfType(typeof(FlagPoint)).Length);
        Assert.DoesNotContain(circle, Object.FindObjectsOfType(typeof(TriggerCircle)));
    }

    [Fact]
    public void DriftScoresOnlyASidewaysSlide()
    {
        ScoreDrift score = car.GetComponent<ScoreDrift>();
        Rigidbody body = car.GetComponent<Rigidbody>();
        // 0.5 sideways against 30 forward scores nothing over 50 frames, while 10 sideways scores
        // 10 points, to three decimals, over the next 50.
        body.velocity = new Vector3(0.5f, 0, 30);
        Engine.Frames(50);
        Assert.Equal(0f, score.total_points);
        body.velocity = new Vector3(10, 0, 30);
        Engine.Frames(50);
        Assert.Equal(10f, score.total_points, 3);
    }

    [Fact]
    public void OneWheelOffTheGroundGivesTheHighDrag()
    {
        // Drag is 0.05 with every wheel grounded and 1.5 one frame after the front right wheel
        // leaves the ground.
        Assert.Equal(0.05f, car.GetComponent<Rigidbody>().drag);
        car.GetComponent<HitWheels>().FR.isGrounded = false;
        Engine.Frame();
        Assert.Equal(1.5f, car.GetComponent<Rigidbody>().drag);
    }

    [Fact]
    public void SoundPlaysWhileSomethingStaysInTheZone()
    {
        SoundScript zone = Find<SoundScript>();
        // The sound object is on while something stays in the zone and off once it leaves.
        Enter<SoundScript>("OnTriggerStay");
        Assert.True(zone.sound.activeSelf);
        Enter<SoundScript>("OnTriggerExit");
        Assert.False(zone.sound.activeSelf);
    }

    [Fact]
    public void GizmoDrawsATwoUnitRayForwardAndACubeOfItsSize()
    {
        GizmoObject gizmo = Find<GizmoObject>();
        // Turned 90 degrees about y with size 2, the gizmo is expected to draw a green ray from
        // height 1 reaching 2 units along x, with z rounded to hide float error, then a cube whose
        // matrix scale and size are both 2.
        gizmo.transform.rotation = Quaternion.Euler(0, 90, 0);
        gizmo.GizmoSize = 2;
        // Clears shapes recorded by earlier draws, so index 0 is the first shape of this call.
        Gizmos.drawn.Clear();
        gizmo.gameObject.SendMessage("OnDrawGizmos");
        var (shape, color, _, from, direction) = Gizmos.drawn[0];
        Assert.Equal(("ray", new Color(0, 1, 0), 1f), (shape, color, from.y));
        Assert.Equal((2f, 0f), (direction.x, System.MathF.Round(direction.z, 4)));
        var cube = Gizmos.drawn[1];
        Assert.Equal(("cube", 2f, 2f), (cube.shape, cube.matrix.scale.x, cube.size.x));
    }
}
