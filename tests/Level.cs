using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as the editor's scene would hold them, on an empty scene for each test.</summary>
public abstract class Level
{
    protected Level() { Engine.Reset(); }

    protected static GameObject Box(float x, float y, float z, string tag = "Untagged")
    {
        GameObject box = new GameObject();
        box.tag = tag;
        box.transform.position = new Vector3(x, y, z);
        box.AddComponent<BoxCollider>();
        return box;
    }

    protected static Transform Point(float x, float y, float z)
    {
        Transform point = new GameObject().transform;
        point.position = new Vector3(x, y, z);
        return point;
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.1f); i++) Engine.Step(0.1f);
    }

    /// <summary>Moves the mover off, then onto the target, so that their boxes begin to overlap.</summary>
    protected static void Touch(GameObject mover, GameObject target)
    {
        mover.transform.position = new Vector3(500, 500, 500);
        Engine.Step(0.1f);
        mover.transform.position = target.transform.position;
        Engine.Step(0.1f);
    }

    protected static Realscoringm ScoreSystem()
    {
        Realscoringm score = new GameObject().AddComponent<Realscoringm>();
        score.scoreText = new GameObject().AddComponent<UnityEngine.UI.Text>();
        score.youreWinner = new GameObject();
        score.Ainsley = new GameObject();
        score.youreWinner.SetActive(false);
        score.Ainsley.SetActive(false);
        return score;
    }

    /// <summary>A CubeMan at the origin facing +z that hunts PlayerFaction units on layer 8.</summary>
    protected static CubeMan Hunter()
    {
        CubeMan cube = Box(0, 0, 0, "Enemy").AddComponent<CubeMan>();
        cube.agroLevel = BaseUnit.AgroLevel.Predator;
        cube.enemyFactions = new[] { BaseUnit.UnitFaction.PlayerFaction };
        cube.enemyLayers = 1 << 8;
        cube.strikeDistance = 1.5f;
        cube.alerted = cube.gameObject.AddComponent<AudioSource>();
        cube.attack = cube.gameObject.AddComponent<AudioSource>();
        return cube;
    }

    protected static BaseUnit Unit(float x, float z, BaseUnit.UnitFaction faction = BaseUnit.UnitFaction.PlayerFaction, int layer = 8)
    {
        GameObject player = Box(x, 0, z, "Player");
        player.layer = layer;
        BaseUnit unit = player.AddComponent<BaseUnit>();
        unit.faction = faction;
        return unit;
    }

    protected static int Clones(string name) { return Engine.scene.Count(g => g.name == name + "(Clone)"); }
}
