/*
 * Each frame, pins this UI element to the canvas position of the world point PosV3 using the main
 * camera. A zero PosV3 counts as unset and leaves the position unchanged.
 */
using jalvonia.game.common.manager;
using UnityEngine;
using Assets.Scripts.lib.publicTools;

namespace game.modules.battle.tools
{
    /// <summary>
    /// 伤害值广告板
    /// </summary>
    public class DamageBillboard : MonoBehaviour
    {
        public Vector3 PosV3 = Vector3.zero;

        void Update()
        {
            if (PosV3 != Vector3.zero) //有值才能转换位置 
            {
                var pos2 = PublicTools.WorldPositionToCanvasPosition(Camera.main, DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>(), PosV3); //世界坐标转成ui坐标
                ((RectTransform)transform).anchoredPosition = pos2;
            }
        }
    }
}
