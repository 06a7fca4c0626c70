using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlagCheckPoint : MonoBehaviour
{
	public bool check;
	public int point_chekpoint;
	void Start()
	{
		point_chekpoint = 0;
	}

	void Update()
	{

	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" || other.tag == "Untagged" || other.tag == "Player_Car")
		{
			check = true;
			// Only the first entry adds one to the stored total, which starts from 0 when the key
			// is missing, so a car with several colliders counts once.
			if (point_chekpoint == 0)
			{
				point_chekpoint = 1;
				PlayerPrefs.SetInt("point_checkpoint", PlayerPrefs.GetInt("point_checkpoint",0)+point_chekpoint);
				StartCoroutine(Exit_trig());
			}


		}
		else
		{
			check = false;
		}
	}

	IEnumerator Exit_trig()
	{
		yield return new WaitForSeconds(1f);
		Destroy(this.gameObject);
	}
}
