using UnityEngine;

public class PlayManager : MonoBehaviour
{
    public GameObject playerObj;
    public bool complete;
    public float trans;
    public GameObject winner_panel;
    public GameObject loser_panel;
    public Money money;

    void Update()
    {
        // Spawner puts the car in the scene; the race is complete once every block is passed.
        if (playerObj == null)
        {
            playerObj = GameObject.FindGameObjectWithTag("Player");
        }
        complete = FindObjectsOfType(typeof(Trigger_block)).Length == 0;
    }

    public void WinReward()
    {
        winner_panel.SetActive(true);
        money.AddMoney((int)playerObj.GetComponent<ScoreDrift>().total_points);
    }

    public void LoseReward()
    {
        loser_panel.SetActive(true);
    }
}
