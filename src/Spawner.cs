using UnityEngine;

public class Spawner : MonoBehaviour {

    public Transform[] spawnLocations;
    public GameObject[] spawnPrefabs;
    public GameObject[] spawnClonePrefabs;
    public int id_car;
    public int id_location;
    

    // Use this for initialization
    void Start () {
        // A saved "CarID" takes priority. MenuScript.CarIndex is used only when no key exists.
        id_car = PlayerPrefs.GetInt("CarID",MenuScript.CarIndex);
        SpawnObjects(id_car);
        
	}
	
	// Update is called once per frame
	void Update () {
	        
	}

    void SpawnObjects(int id)
    {
            // id indexes both prefab arrays, so each needs at least id+1 entries. The spawn uses
            // zero rotation.
            spawnClonePrefabs[id] = Instantiate(spawnPrefabs[id], spawnLocations[id_location].transform.position, Quaternion.identity);

    }
}
