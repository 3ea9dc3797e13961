/// <summary>
/// Description: 每日活动战场基类,总结的一个专门用于进入外界返回最初位置的地方;(没有当前界面作用)
/// </summary>

using UnityEngine;
using Assets.Scripts.game.modules.DailyActivity;
using DG.Tweening;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using AssemblyCSharp;
using MsgPb;
using game.modules.battle;

namespace game.modules.dailyactivity
{
    public class DailyActivityBattleViewBase : jalvonia.game.common.ui.ViewBase
    {
        public DailyActivityBattleViewBase()
        {

        }

        /// <summary>
        /// Restores the scene before closing. It zeroes this view's anchored position, stops camera
        /// playback, resets the camera layer's position and rotation, then reparents the main
        /// camera under the root container while keeping its local transform. Camera.main and a
        /// RectTransform are required, or these lines throw. base.Close runs last.
        /// </summary>
        public override void Close()
        {
            (transform as RectTransform).anchoredPosition = Vector2.zero;
            CameraTool.PlayCameraStop();
            DOALayerManager.Instance.CameraLayer.transform.position = Vector3.zero;
            DOALayerManager.Instance.CameraLayer.transform.localEulerAngles = Vector3.zero;
            Camera.main.transform.SetParent(DOALayerManager.Instance.RootContainerLayer.transform, false);
            base.Close();
        }
    }
}
