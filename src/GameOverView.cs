/*
 * Shows a game-over panel that closes itself after a one-second delay scheduled through
 * SuperTween. The delayed step closes the alert registered as ModuleVoAssemble.gameOver through
 * the panel manager, then runs the CallBack of the GameOverViewModel passed to Open.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

using Assets.Scripts.lib.superTween;

using UnityEngine;

public class GameOverView : ViewBase
{
    public GameOverView()
    {
    }

    private void Awake()
    {
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        //1秒后自动关闭
        SuperTween.Instance.DelayCall(1f, delegate()
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.gameOver);
            (model as GameOverViewModel).CallBack();
        });
    }

    public override void Close()
    {
        base.Close();
    }

    private Transform _bg;
}
