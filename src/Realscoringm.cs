/*
 * Keeps the score and a death count; Start puts this instance in the static scoreSystem, and each
 * AddScore refreshes scoreText and, at 10 or more, shows the two win objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class Realscoringm : MonoBehaviour {
	
	public static Realscoringm scoreSystem;
	public float score;
	public int deathScore;
	public UnityEngine.UI.Text scoreText;
	public GameObject youreWinner;
	public GameObject Ainsley;

	
	void Start() {
		scoreSystem = this;
	}


	public void AddScore(float amount) {
		score += amount;
		scoreText.text = score.ToString();


		if (score >= 10) {
			youreWinner.SetActive(true);
			Ainsley.SetActive(true);
					}


	}
}
