/*
 * Holds hooks that Main.Awake calls once per matching prefab during its load scan, given only the
 * object, its components and the unit database. The UManager hooks of the same names run later,
 * from GOSLMA.Start, on live copies; for weapons, moves and props they also receive the owning
 * unit and team.
 */
using Landfall.TABS;
using UnityEngine;

namespace RandomUnit
{
    /// <summary>
    /// 管理预先加载的东西
    /// </summary>
    public static class UManager预加载
    {
        //请不要修改下面的内容
        #region 修改方法混杂区
        
        public static void SetUnits(Unit unit, LandfallUnitDatabase db)
        {

        }

        public static void SetProjectile(GameObject proj, ProjectileHit projhit, LandfallUnitDatabase db)
        {

        }

        public static void SetAllGameObject(GameObject all, LandfallUnitDatabase db)
        {

        }

        public static void SetWeapon(GameObject weapon, MeleeWeapon melee, RangeWeapon range, LandfallUnitDatabase db)
        {
 
        }

        public static void SetCombatMove(GameObject move, LandfallUnitDatabase db)
        {

        }

        public static void SetClothes(GameObject cloth, CharacterItem characterItem, LandfallUnitDatabase db)
        {

        }
        #endregion
    }
}
