/*
 * Every ten seconds, spawns a random prefab at a random gate.
 */
using UnityEngine;

public class arena : MonoBehaviour {
	public GameObject[] spawn;
	public GameObject[] gate;
    public Transform spawnloc;
	public bool spawnstuff;
	public float timer;
	// Use this for initialization
	void Start () {
		timer = 10.0f;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (timer <= 0) {
			// Integer Random.Range excludes the top, so spawnIndex is 0 to 4 and gateIndex 0 to 3.
			int spawnIndex = Random.Range (0, 5);
			int gateIndex = Random.Range (0, 4);
			spawnloc = gate [gateIndex].transform;
			
			Instantiate (spawn [spawnIndex], spawnloc.position, spawnloc.rotation);
			timer = timer + 10;
		}
		else{
			spawnloc = this.transform;
		}
		timer = timer - Time.deltaTime;
	}
}
