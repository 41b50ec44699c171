/*
 * Navigation and sight logic shared by ground units. LookForEnemies scans a sphere for colliders
 * on enemyLayers and keeps those roughly ahead. On the first one whose BaseUnit faction is in
 * enemyFactions, it sets that position as the navigation target and calls TriggerAttack.
 * SetNavigationTarget needs InitializeAgent and InitializeTarget to have run.
 */
using UnityEngine;
[RequireComponent(typeof(UnityEngine.AI.NavMeshAgent))]
public class GroundUnit : BaseUnit
{

    public float maxSpeed = 1f;
    public float acceleration = 1f;
    [HideInInspector]
    public UnityEngine.AI.NavMeshAgent agent;
    

    public float sightDistance = 5f;
    public float hearDistance = 5f;

    public LayerMask enemyLayers;

    public float destinationCheckDistance = 2f;

    public bool enemyInRange;


    public void LookForEnemies()
    {
        // Reset on every call, so it is only true on frames where an enemy was found; Wimp and
        // Docile units never scan here.
        enemyInRange = false;
        if (agroLevel != AgroLevel.Docile && agroLevel != AgroLevel.Wimp)
        {
            Collider[] hitColliders = Physics.OverlapSphere(transform.position, sightDistance, enemyLayers);
            for (int i = 0; i < hitColliders.Length; i++)
            {
                Vector3 enemyDirection =  (hitColliders[i].transform.position - transform.position).normalized;
                Vector3 ourDirection = transform.forward;
                // CanSeeAngle compares unit-vector components, which DeltaAngle treats as degrees,
                // so it sums their absolute differences. (0.7, 0, 0.714) against forward (0, 0, 1)
                // gives 0.7 + 0.286 = 0.986, under 2, while (1, 0, 0) gives exactly 2 and fails.
                if (CanSeeAngle(enemyDirection, ourDirection, 2f))
                {
                   BaseUnit bu =  hitColliders[i].gameObject.GetComponent<BaseUnit>();
                {
                    if(bu != null)
                    {
                        BaseUnit.UnitFaction seenFaction = bu.faction;                     
                        foreach (BaseUnit.UnitFaction enemFaction in enemyFactions)
                        {
                            if (enemFaction == seenFaction)
                            {
                                SetNavigationTarget(bu.transform.position);
                                    TriggerAttack(bu.gameObject);
                                    enemyInRange = true;
                                    // Returns on the first enemy found, so later colliders in the
                                    // array are not checked.
                                    return;
                            }
                        }
                    }
                }
                }
            }
        }

        return;

    }
    bool CanSeeAngle(Vector3 angleToCheck, Vector3 myAngle, float angleAllowance)
    {


        float deltaAngleX = Mathf.DeltaAngle(angleToCheck.x, myAngle.x);
        float deltaAngleY = Mathf.DeltaAngle(angleToCheck.y, myAngle.y);
        float deltaAngleZ = Mathf.DeltaAngle(angleToCheck.z, myAngle.z);

        float finalAngle = Mathf.Abs(deltaAngleX) + Mathf.Abs(deltaAngleY) + Mathf.Abs(deltaAngleZ);
        if (finalAngle < angleAllowance)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Call at start!
    /// </summary>
    public void InitializeAgent()
    {
        if(agent == null)
        {
            agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        }
        if(agent == null)
        {
            Debug.LogError("Could not find Nav Mesh Agent. Nav Mesh Agent is REQUIRED!");
        }
    }
    /// <summary>
    /// Function to use when wanting to set a position
    /// </summary>
    public virtual void SetNavigationTarget(Vector3 pos)
    {
        // The agent is sent to moveTarget's position, so moveTarget tracks the current
        // destination.
        moveTarget.position = pos;
        agent.SetDestination(moveTarget.position);
    }


    
}
