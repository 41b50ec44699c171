using UnityEngine;

public class PlayerHealth : HealthBase
{
    public GameObject scoreSystem;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The hit that takes health to zero or below adds one to deathScore; the player is destroyed
    /// only if enemy is set.
    /// </summary>
    public override void Death()
    {
        scoreSystem.GetComponent<Realscoringm>().deathScore += 1;
    }
}
