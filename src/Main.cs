/*
 * Runs the mod's setup once, when Loader attaches it. Awake gets the unit database, starts
 * SLMALoader and lets UManager.Init register the faction and units. It then scans every loaded
 * GameObject and routes each one by its components to the UManager预加载 hooks, tagging matches with
 * GOSLMA so that UManager hooks run later on their live clones. A final pass sends every
 * UnitBlueprint to UManager.SetBlueprint.
 */
using BepInEx;
using Landfall.TABS;
using Landfall.TABS.UnitEditor;
using System.Windows.Forms;
using UnityEngine;

namespace RandomUnit
{
    /// <summary>
    /// 主类
    /// </summary>
    [BepInPlugin("SLMA.RandomUnit", "RandomUnit", "1.0.0")]
    public class Main : BaseUnityPlugin
    {
        public LandfallUnitDatabase db;
        public void Awake()
        {
            // 是否弹窗 is never set in this mod, so it stays false and the box is skipped unless
            // something assigns it before this runs.
            if (UManager.是否弹窗)
                MessageBox.Show("本模组为" + UManager.可修改作者 + "制作\r\n模组名字为" + UManager.可修改模组名字, "SLMA",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            Debug.Log("Loaded " + UManager.可修改模组名字 + ".....");
            LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();
            SLMALoader.GetInstance();
            // Init must run before the blueprint pass at the end, because SetBlueprint acts only
            // on the RandomUnit and RandomWeapon blueprints that Init creates.
            UManager.Init(db);
            Debug.Log("Loaded " + UManager.可修改模组名字 + "............");
            // FindObjectsOfTypeAll also returns inactive objects and loaded prefab assets, not
            // just scene objects, so components can be added to prefabs before any unit spawns.
            GameObject[] allPrefabs = Resources.FindObjectsOfTypeAll<GameObject>();
            for (int i = 0; i < allPrefabs.Length; i++)
            {
                if (allPrefabs[i].GetComponent<Explosion>()) UManager.SetExplosion(allPrefabs[i]);
                if (allPrefabs[i].GetComponent<WeaponItem>()) {
                    // Adding GOSLMA to the prefab means each clone made from it carries one, and
                    // its Start passes the live copy to the matching UManager hooks.
                    allPrefabs[i].AddComponent<GOSLMA>();
                    UManager预加载.SetWeapon(allPrefabs[i],
                        allPrefabs[i].GetComponent<MeleeWeapon>(),
                        allPrefabs[i].GetComponent<RangeWeapon>(),
                        db);
                }
                if (allPrefabs[i].GetComponent<ProjectileHit>()) {
                    allPrefabs[i].AddComponent<GOSLMA>();
                    UManager预加载.SetProjectile(allPrefabs[i], allPrefabs[i].GetComponent<ProjectileHit>(), db);
                }
                if (allPrefabs[i].GetComponent<PlaySoundEffect>()) UManager.SetEffects(allPrefabs[i]);
                if (allPrefabs[i].GetComponent<Unit>()) {
                    allPrefabs[i].AddComponent<GOSLMA>();
                    UManager预加载.SetUnits(allPrefabs[i].GetComponent<Unit>(), db);
                }
                if (allPrefabs[i].GetComponent<SpecialAbility>()) {
                    allPrefabs[i].AddComponent<GOSLMA>();
                    UManager预加载.SetCombatMove(allPrefabs[i], db);
                }
                if (allPrefabs[i].GetComponent<PropItem>()) {
                    allPrefabs[i].AddComponent<GOSLMA>();
                    UManager预加载.SetClothes(allPrefabs[i], allPrefabs[i].GetComponent<CharacterItem>(), db);
                }
                // Runs for every object, whether or not it matched a check above.
                UManager.SetAllGameObject(allPrefabs[i], db);
            }
            // Blueprints are scanned after the object loop, so any prefab SetBlueprint assigns has
            // already been through that loop.
            UnitBlueprint[] bps = Resources.FindObjectsOfTypeAll<UnitBlueprint>();
            foreach (UnitBlueprint bp in bps)
                UManager.SetBlueprint(bp, db);
            Debug.Log("Loaded " + UManager.可修改模组名字 + " Successfully");
            Debug.Log(UManager.可修改作者 + "祝您玩的愉快");
            Debug.Log(UManager.可修改作者 + " wished you a pleasant trip");
        }
    } //class
}
