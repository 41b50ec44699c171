/*
 * Hides four cups at start, then reveals them one by one as elapsed time passes 20, 30, 40 and 50
 * seconds.
 */
using UnityEngine;

public class cupact : MonoBehaviour {
	public GameObject[] cup;
	public float spawn;
	private int count = -1;

	// Use this for initialization
	void Start () {
		cup [0].SetActive (false);
		cup [1].SetActive (false);
		cup [2].SetActive (false);
		cup [3].SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
	
		spawn = spawn + Time.deltaTime;
		// count records how many are shown, so each cup turns on once; after a long frame several
		// can turn on in the same Update.
		if (spawn >= 20 && count < 0) {
			cup [0].SetActive (true);
			count = count + 1;
		}
		if (spawn >= 30 && count < 1) {
			cup [1].SetActive (true);
			count = count + 1;
		}
		if (spawn >= 40 && count < 2) {
			cup [2].SetActive (true);
			count = count + 1;
		}
		if (spawn >= 50 && count < 3) {
			cup [3].SetActive (true);
			count = count + 1;
		}
	}
}
