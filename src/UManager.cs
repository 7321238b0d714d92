/*
 * Holds the mod's name strings and the hooks that act on live objects. Init registers a "Random"
 * faction with the units RandomUnit and RandomWeapon, and SetBlueprint gives each of them the
 * Move_BatTransformation move as its only child object. When a copy of that move starts inside a
 * unit, GOSLMA.Start finds the move's index and calls SetCombatMove. That hook points the move's
 * UnitSpawner at a random unit from the "Units" group, or at a throwaway copy of RandomWeapon
 * holding two random weapons.
 */
using Landfall.TABS;
using System.Collections.Generic;
using UnityEngine;
using static SLMAcore.SLMAcore;

namespace RandomUnit
{
    /// <summary>
    /// 全局修改核心类
    /// </summary>
    public static class UManager
    {
        public static string 可修改作者 = "NorriRo";
        public static string 可修改模组名字 = "RandomUnit";
        public static string 注释;
        public static bool 是否弹窗;

        /// <summary>
        /// 初始化阵营、角色
        /// </summary>
        public static void Init(LandfallUnitDatabase db)
        {
            // The faction is created first because both CreateUnit calls fetch it from SLMADic by
            // the key "Random" and cast it to Faction.
            SLMATool.CreateFaction("Random", null, null);//如果要删掉这行记得把下面的“Random”写掉！
            SLMATool.CreateUnit("RandomUnit", null, (Faction)SLMATool.SLMADic["Random"]);
            SLMATool.CreateUnit("RandomWeapon", null, (Faction)SLMATool.SLMADic["Random"]);
        }

        public static void SetBlueprint(UnitBlueprint unit, LandfallUnitDatabase db)
        {
            // Matching is by exact Entity.Name, and the assignment replaces the whole array, so
            // any earlier children are dropped.
            if (unit.Entity.Name == "RandomUnit")
                unit.objectsToSpawnAsChildren = new GameObject[] { (GameObject)SLMALoader.SDic["moves"]["Move_BatTransformation"] };
            if (unit.Entity.Name == "RandomWeapon")
                unit.objectsToSpawnAsChildren = new GameObject[] { (GameObject)SLMALoader.SDic["moves"]["Move_BatTransformation"] };
        }

        //请不要修改下面的内容
        #region 修改方法混杂区
        public static void SetEffects(GameObject effect)
        {

        }

        public static void SetExplosion(GameObject explosion)
        {

        }

        public static void SetUnits(Unit unit, LandfallUnitDatabase db)
        {

        }

        public static void SetWeapon(GameObject weapon, MeleeWeapon melee, RangeWeapon range, Unit unit, Team team, LandfallUnitDatabase db)
        {
        }

        public static void SetProjectile(GameObject proj, ProjectileHit projhit, LandfallUnitDatabase db)
        {

        }

        /// <summary>
        /// The owning unit's blueprint name picks the branch, and any other unit leaves the move
        /// unchanged; both branches need a UnitSpawner on the move or under it.
        /// </summary>
        public static void SetCombatMove(GameObject move, Unit unit, Team team, int index, LandfallUnitDatabase db)
        {
            if (unit.unitBlueprint.Entity.Name == "RandomUnit")
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = SLMATool.super组<UnitBlueprint>("Units")[UnityEngine.Random.Range(0, SLMATool.super组<UnitBlueprint>("Units").Count)];
            if (unit.unitBlueprint.Entity.Name == "RandomWeapon")
            {
                // CreateUnit copies the RandomWeapon blueprint under the name "spawn" and
                // registers it; the two removals below take it back out of the "Units" group and
                // SLMADic, so the key is free for the next spawn and random draws never pick the
                // copy.
                UnitBlueprint sb = SLMATool.CreateUnit("spawn", unit.unitBlueprint);
                // Left and right are drawn independently, so both hands can hold the same weapon.
                sb.LeftWeapon = SLMATool.super组<GameObject>("Weapons")[UnityEngine.Random.Range(0, SLMATool.super组<GameObject>("Weapons").Count)];
                sb.RightWeapon = SLMATool.super组<GameObject>("Weapons")[UnityEngine.Random.Range(0, SLMATool.super组<GameObject>("Weapons").Count)];
                SLMATool.super组<UnitBlueprint>("Units").Remove(sb);
                SLMATool.SLMADic.Remove("spawn");
                // The spawned unit gets no child objects, including any the copy took from its
                // base.
                sb.objectsToSpawnAsChildren = null;
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = sb;
            }
        }

