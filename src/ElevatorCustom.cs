/*
 * When a Player-tagged collider hits it, this object moves up one unit on its local axis, once per
 * collision, but only while the platform is at or below height2.
 */
using UnityEngine;

public class ElevatorCustom : MonoBehaviour {


	public Transform height1;
	public Transform height2;
	public GameObject platform;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }
	void elevator()
	{
		if (platform.transform.position.y <= height2.position.y)
		{
			transform.Translate(0, 1, 0);
		}
		if (platform.transform.position.y >= height2.position.y)
		{
            transform.Translate(0, 0, 0);
        }
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.CompareTag ("Player")) {
			elevator();
		}

	}
}
