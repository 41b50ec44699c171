/*
 * Activates the death object when something tagged Player collides; striking is only toggled by
 * the two period methods.
 */
using UnityEngine;

public class DamageFps : MonoBehaviour {
	public GameObject fps;
	public bool striking = false;
	public float damageAmount = 0.1f;
    public GameObject death;

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Player"){
		    death.SetActive(true);
        }
	}

	public void StartDamagePeriod()
	{
		striking = true;
	}

	public void EndDamagePeriod()
	{
		striking = false;
	}
}
