/*
 * Counts blocks hit. The first Player or Untagged collider to enter sets enter, adds 1 to the
 * saved "Enter" total and destroys this block.
 */
using UnityEngine;

public class Trigger_block : MonoBehaviour
{


    public bool enter;

    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {



        if (other.tag == "Player" || other.tag == "Untagged")
        {
            enter = true;
            PlayerPrefs.SetInt("Enter", PlayerPrefs.GetInt("Enter" , 0)+1);
            Destroy(gameObject);

        }
        else
        {
            enter = false;
        }

        

    }


}
