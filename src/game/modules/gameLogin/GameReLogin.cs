/*
 * Tears down the running session and returns to the login screen. Opening it disconnects the
 * network and clears tweens, the camera, any running guide and panels. It then tweens the slider
 * from 0 to 10 over 0.1 seconds and opens the GameLogin panel when the tween ends.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.network;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using UnityEngine.UI;
using UnityEngine;
using MsgPb;

namespace game.modules.gamelogin
{
    public class GameReLogin : ViewBase
    {
        [UIChildAttribute("Slider")]
        private Slider _slider;

        public GameReLogin()
        {

        }

        private static System.Action bug;
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            _slider.value = 0;
            DOAService.Instance.DisConnect();
            SuperTween.Instance.RemoveAll(false);
            CameraTool.ClearCamera();

            if (Guide.isStart)
            {
                Guide.Instance.GuideOver();
            }

            DOAUIPanelManager.Instance.GCSomething();

            // The GameLogin panel opens from the tween's completion callback, after all the
            // teardown above.
            SuperTween.Instance.To(0, 10, 0.1f, t => {
                _slider.value = t;

            }, () => {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameLogin, null);
            });

            base.Open(model);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
