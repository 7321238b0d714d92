// Plays the game and the plug-in loader: the game's content as blank placeholders, the loader's
// start of the mod, then a battle in which RandomUnit and RandomWeapon each spawn twice.
using Landfall.TABS;
using Landfall.TABS.UnitEditor;
using System;
using System.Reflection;
using UnityEngine;

static class Program
{
    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject prefab = new GameObject(name);
        foreach (Type component in components)
            prefab.AddComponent(component);
        return prefab;
    }

    static void Main()
    {
        LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();
        db.Weapons.Add(Prefab("Sword", typeof(WeaponItem), typeof(MeleeWeapon)));
        db.Weapons.Add(Prefab("Bow", typeof(WeaponItem), typeof(RangeWeapon)));
        Prefab("Arrow", typeof(ProjectileHit));
        Prefab("Hat", typeof(PropItem), typeof(CharacterItem));
        Prefab("Boom", typeof(Explosion));
        Prefab("Clang", typeof(PlaySoundEffect));
        GameObject move = Prefab("Move_BatTransformation", typeof(SpecialAbility));
        // Parenting the spawner under the move means a unit that clones the move holds a
        // UnitSpawner, which the battle loop below reaches with GetComponentInChildren.
        Prefab("Bats", typeof(UnitSpawner)).transform.parent = move.transform;
        db.CombatMoves.Add(move);
        foreach (string name in new[] { "Farmer", "Knight", "Archer" })
            db.UnitBlueprints.Add(new UnitBlueprint { name = name, Entity = { Name = name } });
        db.UnitBlueprints[1].RightWeapon = db.Weapons[0];

        Prefab("Plugin loader", Assembly.Load("RandomUnit").GetType("RandomUnit.Loader"));

        // Find returns null if the loader above made no faction named Random, and reading Units
        // would then throw.
        foreach (UnitBlueprint unit in db.Factions.Find(f => f.Name == "Random").Units)
            for (int i = 0; i < 2; i++)
            {
                UnitBlueprint next = unit.Spawn(Team.Red).GetComponentInChildren<UnitSpawner>().unitBlueprint;
                Console.WriteLine(unit.Entity.Name + " turns into " + next.Entity.Name
                    + (unit.Entity.Name == "RandomWeapon" ? " holding " + next.LeftWeapon.name + " and " + next.RightWeapon.name : ""));
            }
    }
}
