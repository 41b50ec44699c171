using UnityEngine;

public class FIREBALLLAUNCHER : MonoBehaviour
{
    public GameObject fireBall;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Each call spawns a new fireBall at this position and rotation.
    /// </summary>
    public void AttackTrigger()
    {
        Instantiate(fireBall, transform.position, transform.rotation);
    }
}
