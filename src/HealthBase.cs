using UnityEngine;

public class HealthBase : MonoBehaviour
{
    public bool enemy;
    public float maxHealth = 100f;
    public float currentHealth = 100f;
    public GameObject ragdoll;
    /// <summary>
    /// The way of taking damage
    /// </summary>
    public void TakeDamage(float damageAmount)
    {
        // Not clamped; health can go negative, and only the hit that takes it to zero or below runs
        // the death path.
        currentHealth -= damageAmount;
        if (currentHealth <= 0 && currentHealth + damageAmount > 0)
        {
            if (enemy == true)
            {
                // Destroy takes effect at frame end, so transform is still readable for the
                // ragdoll spawn.
                Destroy(gameObject);
                if (ragdoll != null)
                {
                    Instantiate(ragdoll, transform.position, transform.rotation);
                }
            }
            // Runs for both enemy and non-enemy objects.
            Death();
            
            Debug.Log("died");
        }
    }

    public virtual void Death()
    {
        Debug.Log(" died");
        
    }
}
