/*
 * On Awake, logs startup lines, then creates a GameObject named 可修改模组名字, keeps it across scene
 * loads and attaches Main, which runs the mod's setup.
 */
using BepInEx;
using UnityEngine;

namespace RandomUnit
{
    /// <summary>
    /// 模组入口
    /// </summary>
    [BepInPlugin("SLMA.RandomUnit", "RandomUnit", "1.0.0")]
    class Loader : BaseUnityPlugin
    {
        void Awake()
        {
            Debug.Log("运行核心！");
            Debug.Log("本模组制作by " + UManager.可修改作者);
            Debug.Log("核心基于SLMAcore");
            GameObject go = new GameObject(UManager.可修改模组名字);
            DontDestroyOnLoad(go);
            go.AddComponent<Main>();
        }
    }
}
