/*
 * Drives a reconnect panel whose confirm and close buttons both run one callback set through
 * BindCallback. Showing the panel calls SuperRaycast.SetIsOpen(false) and hiding it calls
 * SetIsOpen(true), each at most once in a row, because isNoray keeps the two calls paired. During
 * a demonstration battle or a running guide, showing restarts the game instead of activating the
 * panel.
 */
using UnityEngine;
using Assets.Scripts.lib.publicTools;
using System;
using Assets.Scripts.lib.superRaycast;
using game.modules.firststart;
using game.modules.gameLogin;
using game.common.roleFactory;

public class ReconnectManager : MonoBehaviour
{
    private Action _confirmCallback;
    private GameObject _confirmBtn;
    private GameObject _closeBtn;
    void Awake()
    {
        _confirmBtn = PublicTools.FindChild(gameObject, "btn_confirm");
        _confirmBtn.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
        _confirmBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ConfirmBtnClick);

        _closeBtn = PublicTools.FindChild(gameObject, "btn_close");
        _closeBtn.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
        _closeBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener( ConfirmBtnClick);
    }

    /// <summary>
    /// 确认按钮回调
    /// </summary>
    private void ConfirmBtnClick()
    {
        // The callback is cleared before it runs, so it fires at most once per BindCallback, and a
        // new binding made inside it survives.
        if (null != _confirmCallback)
        {
            Action back = _confirmCallback;
            _confirmCallback = null;
            back();
        }
    }

    /// <summary>
    /// 绑定回调方法
    /// </summary>
    /// <param name="confirmCallback"></param>
    public void BindCallback(Action confirmCallback)
    {
        _confirmCallback = confirmCallback;
    }

    bool isNoray;
    public void HidReconnectPanel()
    {
        if (isNoray)
        {
            isNoray = false;
            SuperRaycast.SetIsOpen(true, "ReconnectManager-HidReconnectPanel");
        }

        gameObject.SetActive(false);
    }

    public void ShowReconnectPanel()
    {
        if (!isNoray)
        {
            isNoray = true;
            SuperRaycast.SetIsOpen(false, "ReconnectManager-ShowReconnectPanel");
        }

        // SetIsOpen(false) has already run at this point, even when the game restarts and the
        // panel is never activated.
        if (DemonstrationBattleManager.Instance.IsDemonstration)
        {
            GameLoginManager.Instance.ReStartGame();
            return;
        }
		
        if (Guide.isStart)
        {
            Guide.Instance.GuideOver();
            GameLoginManager.Instance.ReStartGame();
            return;
        }
            gameObject.SetActive(true);
    }
}
