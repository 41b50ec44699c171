/*
 * Checks two rules through the engine stubs. A hunting CubeMan stays on patrol, unmoved, when the
 * only unit near it should not draw it, whether by place, faction, layer, distance or its own agro
 * level. An EnemyListener on a bare object logs an error instead of ending the frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules that the scripts' work rests on.</summary>
public class RuleTests : Level
{
    [Theory]
    [InlineData(4, 0, BaseUnit.UnitFaction.PlayerFaction, 8, BaseUnit.AgroLevel.Predator)] // to the side
    [InlineData(0, 3, BaseUnit.UnitFaction.EnemyFaction, 8, BaseUnit.AgroLevel.Predator)] // another faction
    [InlineData(0, 3, BaseUnit.UnitFaction.PlayerFaction, 9, BaseUnit.AgroLevel.Predator)] // not on enemyLayers
    [InlineData(0, 8, BaseUnit.UnitFaction.PlayerFaction, 8, BaseUnit.AgroLevel.Predator)] // beyond sightDistance
    [InlineData(0, 3, BaseUnit.UnitFaction.PlayerFaction, 8, BaseUnit.AgroLevel.Docile)]
    [InlineData(0, 3, BaseUnit.UnitFaction.PlayerFaction, 8, BaseUnit.AgroLevel.Wimp)]
    public void CubeManStartsNothing(float x, float z, BaseUnit.UnitFaction faction, int layer, BaseUnit.AgroLevel agro)
    {
        CubeMan cube = Hunter();
        cube.agroLevel = agro;
        Unit(x, z, faction, layer);
        Run(1);
        Assert.Equal(CubeMan.enemyStates.patrol, cube.state);
        Assert.False(cube.enemyInRange);
        Assert.Equal(Vector3.zero, cube.transform.position);
    }

    [Fact]
    public void ListenerWithoutUnitLogsError()
    {
        StringWriter errors = new StringWriter();
        TextWriter before = System.Console.Error;
        // The stubs' Debug.LogError writes to Console.Error, so swapping the writer captures the
        // message. The finally block restores it so that later tests still report errors.
        System.Console.SetError(errors);
        try
        {
            new GameObject().AddComponent<EnemyListener>();
            Engine.Step(0.1f);
        }
        finally { System.Console.SetError(before); }
        Assert.Contains("Could not find actor logic!", errors.ToString());
    }
}
