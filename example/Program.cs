/*
 * Builds one small level by hand and plays it for 30 seconds. The level has a ground, a score
 * system with two hidden objects, a player on layer 8, three pickups ahead of the player, a door
 * whose opener is given the score system, and a CubeMan that hunts the player at the far end. Each
 * 0.02 s frame moves the player, steps the engine and plays the CubeMan's attack clip by hand.
 * Once a second it prints the score, the door, the CubeMan's state, the player's health and the
 * death count.
 */
using System;
using UnityEngine;

// The engine's part for one small level: the scene built as the editor would hold it, then played.
public static class Program
{
    static GameObject Box(string name, float x, float y, float z)
    {
        GameObject box = new GameObject(name);
        box.transform.position = new Vector3(x, y, z);
        box.AddComponent<BoxCollider>();
        return box;
    }

    public static void Main()
    {
        // The ground's box spans y -1 to 0, so unit boxes at y 0.5 rest on its top face. In the
        // physics stubs, faces that only touch do not overlap, so standing there raises no
        // contact.
        Box("Ground", 0, -0.5f, 0).GetComponent<BoxCollider>().size = new Vector3(40, 1, 40);

        GameObject scoreSystem = new GameObject("ScoreSystem");
        Realscoringm score = scoreSystem.AddComponent<Realscoringm>();
        score.scoreText = new GameObject("ScoreText").AddComponent<UnityEngine.UI.Text>();
        score.youreWinner = new GameObject("YoureWinner");
        score.Ainsley = new GameObject("Ainsley");
        score.youreWinner.SetActive(false);
        score.Ainsley.SetActive(false);

        GameObject player = Box("Player", 0, 0.5f, 0);
        player.tag = "Player";
        player.layer = 8;
        player.AddComponent<BaseUnit>().faction = BaseUnit.UnitFaction.PlayerFaction;
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.scoreSystem = scoreSystem;

        Transform[] pickups = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Pickups sit at z 3, 6 and 9, straight along the player's path from the origin toward
            // the CubeMan at z 24.
            pickups[i] = Box("Pickup" + i, 0, 0.5f, 3 * (i + 1)).transform;
            pickups[i].gameObject.AddComponent<Scoring>();
        }

        GameObject door = new GameObject("Door");
        open opener = door.AddComponent<open>();
        opener.door = door.AddComponent<Animator>();
        opener.score = scoreSystem;

        CubeMan cube = Box("CubeMan", 0, 0.5f, 24).AddComponent<CubeMan>();
        cube.transform.rotation = Quaternion.FromToRotation(Vector3.forward, -1 * Vector3.forward);
        cube.patrolPoints = new[] { Box("PatrolA", -3, 0.5f, 24).transform, Box("PatrolB", 3, 0.5f, 24).transform };
        cube.agroLevel = BaseUnit.AgroLevel.Predator;
        cube.enemyFactions = new[] { BaseUnit.UnitFaction.PlayerFaction };
        // 1 << 8 is 256, the mask bit of the player's layer.
        cube.enemyLayers = 1 << player.layer;
        cube.attackSpeed = 2;
        cube.strikeDistance = 1.5f;
        cube.attackRadius = 1;
        cube.damageAmount = 40;
        cube.alerted = cube.gameObject.AddComponent<AudioSource>();
        cube.attack = cube.gameObject.AddComponent<AudioSource>();

        const float step = 0.02f;
        float clip = 0;
        for (int frame = 1; frame <= 1500; frame++)
        {
            // The player's input: to each pickup in turn, then toward the CubeMan.
            Transform goal = Array.Find(pickups, p => Engine.scene.Contains(p.gameObject)) ?? cube.transform;
            Vector3 way = goal.position - player.transform.position;
            if (way.magnitude > 1) player.transform.position += way.normalized * step;

            Engine.Step(step);

            // The Animator's part: the Attack trigger starts the one-second attack clip, whose event
            // is AttackTrigger.
            clip -= step;
            // clip counts down the one-second clip, so a trigger set mid-clip waits until the clip
            // ends. The trigger is reset before the strike, so each clip gives one strike.
            if (clip <= 0 && cube.anim.GetBool("Attack"))
            {
                cube.anim.ResetTrigger("Attack");
                cube.AttackTrigger();
                clip = 1;
            }

            if (frame % 50 == 0)
            {
                // scoreText stays null until the first score, so it prints as 0.
                Console.WriteLine($"{frame * step,4:0}s score {score.scoreText.text ?? "0"}, door open {opener.door.GetBool("open")}, CubeMan {cube.state}, player health {health.currentHealth}, deaths {score.deathScore}");
            }
        }
    }
}
