/*
 * While a downward raycast of half a unit hits a collider, every frame this object alerts each
 * EnemyListener within soundRadius, passing itself to HearSound, which turns that unit to attack
 * its position.
 */
using UnityEngine;

public class SoundAlert : MonoBehaviour
{

    public float soundRadius;
    public bool grounded;
    public AudioSource collide;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        grounded = Physics.Raycast(transform.position, Vector3.down, 0.5f);

        if (grounded == true)
        {
            PerpetuateSound();
        }
	}

    void PerpetuateSound()
    {
        Collider[] grabColliders = Physics.OverlapSphere(transform.position, soundRadius);
        foreach (var grabbed in grabColliders)
        {
            EnemyListener el = grabbed.GetComponent<EnemyListener>();

            if (el != null)
            {
                el.HearSound(this.gameObject);
            }
        }
    }
}
