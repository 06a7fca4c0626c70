using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Finish : MonoBehaviour
{
	public bool finish = false;
	public PlayManager man;
	public int mode;
	[Header("Enter")]
	public int enter = 0;
	public int enter_money = 0;
	int point_flags;
	

	void Start()
	{
		mode = PlayerPrefs.GetInt("TrackMode");
		enter = PlayerPrefs.GetInt("Enter");
	}

	void Update()
	{
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Untagged" || other.tag == "Player_Car" )
        {
			// Crossing this trigger ends the race only once man.complete is true, and only the first
			// time; earlier crossings, and further colliders or crossings after it, do nothing.
			if(man.complete && !finish)
			{
				finish = true;
				man.playerObj.GetComponent<RCC_CarControllerV3>().canControl = false;
				man.playerObj.GetComponent<RCC_CarControllerV3>().engineRunning = false;
				man.playerObj.GetComponent<RCC_CarControllerV3>().speed = 0.0f;
				man.playerObj.GetComponent<ScoreDrift>().enabled = false;
				
							
				StartCoroutine(Panel_winner());
			}
        }
    }
	
	IEnumerator Panel_winner()
	{
		yield return new WaitForSeconds(1f);
		man.WinReward();
		// This slows the scene to 1% speed instead of pausing it, and it stays that way until
		// Time.timeScale is set again.
		Time.timeScale = 0.01f;
	}

	IEnumerator Panel_loser()
	{
		yield return new WaitForSeconds(1f);
		man.LoseReward();
		Time.timeScale = 0.01f;
	}
}
