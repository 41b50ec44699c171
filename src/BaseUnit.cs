using UnityEngine;

/// <summary>
/// enemyFactions decides which factions this unit attacks; moveTarget must exist before navigation.
/// </summary>
public class BaseUnit : MonoBehaviour
{
    public UnitFaction faction;
    public AgroLevel agroLevel;
    public UnitFaction[] enemyFactions;

    public Transform moveTarget;


    /// <summary>
    /// Defines what a unit should do the instant it is attacked by target
    /// </summary>
    public virtual void TriggerAttack(GameObject objectToAttack)
    {
        
    }

    /// <summary>
    /// Wimp and Docile skip the enemy search in GroundUnit.LookForEnemies.
    /// </summary>
    public enum AgroLevel
    {
        Wimp,
        Docile,
        Defensive,
        Territorial,
        Predator
    }
    public enum UnitFaction
    {
        PlayerFaction,
        EnemyFaction
    }

    /// <summary>
    /// Initializes a target movement for this
    /// </summary>
    public void InitializeTarget()
    {
        // A separate scene object, so it does not move with the unit; it starts at the unit's
        // position.
        GameObject createdTarget = new GameObject();
        createdTarget.name = gameObject.name + "MoveTarget";
        moveTarget = createdTarget.transform;
        //Move action:
        moveTarget.position = transform.position;
    }

    void OnDestroy()
    {
        // The move target is a separate scene object, so it goes with the unit.
        if (moveTarget != null)
        {
            Destroy(moveTarget.gameObject);
        }
    }
}
