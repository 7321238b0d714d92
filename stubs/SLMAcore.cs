// Stand-in for the SLMAcore library, which can't be had here: its tool SLMATool, with only what the mod calls.
using Landfall.TABS;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SLMAcore
{
    public class SLMAcore
    {
        public static class SLMATool
        {
            /// <summary>
            /// What the tool made, by name.
            /// </summary>
            public static Dictionary<string, object> SLMADic = new Dictionary<string, object>();
            static readonly Dictionary<string, object> groups = new Dictionary<string, object>();

            /// <summary>
            /// The same list on every call for a key: "Units" starts with the database's unit blueprints,
            /// "Weapons" with its weapons, any other key empty.
            /// </summary>
            public static List<T> super组<T>(string key)
            {
                if (!groups.TryGetValue(key, out object group))
                {
                    LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();
                    IEnumerable<object> content = key == "Units" ? db.UnitBlueprints : key == "Weapons" ? (IEnumerable<object>)db.Weapons : new object[0];
                    groups[key] = group = content.Cast<T>().ToList();
                }
                return (List<T>)group;
            }

            /// <summary>
            /// Makes a faction with the units it starts with and puts it into a database: null means no
            /// units and the game's database.
            /// </summary>
            public static Faction CreateFaction(string name, UnitBlueprint[] units, LandfallUnitDatabase db)
            {
                Faction faction = new Faction { Name = name };
                if (units != null)
                    faction.Units.AddRange(units);
                (db ?? LandfallUnitDatabase.GetDatabase()).Factions.Add(faction);
                SLMADic[name] = faction;
                return faction;
            }

            /// <summary>
            /// Makes a unit blueprint, a copy of baseBlueprint with its own Entity where one is given,
            /// and puts it into the faction where one is given, into "Units" and into SLMADic.
            /// </summary>
            public static UnitBlueprint CreateUnit(string name, UnitBlueprint baseBlueprint, Faction faction = null)
            {
                UnitBlueprint unit = baseBlueprint ? Object.Instantiate(baseBlueprint) : new UnitBlueprint();
                unit.name = name;
                unit.Entity = new Entity { Name = name };
                faction?.Units.Add(unit);
                super组<UnitBlueprint>("Units").Add(unit);
                SLMADic[name] = unit;
                return unit;
            }
        }
    }
}
