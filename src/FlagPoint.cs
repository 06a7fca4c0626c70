/*
 * Removes this trigger object two seconds after a car tagged Player, Player_Car or Untagged leaves
 * it, and each frame copies the stored pointflags value into point_flags; entering only sets the
 * private check flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VacuumShaders.TerrainToMesh;

public class FlagPoint : MonoBehaviour
{
	bool check;
	public int point_flags = 0;
	void Start()
	{

	}

	void Update()
	{
		point_flags = PlayerPrefs.GetInt("pointflags");
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" || other.tag == "Untagged" || other.tag == "Player_Car")
		{
			check = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player" || other.tag == "Untagged" || other.tag == "Player_Car")
		{
			StartCoroutine(Exit_trig());
		}
	}

	IEnumerator Exit_trig()
	{
		yield return new WaitForSeconds(2f);
		Destroy(this.gameObject);
	
	}


}
