// Stand-in for the game's own types: its database, which the game (here the example or the tests)
// fills, the blueprints and units, the game's spawn of a unit, and the components that the mod looks for.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Landfall.TABS
{
    public class LandfallUnitDatabase
    {
        static readonly LandfallUnitDatabase database = new LandfallUnitDatabase();
        public readonly List<UnitBlueprint> UnitBlueprints = new List<UnitBlueprint>();
        public readonly List<GameObject> Weapons = new List<GameObject>();
        public readonly List<GameObject> CombatMoves = new List<GameObject>();
        public readonly List<Faction> Factions = new List<Faction>();

        public static LandfallUnitDatabase GetDatabase() => database;
    }

    public class Entity
    {
        public string Name;
    }

    public class UnitBlueprint : ScriptableObject
    {
        public Entity Entity = new Entity();
        public GameObject[] objectsToSpawnAsChildren;
        public GameObject LeftWeapon;
        public GameObject RightWeapon;
        public GameObject[] m_props;

        /// <summary>
        /// The game's spawn: a unit named after this blueprint, with what the blueprint carries under it.
        /// </summary>
        public GameObject Spawn(Team team)
        {
            Unit unit = new GameObject(Entity.Name).AddComponent<Unit>();
            unit.unitBlueprint = this;
            unit.data.team = team;
            GameObject[] none = new GameObject[0];
            foreach (GameObject part in (objectsToSpawnAsChildren ?? none).Concat(new[] { LeftWeapon, RightWeapon }).Concat(m_props ?? none))
                if (part)
                    Object.Instantiate(part, unit.transform);
            return unit.gameObject;
        }
    }

    public class Faction
    {
        public string Name;
        public readonly List<UnitBlueprint> Units = new List<UnitBlueprint>();
    }

    public enum Team { Red, Blue }

    public class UnitData
    {
        public Team team;
    }

    public class Unit : MonoBehaviour
    {
        public UnitBlueprint unitBlueprint;
        public UnitData data = new UnitData();
    }

    public class UnitSpawner : MonoBehaviour
    {
        public UnitBlueprint unitBlueprint;
    }

    public class WeaponItem : MonoBehaviour { }
    public class MeleeWeapon : MonoBehaviour { }
    public class RangeWeapon : MonoBehaviour { }
    public class ProjectileHit : MonoBehaviour { }
    public class Explosion : MonoBehaviour { }
    public class SpecialAbility : MonoBehaviour { }
    public class PropItem : MonoBehaviour { }
    public class CharacterItem : MonoBehaviour { }
}

namespace Landfall.TABS.UnitEditor
{
    public class PlaySoundEffect : UnityEngine.MonoBehaviour { }
}
