using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
/// <summary>
/// Walks the points in order and switches to chasing the target when it is in front and within 30
/// units.
/// </summary>
public class Patrol : MonoBehaviour {
	public Transform[] points;
	public int destPoint = 0;
	NavMeshAgent agent;
	public Transform target;
	public int moveSpeed;
	public int rotationSpeed;
	public float angle;
	public float distance;
    // Use this for initialization
    void Start() {
        agent = GetComponent<NavMeshAgent>();
		// Without auto braking the agent keeps its speed into each point, so arrival is judged by
		// the distance check in Update.
		agent.autoBraking = false;
		GotoNextPoint ();
	}
	void GotoNextPoint() {
		if (points.Length == 0)
			return;
		// Wraps past the last point to zero; since destPoint starts at 0, the first point visited
		// is index 1 (with 3 points: 1, 2, 0, 1).
		destPoint = (destPoint + 1) % points.Length;
		agent.destination = points [destPoint].position;
	}

	// Update is called once per frame
	void Update() {
		distance = Vector3.Distance (target.position, transform.position);
		//if angle and distance within range chase to player
	    
		
		Vector3 range = target.position - transform.position;
		Vector3 forward = transform.forward;

		// Vector3.Angle is unsigned, 0 to 180, so under 90 means anywhere in the front half.
		angle = Vector3.Angle (range, forward);
	

		if (angle < 90 && distance < 30) {
			Chase ();
			if (!GetComponent<AudioSource>().isPlaying){
				
				GetComponent<AudioSource>().Play();
			}
		
		} else {
		
		// Back on the current point's leg once the chase is over.
		agent.destination = points [destPoint].position;
		// A point counts as reached within 0.5 units; the sound stops when the next leg starts.
		if (Vector3.Distance (transform.position, points [destPoint].position) < 0.5f) {
				Debug.Log (agent.remainingDistance);
				GotoNextPoint ();
			
				GetComponent<AudioSource>().Stop();

			}
			
			
		}
	}
	
	void Chase() {
		if(target != null) {
			Vector3 targetDir = target.position - transform.position;
			targetDir.y = 0.0f;
			if(targetDir != Vector3.zero) {
				transform.rotation = Quaternion.Slerp(transform.rotation,
				                                     Quaternion.LookRotation(targetDir),
				                                     rotationSpeed*Time.deltaTime);
			}
			
			transform.position += (target.position - transform.position).normalized * moveSpeed*Time.deltaTime;
			agent.destination = target.position;
           
        }
	}
	void OnTriggerEnter(Collider collision) {
		// if collide with player can set to score screen
		if(collision.gameObject.tag == "Player") {
			
			// Touching the player loads build index 1.
			Application.LoadLevel(1);

			
		}
	}
}
