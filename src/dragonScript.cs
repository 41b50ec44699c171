/*
 * Shows the fire object when AttackTrigger runs and hides it once ten seconds pass without another
 * call, since each call resets count to zero.
 */
using UnityEngine;

public class dragonScript : MonoBehaviour
{
    public GameObject fire;
    public float count = 0;
    public void AttackTrigger()
   
    {
       Debug.Log("AttackTriggerSetOff");
        fire.SetActive (true);
        count = 0;
    }
    void Start()
    {
        fire.SetActive(false);
    }
    void Update()
    {
        count += Time.deltaTime;
        if (count >=10)
        {
            fire.SetActive (false);
        }
    }

}
