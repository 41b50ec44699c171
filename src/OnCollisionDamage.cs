using UnityEngine;

public class OnCollisionDamage : MonoBehaviour
{
    // Start is called before the first frame update
    public float damageAmount;
    /// <summary>
    /// Starts at 0, so nothing is damaged in the first 4 seconds.
    /// </summary>
    private float tm;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counting stops just past 5, keeping tm bounded; anything from 4 up allows the next hit.
        if (tm <= 5f)//will do damage at most every 4 seconds.
        {
            tm += Time.deltaTime;
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (tm >= 4f && collision.gameObject.GetComponent<HealthBase>() != null)
        {
            collision.gameObject.GetComponent<HealthBase>().TakeDamage(damageAmount);
            tm = 0;
        }
        // tm was reset above, so a PlayerHealth, being a HealthBase, is damaged once per contact,
        // not twice.
        if (tm >= 4f && collision.gameObject.GetComponent<PlayerHealth>() != null)
        {
            collision.gameObject.GetComponent<PlayerHealth>().TakeDamage(damageAmount);
            tm = 0;
        }
    }
}
