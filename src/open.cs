using UnityEngine;

public class open : MonoBehaviour {
    public GameObject score;
    public Animator door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so once score reaches 3 the open trigger is set again each frame.
		if (score.GetComponent<Realscoringm>().score >= 3) {
			door.SetTrigger("open");
	    }
	}

}
