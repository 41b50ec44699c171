using UnityEngine;

public class Scoring : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collision adds one point, then the pickup is destroyed.
	/// </summary>
	void OnCollisionEnter () { //placed on the empty object
		Realscoringm.scoreSystem.AddScore(1); // call the object from realscoringm.cs that goes up by 1
		Destroy (this.gameObject);
	}

}
