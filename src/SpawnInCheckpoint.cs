/*
 * Returns the player to a saved checkpoint on contact. Update copies the saved integers X, Y and Z
 * into x, y and z each frame. Entering the trigger moves man.playerObj there, 3 units higher, with
 * yaw man.trans.
 */
using UnityEngine;

public class SpawnInCheckpoint : MonoBehaviour {
    public float x;
    public float y;
    public float z;
    public PlayManager man;
    public Vector3 pos;
    Trigger_checkpoint check;


    void Start () {
		
	}
	
	void Update () {
        // Missing keys read as 0, so with nothing saved the player goes to (0, 3, 0).
        x = PlayerPrefs.GetInt("X", 0);
        y = PlayerPrefs.GetInt("Y", 0);
        z = PlayerPrefs.GetInt("Z", 0);
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Untagged")
        {
            man.playerObj.transform.position = new Vector3(x, y+3, z);
            man.playerObj.transform.rotation = Quaternion.Euler(0, man.trans, 0);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag != "Player"&& other.tag == "Untagged")
        {
            
        }
    }




}
