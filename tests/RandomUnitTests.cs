/*
 * Checks the mod against one game built by the Game fixture: its constructor fills the shared
 * database with placeholder prefabs and a Farmer, then adds the plug-in loader as a component,
 * which starts the mod. Through IClassFixture, xUnit makes one Game for all tests in
 * RandomUnitTests, so they share the database, SLMATool's static tables and whatever the mod set
 * up, and nothing is reset between tests.
 */
using Landfall.TABS;
using Landfall.TABS.UnitEditor;
using RandomUnit;
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static SLMAcore.SLMAcore;

/// <summary>
/// The game's content before the mod loads, then the loader's start of the mod, once for all tests.
/// </summary>
public class Game
{
    public readonly GameObject Sword, Arrow, UnitPrefab, Move, Hat, Boom, Sound;
    /// <summary>
    /// Bat goes onto the Bats spawner but into no database list, so getting exactly this object
    /// back shows a spawner kept its own blueprint.
    /// </summary>
    public readonly UnitBlueprint Bat = new UnitBlueprint { Entity = { Name = "Bat" } };

    public Game()
    {
        LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();
        db.Weapons.Add(Sword = Prefab("Sword", typeof(WeaponItem)));
        db.CombatMoves.Add(Move = Prefab("Move_BatTransformation", typeof(SpecialAbility)));
        Prefab("Bats", typeof(UnitSpawner)).transform.parent = Move.transform;
        // Reached through the move's children, so this must follow the parenting above.
        Move.GetComponentInChildren<UnitSpawner>().unitBlueprint = Bat;
        db.UnitBlueprints.Add(new UnitBlueprint { Entity = { Name = "Farmer" } });
        Arrow = Prefab("Arrow", typeof(ProjectileHit));
        UnitPrefab = Prefab("Unit", typeof(Unit));
        Hat = Prefab("Hat", typeof(PropItem));
        Boom = Prefab("Boom", typeof(Explosion));
        Sound = Prefab("Sound", typeof(PlaySoundEffect));
        // Added after all the prefabs, which the first test expects to carry a GOSLMA component by
        // then.
        Prefab("Plugin loader", typeof(GOSLMA).Assembly.GetType("RandomUnit.Loader"));
    }

    static GameObject Prefab(string name, Type component)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent(component);
        return prefab;
    }
}

public class RandomUnitTests : IClassFixture<Game>
{
    readonly Game game;

    public RandomUnitTests(Game game) { this.game = game; }

    /// <summary>
    /// Spawns the blueprint and returns the blueprint of the first UnitSpawner found on the new
    /// unit or, depth first, under it.
    /// </summary>
    static UnitBlueprint Spawned(UnitBlueprint blueprint) =>
        blueprint.Spawn(Team.Red).GetComponentInChildren<UnitSpawner>().unitBlueprint;

    [Fact]
    public void Load_makes_the_Random_faction_and_marks_the_prefabs()
    {
        Faction random = (Faction)SLMATool.SLMADic["Random"];
        Assert.Equal(new[] { "RandomUnit", "RandomWeapon" }, random.Units.Select(u => u.Entity.Name));
        Assert.All(random.Units, u =>
        {
            Assert.Contains(u, SLMATool.super组<UnitBlueprint>("Units"));
            Assert.Equal(new[] { game.Move }, u.objectsToSpawnAsChildren);
        });
        Assert.All(new[] { game.Sword, game.Arrow, game.UnitPrefab, game.Move, game.Hat }, p => Assert.NotNull(p.GetComponent<GOSLMA>()));
        // Explosion and sound prefabs are expected to stay unmarked.
        Assert.All(new[] { game.Boom, game.Sound }, p => Assert.Null(p.GetComponent<GOSLMA>()));
    }

    [Fact]
    public void RandomUnit_turns_into_a_unit_of_the_list()
    {
        UnitBlueprint randomUnit = (UnitBlueprint)SLMATool.SLMADic["RandomUnit"];
        // The pick is random, so one spawn shows only that this pick came from the Units list.
        Assert.Contains(Spawned(randomUnit), SLMATool.super组<UnitBlueprint>("Units"));
    }

    [Fact]
    public void RandomWeapon_turns_into_a_copy_of_itself_with_random_weapons()
    {
        UnitBlueprint randomWeapon = (UnitBlueprint)SLMATool.SLMADic["RandomWeapon"];
        UnitBlueprint copy = Spawned(randomWeapon);
        Assert.NotSame(randomWeapon, copy);
        Assert.Contains(copy.LeftWeapon, SLMATool.super组<GameObject>("Weapons"));
        Assert.Contains(copy.RightWeapon, SLMATool.super组<GameObject>("Weapons"));
        // The copy is expected to carry no move, stay out of Units and leave no spawn entry, while
        // the original keeps its name and move.
        Assert.Null(copy.objectsToSpawnAsChildren);
        Assert.DoesNotContain(copy, SLMATool.super组<UnitBlueprint>("Units"));
        Assert.False(SLMATool.SLMADic.ContainsKey("spawn"));
        Assert.Equal("RandomWeapon", randomWeapon.Entity.Name);
        Assert.Equal(new[] { game.Move }, randomWeapon.objectsToSpawnAsChildren);
    }

    [Fact]
    public void A_game_unit_with_the_move_keeps_the_blueprint_of_its_spawner()
    {
        UnitBlueprint vampire = new UnitBlueprint { Entity = { Name = "Vampire" }, objectsToSpawnAsChildren = new[] { game.Move } };
        // Vampire has the same move but is no Random unit, and is expected to keep the Bat.
        Assert.Same(game.Bat, Spawned(vampire));
    }
}
