using UnityEngine;

public class SoundScript : MonoBehaviour {
    public GameObject sound;

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {

    }

    
    /// <summary>
    /// Any collider keeps the sound on; there is no tag check.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        
            sound.SetActive(true);
        
    }

    /// <summary>
    /// Any collider leaving turns it off, even if another is still inside.
    /// </summary>
    void OnTriggerExit(Collider col)
    {

        sound.SetActive(false);

    }
}   
