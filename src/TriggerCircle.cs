using UnityEngine;
using System.Collections;

public class TriggerCircle : MonoBehaviour {

    public bool check;
    public int point_circle;

    // Use this for initialization
    void Start () {
        point_circle = 0;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The first qualifying entry adds 1 to the saved "pointcircle" total, so a car with several
    /// colliders counts once.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Untagged" || other.tag == "Player_Car")
        {
            check = true;
            if (point_circle == 0)
            {
                point_circle = 1;

                PlayerPrefs.SetInt("pointcircle", PlayerPrefs.GetInt("pointcircle", 0) + point_circle);
            }

        }
        else
        {
            check = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Untagged" || other.tag == "Player_Car")
        {
            StartCoroutine(Exit_trig());
            
        }

    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so at 0.25 speed this takes 8 real seconds, and at 0 it
    /// never finishes.
    /// </summary>
    IEnumerator Exit_trig()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }





}
