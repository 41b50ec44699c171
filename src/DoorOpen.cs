using UnityEngine;

public class DoorOpen : MonoBehaviour {
    public Animator door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collision opens and any exit closes, whatever touched the door.
	/// </summary>
	void OnCollisionEnter(Collision collision){
			door.SetTrigger("open");

		}

	void OnCollisionExit(Collision collision){

			door.SetTrigger("close");
		
	}
}
