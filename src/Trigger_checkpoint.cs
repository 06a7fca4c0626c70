using UnityEngine;

public class Trigger_checkpoint : MonoBehaviour
{
    public PlayManager man;

    /// <summary>
    /// Saves this checkpoint as the place where SpawnInCheckpoint puts the car back: its position
    /// in whole units and its heading.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Untagged")
        {
            PlayerPrefs.SetInt("X", Mathf.RoundToInt(transform.position.x));
            PlayerPrefs.SetInt("Y", Mathf.RoundToInt(transform.position.y));
            PlayerPrefs.SetInt("Z", Mathf.RoundToInt(transform.position.z));
            man.trans = transform.eulerAngles.y;
        }
    }
}