        public static void SetClothes(GameObject cloth, CharacterItem characterItem, Unit unit, Team team, int index, LandfallUnitDatabase db)
        {

        }
        public static void SetAllGameObject(GameObject all, LandfallUnitDatabase db)
        {

        }
        #endregion
    }

    /// <summary>
    /// 因为必须要Start出现过才能更改数据，所以只能更改出现后的东西
    /// </summary>
    public class GOSLMA : MonoBehaviour
    {
        /// <summary>
        /// Runs once per live instance that carries GOSLMA; the weapon, move and prop branches read
        /// the Unit on the transform root, so an instance whose root has no Unit throws a
        /// NullReferenceException there.
        /// </summary>
        public void Start()
        {
            LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();
            if (gameObject.GetComponent<WeaponItem>())
                UManager.SetWeapon(gameObject, 
                    gameObject.GetComponent<MeleeWeapon>(), 
                    gameObject.GetComponent<RangeWeapon>(), 
                    gameObject.transform.root.gameObject.GetComponent<Unit>(), 
                    gameObject.transform.root.gameObject.GetComponent<Unit>().data.team, 
                    db);
            if (gameObject.GetComponent<ProjectileHit>())
                UManager.SetProjectile(gameObject, gameObject.GetComponent<ProjectileHit>(), db);
            if (gameObject.GetComponent<Unit>())
                UManager.SetUnits(gameObject.GetComponent<Unit>(), db);
            if (gameObject.GetComponent<SpecialAbility>())
            {
                // Finds this move's index among the blueprint's children by matching Unity's
                // "(Clone)" name suffix; with no match, index stays 0, and with duplicate names,
                // IndexOf returns the first.
                GameObject[] gs = gameObject.transform.root.gameObject.GetComponent<Unit>().unitBlueprint.objectsToSpawnAsChildren;
                List<GameObject> lgs = new List<GameObject>();
                // Copied into a list so IndexOf can give a position; for example, a child named
                // Move_X(Clone) matching the second entry, Move_X, gives index 1.
                for (int i = 0; i < gs.Length; i++)
                    lgs.Add(gs[i]);
                int index = 0;
                for (int i = 0; i < lgs.Count; i++)
                    if (gameObject.name == lgs[i].name + "(Clone)")
                        index = lgs.IndexOf(lgs[i]);
                UManager.SetCombatMove(gameObject, 
                    gameObject.transform.root.gameObject.GetComponent<Unit>(), 
                    gameObject.transform.root.gameObject.GetComponent<Unit>().data.team, 
                    index, db);
            }
            if (gameObject.GetComponent<PropItem>())
            {
                // Props use the same name match as moves, but against the blueprint's m_props, and
                // the index goes to SetClothes.
                GameObject[] gs = gameObject.transform.root.gameObject.GetComponent<Unit>().unitBlueprint.m_props;
                List<GameObject> lgs = new List<GameObject>();
                for (int i = 0; i < gs.Length; i++)
                    lgs.Add(gs[i]);
                int index = 0;
                for (int i = 0; i < lgs.Count; i++)
                    if (gameObject.name == lgs[i].name + "(Clone)")
                        index = lgs.IndexOf(lgs[i]);
                UManager.SetClothes(gameObject, 
                    gameObject.GetComponent<CharacterItem>(), 
                    gameObject.transform.root.gameObject.GetComponent<Unit>(), 
                    gameObject.transform.root.gameObject.GetComponent<Unit>().data.team, 
                    index, db);
            }
        }
    }
}
