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

    void Enter<T>(string message = "OnTriggerEnter", Collider other = null) where T : Component => Find<T>().gameObject.SendMessage(message, other ?? carCollider);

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
        car.GetComponent<ScoreDrift>().total_points = 250.7f;
        Enter<Finish>();
        Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.False(car.GetComponent<ScoreDrift>().enabled);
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
        Enter<Finish>();
        Engine.Frames(60);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.False(man.winner_panel.activeSelf);
    }

    [Fact]
    public void CheckpointRespawnsTheCarAboveItTurnedToItsHeading()
    {
        Enter<Trigger_checkpoint>();
        Engine.Frame();
        Enter<SpawnInCheckpoint>();
        Assert.Equal((40f, 3f, 25f), (car.transform.position.x, car.transform.position.y, car.transform.position.z));
        Assert.Equal(90f, car.transform.eulerAngles.y);
    }
}
