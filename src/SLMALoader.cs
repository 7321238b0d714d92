/*
 * On its first call GetInstance makes the single instance and builds, once, a name-to-move table
 * from the game database's CombatMoves, stored under "moves" in the static SDic. Later calls
 * return that instance without reading the database again, so moves added afterwards are missing;
 * of two moves with one name, the later overwrites the earlier.
 */
using Landfall.TABS;
using System.Collections.Generic;
using UnityEngine;

namespace RandomUnit
{
    /// <summary>
    /// 按名字查找游戏资源
    /// </summary>
    public class SLMALoader
    {
        static SLMALoader instance;
        /// <summary>
        /// 资源表："moves"为数据库中的技能，按名字
        /// </summary>
        public static Dictionary<string, Dictionary<string, object>> SDic = new Dictionary<string, Dictionary<string, object>>();

        public static SLMALoader GetInstance()
        {
            if (instance == null)
            {
                instance = new SLMALoader();
                Dictionary<string, object> moves = new Dictionary<string, object>();
                foreach (GameObject move in LandfallUnitDatabase.GetDatabase().CombatMoves)
                    moves[move.name] = move;
                SDic["moves"] = moves;
            }
            return instance;
        }
    }
}
