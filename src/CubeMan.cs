/*
 * Enemy unit driven by a three-state switch: each frame it scans for enemies through the inherited
 * LookForEnemies, runs the update for its current state, then feeds its speed to the Animator.
 * Seeing an enemy, or hearing one through TriggerAttack, sets the attack state and steers the
 * NavMeshAgent at that position. The attack state falls back to patrol once enemyInRange is false.
 * AttackTrigger does the actual hit as an overlap-sphere check.
 */
using UnityEngine;

public class CubeMan : GroundUnit
{

    public enemyStates state;
    public enum enemyStates { patrol, aware, attack };

    public float patrolSpeed = 1f, awareSpeed = 1f, attackSpeed = 1f, unitAcceleration = 1f;

    public float strikeDistance;

    public AudioSource alerted;
    public AudioSource attack;

    public Animator anim;
    int currentPatrol;

    public Transform[] patrolPoints;

    public string myTag;

    public float damageAmount = 1f;

    public Vector3 attackOffset;
    public float attackRadius;
    // Use this for initialization
    void Start()
    {
        myTag = tag;
        // Uses GetComponent because agent is not assigned yet; InitializeAgent and
        // InitializeTarget must both run before SetNavigationTarget, which moves moveTarget and
        // drives the agent.
        GetComponent<UnityEngine.AI.NavMeshAgent>().speed = maxSpeed;
        InitializeAgent();
        InitializeTarget();
        if(patrolPoints.Length > 0)
        {
            SetNavigationTarget(patrolPoints[0].position);
        }
        if (anim == null)
        {
            anim = gameObject.AddComponent<Animator>();
        }
    }



    void SetState(enemyStates theState)
    {
        // Each state copies its own speed into maxSpeed before the agent gets it, so the inspector
        // speeds only take effect through this method.
        state = theState;
        switch (state)
        {
            case enemyStates.patrol:
                maxSpeed = patrolSpeed;
                acceleration = unitAcceleration;
                break;
            case enemyStates.aware:
                maxSpeed = awareSpeed;
                acceleration = unitAcceleration;
                break;
            case enemyStates.attack:
                maxSpeed = attackSpeed;
                acceleration = unitAcceleration;
                break;
            default:
                break;
        }
        agent.speed = maxSpeed;
        agent.acceleration = acceleration;
    }

    public override void TriggerAttack(GameObject objectToAttack)
    {
        SetState(enemyStates.attack);
        SetNavigationTarget(objectToAttack.transform.position);
    }

    void PatrolUpdate()
    {
        if (patrolPoints.Length > 0 && agent.remainingDistance < destinationCheckDistance)
        {
            // Advances once the agent is within destinationCheckDistance; with three points the
            // order runs 0, 1, 2, 0.
            currentPatrol++;
            if(currentPatrol >=  patrolPoints.Length)
            {
                currentPatrol = 0;
            }
            SetNavigationTarget(patrolPoints[currentPatrol].position);
        }
    }
    void AwareUpdate()
    {
        
    }
    void AttackUpdate()
    {
        if (!enemyInRange)
        {
          // Through SetState, so the agent takes the patrol speed again.
          SetState(enemyStates.patrol);
        }
        // moveTarget holds the last position set by TriggerAttack or LookForEnemies; halving
        // velocity every frame inside strikeDistance slows the unit sharply, and the Attack
        // trigger is set again on each such frame.
        if(Vector3.Distance(transform.position, moveTarget.position) < strikeDistance)
        {
            agent.velocity = agent.velocity/2;
            anim.SetTrigger("Attack");
        }
    }
    void UpdateAnimator()
    {
        // Normalised speed: a velocity of 1 with an agent speed of 2 gives 0.5.
        float animSpeed = ((agent.velocity.magnitude / agent.speed) * 1f);
        anim.SetFloat("MoveSpeed", animSpeed);
    }

    // Update is called once per frame
    void Update()
    {
        LookForEnemies();
        switch (state)
        {
            case enemyStates.patrol:
                PatrolUpdate();
                break;
            case enemyStates.aware:
                AwareUpdate();
                // Started only when not playing, so the clip plays through while aware.
                if (!alerted.isPlaying) alerted.Play();
                break;
            case enemyStates.attack:
                AttackUpdate();
                break;
            default:
                break;
        }
        UpdateAnimator();
    }

    public void AttackTrigger()
    {
        Debug.Log("AttackTriggerSetOff");
        // The centre is one unit in front along transform.forward, shifted by attackOffset;
        // colliders with the same tag this unit had at Start are skipped.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position + attackOffset + transform.forward, attackRadius);
        foreach (var hitCollider in hitColliders)
        {
          HealthBase hb = hitCollider.gameObject.GetComponent<HealthBase>();
          if(hb != null)
            {
                Debug.Log(hb.gameObject);
                if(hitCollider.tag != myTag)
                {
                    attack.Play();
                    Debug.Log(hb.gameObject);
                    hb.TakeDamage(damageAmount);
                }
            }
        }
    }
}
