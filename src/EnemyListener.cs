using UnityEngine;

/// <summary>
/// Turns heard sounds into attacks by the GroundUnit on this object.
/// </summary>
public class EnemyListener : MonoBehaviour
{
  /// <summary>
  /// The only two actions enemies can do is to move away or to move towards a sound
  /// </summary>
     GroundUnit unit;


    // Use this for initialization
    void Start ()
    {
        unit = GetComponent<GroundUnit>();
        if (unit == null)
        {
            // Only logged; HearSound then throws on the null unit.
            Debug.LogError("Could not find actor logic!");
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// SoundAlert calls this every frame while its source is grounded and in range, so
    /// TriggerAttack repeats each frame.
    /// </summary>
    public void HearSound(GameObject heardObject)
    {
        //If function triggers cool stuff elsewhere can happen:
        unit.TriggerAttack(heardObject);
        Debug.Log(gameObject + " Heard Sound");
    }
}
