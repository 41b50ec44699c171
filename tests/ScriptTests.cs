/*
 * Plays the level scripts through the engine stubs on a scene emptied by the Level base, building
 * only the objects each script reads. Contacts begin with Touch and end by moving the box away
 * again. Timed rules are checked with Run, in 0.1 s frames, just short of and just past each
 * boundary. Results are read from public fields, animator parameters, active flags, agent
 * destinations and speeds, the scene list, and the level that Application records.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>One test for each script's work, through the scripts as a level joins them.</summary>
public class ScriptTests : Level
{
    [Fact]
    public void PickupsScoreAndLeave_WinnersShowFromTen()
    {
        Realscoringm score = ScoreSystem();
        GameObject player = Box(0, 0, 0);
        // Stretched to span x -20 to 20, the player box overlaps every pickup placed between x -18
        // and 18 on the frame it is added, so no movement is needed.
        player.GetComponent<BoxCollider>().size = new Vector3(40, 1, 1);
        GameObject first = Box(-18, 0, 0);
        first.AddComponent<Scoring>();
        Engine.Step(0.1f);
        Assert.Equal(1, score.score);
        Assert.Equal("1", score.scoreText.text);
        // The pickup is gone after one frame because Destroy only marks the object, and
        // Engine.Step removes it at the frame's end.
        Assert.DoesNotContain(first, Engine.scene);

        // Eight more pickups at x -16 to -2 bring the score to 9, one short of showing the
        // winners.
        for (int i = 1; i < 9; i++) Box(2 * i - 18, 0, 0).AddComponent<Scoring>();
        Engine.Step(0.1f);
        Assert.Equal(9, score.score);
        Assert.False(score.youreWinner.activeSelf);
        Box(18, 0, 0).AddComponent<Scoring>();
        Engine.Step(0.1f);
        Assert.True(score.youreWinner.activeSelf && score.Ainsley.activeSelf);
    }

    [Fact]
    public void DoorOpensOnceScoreReachesThree()
    {
        Realscoringm score = ScoreSystem();
        open opener = new GameObject().AddComponent<open>();
        opener.score = score.gameObject;
        opener.door = new GameObject().AddComponent<Animator>();
        // Score 2 keeps the door shut and score 3 opens it, so the door opens at a score of at
        // least three.
        score.AddScore(2);
        Engine.Step(0.1f);
        Assert.False(opener.door.GetBool("open"));
        score.AddScore(1);
        Engine.Step(0.1f);
        Assert.True(opener.door.GetBool("open"));
    }

    [Fact]
    public void TouchOpensDoorAndPartingClosesIt()
    {
        DoorOpen door = Box(0, 0, 0).AddComponent<DoorOpen>();
        door.door = door.gameObject.AddComponent<Animator>();
        GameObject visitor = Box(5, 0, 0);
        Touch(visitor, door.gameObject);
        Assert.True(door.door.GetBool("open"));
        Assert.False(door.door.GetBool("close"));
        // At x 5 the two unit boxes no longer overlap, so the next frame sends the exit message
        // that sets close.
        visitor.transform.position = new Vector3(5, 0, 0);
        Engine.Step(0.1f);
        Assert.True(door.door.GetBool("close"));
    }

    [Fact]
    public void ElevatorRisesPerPlayerTouchUpToHeight2()
    {
        GameObject lift = Box(0, 0, 0);
        ElevatorCustom elevator = lift.AddComponent<ElevatorCustom>();
        elevator.platform = lift;
        elevator.height2 = Point(0, 1, 0);
        Touch(Box(5, 0, 0), lift);
        Assert.Equal(0, lift.transform.position.y);

        GameObject player = Box(5, 0, 0, "Player");
        // Touch puts the player on the lift's current position each time, so every touch starts a
        // new overlap even after the lift has moved. Three touches leave it at y 2.
        for (int i = 0; i < 3; i++) Touch(player, lift);
        Assert.Equal(2, lift.transform.position.y);
    }

    [Fact]
    public void DeathScreenShowsOnPlayerTouchOnly()
    {
        DamageFps hazard = Box(0, 0, 0).AddComponent<DamageFps>();
        hazard.death = new GameObject();
        hazard.death.SetActive(false);
        Touch(Box(5, 0, 0), hazard.gameObject);
        Assert.False(hazard.death.activeSelf);
        Touch(Box(5, 0, 0, "Player"), hazard.gameObject);
        Assert.True(hazard.death.activeSelf);
    }

    [Fact]
    public void ContactDamageOnceAtMostEveryFourSeconds()
    {
        OnCollisionDamage spikes = Box(0, 0, 0).AddComponent<OnCollisionDamage>();
        spikes.damageAmount = 10;
        PlayerHealth player = Box(5, 0, 0, "Player").AddComponent<PlayerHealth>();
        // This first touch falls within the first 0.2 s, and the test expects no damage yet. A hit
        // needs four seconds since the start or since the last hit.
        Touch(player.gameObject, spikes.gameObject);
        Assert.Equal(100, player.currentHealth);
        Run(4);
        Touch(player.gameObject, spikes.gameObject);
        Assert.Equal(90, player.currentHealth);
        // A touch right after a hit does nothing. Only after another four seconds does health drop
        // to 80.
        Touch(player.gameObject, spikes.gameObject);
        Assert.Equal(90, player.currentHealth);
        Run(4);
        Touch(player.gameObject, spikes.gameObject);
        Assert.Equal(80, player.currentHealth);
    }

    [Fact]
    public void EnemyDiesIntoRagdoll_PlayerDeathIsCounted()
    {
        GameObject ragdoll = new GameObject("Ragdoll");
        HealthBase enemy = Point(3, 0, 4).gameObject.AddComponent<HealthBase>();
        enemy.enemy = true;
        enemy.ragdoll = ragdoll;
        enemy.TakeDamage(40);
        Assert.Equal(60, enemy.currentHealth);
        enemy.TakeDamage(60);
        // The second hit brings health to 0. The frame is needed because Destroy takes effect at
        // the frame's end. The ragdoll copy lands at the enemy's place, (3, 0, 4).
        Engine.Step(0.1f);
        Assert.DoesNotContain(enemy.gameObject, Engine.scene);
        Assert.Equal(new Vector3(3, 0, 4), Engine.scene.Single(g => g.name == "Ragdoll(Clone)").transform.position);

        Realscoringm score = ScoreSystem();
        PlayerHealth player = new GameObject().AddComponent<PlayerHealth>();
        player.scoreSystem = score.gameObject;
        player.TakeDamage(100);
        Engine.Step(0.1f);
        Assert.Equal(1, score.deathScore);
        Assert.Contains(player.gameObject, Engine.scene);
    }

    [Fact]
    public void CubeManSeesEnemyAhead_ChasesAndStrikes()
    {
        CubeMan cube = Hunter();
        // The unit at z 3 is straight ahead of the hunter, which faces +z, so one frame is enough
        // for it to switch to attack and head for the unit.
        BaseUnit player = Unit(0, 3);
        Engine.Step(0.1f);
        Assert.Equal(CubeMan.enemyStates.attack, cube.state);
        Assert.Equal(player.transform.position, cube.agent.destination);
        Engine.Step(0.1f);
        Assert.Equal(1, cube.anim.GetFloat("MoveSpeed"), 3);
        // At 3 units away the unit is beyond strikeDistance 1.5, so there is no strike yet. Two
        // more seconds of chasing bring the CubeMan close enough.
        Assert.False(cube.anim.GetBool("Attack"));
        Run(2);
        Assert.True(cube.anim.GetBool("Attack"));
        // Far behind at z -40 the unit is lost, and the CubeMan returns to patrol within one
        // frame.
        player.transform.position = new Vector3(0, 0, -40);
        Engine.Step(0.1f);
        Assert.Equal(CubeMan.enemyStates.patrol, cube.state);
    }

    [Fact]
    public void CubeManWalksPatrolPointsInOrder_WithNoneStands()
    {
        CubeMan cube = Box(0, 0, 0).AddComponent<CubeMan>();
        cube.maxSpeed = 5;
        cube.patrolPoints = new[] { Point(0, 0, 10), Point(10, 0, 10), Point(10, 0, 0) };
        List<Vector3> route = new List<Vector3>();
        for (int i = 0; i < 80; i++)
        {
            Engine.Step(0.1f);
            // Only changes of destination are recorded, so route lists the patrol points in the
            // order the CubeMan heads for them. The test expects the three points, then the first
            // again, within 8 s.
            if (route.Count == 0 || route.Last() != cube.agent.destination) route.Add(cube.agent.destination);
        }
        Assert.Equal(cube.patrolPoints.Concat(cube.patrolPoints.Take(1)).Select(p => p.position), route.Take(4));

        CubeMan idle = Box(20, 0, 20).AddComponent<CubeMan>();
        Run(1);
        Assert.Equal(new Vector3(20, 0, 20), idle.transform.position);
    }

    [Fact]
    public void CubeManTakesAttackSpeedWhenItAttacks_PatrolSpeedAfter()
    {
        CubeMan cube = Hunter();
        cube.patrolSpeed = 1;
        cube.attackSpeed = 4;
        cube.patrolPoints = new[] { Point(-10, 0, 0), Point(10, 0, 0) };
        BaseUnit player = Unit(0, 30);
        Run(1);
        Assert.Equal(1, cube.agent.speed);
        // With the player four along z, it is seen on the next frame. On the frame after, the
        // agent runs at attackSpeed, and the stub agent's straight move covers 4 × 0.1 = 0.4.
        player.transform.position = cube.transform.position + new Vector3(0, 0, 4);
        Engine.Step(0.1f);
        Vector3 before = cube.transform.position;
        Engine.Step(0.1f);
        Assert.Equal(4, cube.agent.speed);
        Assert.Equal(0.4f, Vector3.Distance(before, cube.transform.position), 3);
        player.transform.position = new Vector3(0, 0, -40);
        Engine.Step(0.1f);
        Assert.Equal(1, cube.agent.speed);
    }

    [Fact]
    public void StrikeHurtsHealthAheadButNotItsOwnTag()
    {
        CubeMan cube = Hunter();
        cube.damageAmount = 25;
        cube.attackRadius = 1;
        // ahead sits 1.5 along the hunter's facing. ally is nearer but shares the hunter's Enemy
        // tag, and behind is 3 back. Only ahead is expected to lose the 25.
        HealthBase ahead = Box(0, 0, 1.5f).AddComponent<HealthBase>();
        HealthBase ally = Box(0.5f, 0, 1, "Enemy").AddComponent<HealthBase>();
        HealthBase behind = Box(0, 0, -3).AddComponent<HealthBase>();
        // One frame runs Start before AttackTrigger is called directly, as the attack clip's event
        // would call it.
        Engine.Step(0.1f);
        cube.AttackTrigger();
        Assert.Equal(75, ahead.currentHealth);
        Assert.Equal(100, ally.currentHealth);
        Assert.Equal(100, behind.currentHealth);
        Assert.True(cube.attack.isPlaying);
    }

    [Theory]
    [InlineData(0.3f, true)]
    [InlineData(3f, false)]
    public void GroundedNoiseSendsListenersToAttack_InTheAirNone(float height, bool grounded)
    {
        Box(0, -0.5f, 0).GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
        SoundAlert noise = Box(0, height, 0).AddComponent<SoundAlert>();
        noise.soundRadius = 10;
        CubeMan cube = Hunter();
        cube.transform.position = new Vector3(3, 0.5f, 0);
        cube.gameObject.AddComponent<EnemyListener>();
        Engine.Step(0.1f);
        Assert.Equal(grounded, noise.grounded);
        // Only a grounded noise is expected to set the listener's moveTarget to the noise's
        // position. A second later that brings the CubeMan from about 3 away to within 2.5.
        Assert.Equal(grounded, cube.moveTarget.position == noise.transform.position);
        Run(1);
        Assert.Equal(grounded, Vector3.Distance(cube.transform.position, noise.transform.position) < 2.5f);
    }

    [Fact]
    public void PatrolGuardWalksChasesAndSendsPlayerToLevelOne()
    {
        GameObject guard = Box(0, 0, 0);
        guard.GetComponent<BoxCollider>().isTrigger = true;
        guard.AddComponent<NavMeshAgent>();
        AudioSource sound = guard.AddComponent<AudioSource>();
        Patrol patrol = guard.AddComponent<Patrol>();
        patrol.points = new[] { Point(0, 0, 0), Point(0, 0, 5), Point(5, 0, 5) };
        // The target is 10 ahead along +z, the way an unturned guard faces, so it is chased on the
        // first frame with the sound on.
        patrol.target = Point(0, 0, 10);
        Engine.Step(0.1f);
        Assert.True(sound.isPlaying);
        Assert.Equal(patrol.target.position, guard.GetComponent<NavMeshAgent>().destination);

        patrol.target.position = new Vector3(0, 0, -50);
        // With the target far behind, destPoint is logged at each change. The visits start from
        // its current value and are expected to run 1, 2, 0, 1, wrapping after the last point.
        List<int> visits = new List<int> { patrol.destPoint };
        for (int i = 0; i < 100; i++)
        {
            Engine.Step(0.1f);
            if (visits.Last() != patrol.destPoint) visits.Add(patrol.destPoint);
        }
        Assert.Equal(new[] { 1, 2, 0, 1 }, visits.Take(4));
        Assert.False(sound.isPlaying);

        // It turns on the ground to face what it chases, and once that is out of sight goes back to
        // its points.
        patrol.rotationSpeed = 100;
        // The test expects one frame at rotationSpeed 100 to bring the guard's forward within 1
        // degree of (-1, 0, 1), the heading to a target 20 to the side and 20 ahead.
        patrol.target.position = guard.transform.position + new Vector3(-20, 0, 20);
        Engine.Step(0.1f);
        Assert.True(Vector3.Angle(guard.transform.forward, new Vector3(-1, 0, 1)) < 1);
        patrol.target.position = new Vector3(0, 0, -50);
        Engine.Step(0.1f);
        Assert.Equal(patrol.points[patrol.destPoint].position, guard.GetComponent<NavMeshAgent>().destination);

        // The guard's box is a trigger, so this touch reaches its scripts as OnTriggerEnter, and
        // the level load is only recorded.
        Touch(Box(50, 0, 0, "Player"), guard);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ArenaSpawnsEveryTenSecondsAtTheFirstGates()
    {
        arena pit = new GameObject().AddComponent<arena>();
        pit.spawn = Enumerable.Range(0, 6).Select(i => new GameObject("Spawn" + i)).ToArray();
        pit.gate = Enumerable.Range(0, 5).Select(i => Point(10 * i, 0, 0).gameObject).ToArray();
        // Run(9.5) is 95 frames, with no spawn yet. One more second passes 10 s and gives the
        // first spawn.
        Run(9.5f);
        Assert.Equal(0, pit.spawn.Sum(s => Clones(s.name)));
        Run(1);
        Assert.Equal(1, pit.spawn.Sum(s => Clones(s.name)));
        Run(80);
        // By 90.5 s the first five spawn objects are expected to account for nine clones, one per
        // 10 s. Every clone stands on one of the first four gates, at x 0 to 30.
        Assert.Equal(9, pit.spawn.Take(5).Sum(s => Clones(s.name)));
        Assert.All(Engine.scene.Where(g => g.name.EndsWith("(Clone)")), c => Assert.Contains(c.transform.position, pit.gate.Take(4).Select(g => g.transform.position)));
    }

    [Fact]
    public void CupsShowOneByOne()
    {
        cupact cups = new GameObject().AddComponent<cupact>();
        cups.cup = Enumerable.Range(0, 4).Select(i => new GameObject()).ToArray();
        // The waits add up to 19.5, 20.5, 30.5, 40.5 and 50.5 s, so the first cup shows at 20 s
        // and one more shows every 10 s after that.
        int[] shown = new[] { 19.5f, 1, 10, 10, 10 }.Select(wait => { Run(wait); return cups.cup.Count(c => c.activeSelf); }).ToArray();
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, shown);
    }

    [Fact]
    public void DragonFireHidesTenSecondsAfterLastTrigger()
    {
        dragonScript dragon = new GameObject().AddComponent<dragonScript>();
        dragon.fire = new GameObject();
        Engine.Step(0.1f);
        Assert.False(dragon.fire.activeSelf);
        dragon.AttackTrigger();
        Run(9.5f);
        dragon.AttackTrigger();
        // The second trigger restarts the ten seconds. At 19 s after the first trigger, 9.5 s
        // after the last, the fire still shows, and 1 s later it is hidden.
        Run(9.5f);
        Assert.True(dragon.fire.activeSelf);
        Run(1);
        Assert.False(dragon.fire.activeSelf);
    }

    [Fact]
    public void LauncherSpawnsFireballAtItsPlace()
    {
        FIREBALLLAUNCHER launcher = Point(1, 2, 3).gameObject.AddComponent<FIREBALLLAUNCHER>();
        // Turned to face +x, so that the test checks that the fireball takes the launcher's
        // rotation, not just its place.
        launcher.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Vector3.right);
        launcher.fireBall = Box(0, 0, 0);
        launcher.fireBall.name = "Fireball";
        launcher.AttackTrigger();
        GameObject ball = Engine.scene.Single(g => g.name == "Fireball(Clone)");
        Assert.Equal(launcher.transform.position, ball.transform.position);
        Assert.Equal(launcher.transform.forward, ball.transform.forward);
        Assert.NotSame(launcher.fireBall.GetComponent<BoxCollider>(), ball.GetComponent<BoxCollider>());
    }

    [Fact]
    public void TextureOffsetFlows()
    {
        TexFlow flow = new GameObject().AddComponent<TexFlow>();
        flow.gameObject.AddComponent<Renderer>();
        flow.of2 = 2;
        Run(1);
        Vector2 offset = flow.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        // After ten 0.1 s frames the test expects the offset at (1, 2), to three decimals, with
        // of2 set to 2.
        Assert.Equal(1, offset.x, 3);
        Assert.Equal(2, offset.y, 3);
    }

    [Fact]
    public void BackButtonLoadsLevelZero()
    {
        new GameObject().AddComponent<sceneChange>().onClick();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LevelSelectLoadsNamedLevelOnlyWhileActive()
    {
        scorelevels select = new GameObject().AddComponent<scorelevels>();
        select.thisobject = new GameObject();
        select.lvl3 = true;
        select.thisobject.SetActive(false);
        Engine.Step(0.1f);
        // While thisobject is inactive no level is loaded, even with lvl3 set. Once it is active,
        // the level named 3 loads.
        Assert.Null(Application.loadedLevelName);
        select.thisobject.SetActive(true);
        Engine.Step(0.1f);
        Assert.Equal("3", Application.loadedLevelName);
    }
}
