/*
 * Drives the resource-update screen, which has a progress bar, two status texts and a
 * confirm/cancel popup. Awake finds each widget by child name and hides the loading panel and
 * popup. It then registers SDK callbacks and hands this view to UpdateManager to start the update.
 * From then on the update is reported through the public methods here. SetData scales the bar,
 * SetText fills the texts, and ShowWarning opens the popup with a callback. Confirm runs that
 * callback, while cancel quits the application.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpdateView : MonoBehaviour
{
    private GameObject _loadingSlider;
    private Text _loadingLeftText;
    private Text _loadingRightText;

    private GameObject _warningPanel;
    private Text _warningText;
    private GameObject _btn_qx;
    private GameObject _btn_qd;

    /// <summary>
    /// Set by ShowWarning and invoked without a null check by WarningConfirm, so ShowWarning must
    /// be given a non-null callback before the confirm button can be pressed.
    /// </summary>
    private System.Action warningConfirmCallBack;

    private GameObject Panel_loading;

    /// <summary>
    /// Reused by SetData so that only its x component changes; y and z stay at 1 and no new vector
    /// is built per progress update.
    /// </summary>
    private Vector3 _localScaleVector3;

	void Awake()
    {
        _loadingSlider = PublicTools.FindChild(gameObject, "Image_loading1_loading1_fill");
        _localScaleVector3 = new Vector3(1, 1, 1);
        // An x scale of 0 makes the fill bar start empty; SetData widens it from there.
        _loadingSlider.transform.localScale = new Vector3(0, 1, 1);
        //Loading 左側進度條文字
        _loadingLeftText = PublicTools.FindChild(gameObject, "Text_loading1_hint2").GetComponent<Text>();
        _loadingLeftText.text = string.Empty;
        //Loading 右側下載資源
        _loadingRightText = PublicTools.FindChild(gameObject, "Text_loading1_hint3").GetComponent<Text>();
        _loadingRightText.text = string.Empty;
        // Overflow lets the progress text run past its box instead of wrapping onto a second line.
        _loadingRightText.horizontalOverflow = HorizontalWrapMode.Overflow;
        //warning
        _warningPanel = PublicTools.FindChild(gameObject, "Panel_popup");
        _warningPanel.SetActive(false);
        _warningText = PublicTools.FindChild(gameObject, "Text_caption4").GetComponent<Text>();
        _btn_qx = PublicTools.FindChild(gameObject, "btn_qx");
        UIEventListener.Get(_btn_qx).onClick = WarningCancel;
        _btn_qd = PublicTools.FindChild(gameObject, "btn_qd");
        UIEventListener.Get(_btn_qd).onClick = WarningConfirm;

        Panel_loading = PublicTools.FindChild(gameObject, "Panel_loading1");

        // The loading panel starts hidden; ShowLoading is the only way it becomes visible again.
        HideLoading();
        //register sdk callback
        SDKCallBack.InitCallBack();
        // The argument is not used, so null is passed; the update starts right after the SDK
        // callbacks are registered.
        StartUpdateResource(null);
	}
    private void Update()
    {
    }

    private void StartUpdateResource(SimpleEvent se)
    {
        UpdateManager.Instance.StartUpdateResource(this);
    }

    public void HideLoading()
    {
        Panel_loading.SetActive(false);
    }

    public void ShowLoading()
    {
        Panel_loading.SetActive(true);
    }

    /// <summary>
    /// Example: SetText("checking", 45) shows "checking" on the left and "進度:45%" on the right. A
    /// percent of -1 blanks the right text, which suits steps with no measurable progress.
    /// </summary>
    public void SetText(string text,int percent) 
    {
        _loadingLeftText.text = text;
        _loadingRightText.text = string.Format("進度:{0}%", percent);
        if (percent == -1)   //检查
        {
            _loadingRightText.text = string.Empty;
        }
    }

    public void ShowWarning(string warningStr, Action confirmCallBack)
    {
        _warningPanel.SetActive(true);
        warningConfirmCallBack = confirmCallBack;
        _warningText.text = warningStr;
    }

    public void HideWarning()
    {
        _warningPanel.SetActive(false);
    }

    /// <summary>
    /// Hides the popup before running the callback, so a callback that calls ShowWarning again
    /// leaves the new popup open.
    /// </summary>
    public void WarningConfirm(GameObject go)
    {
        _warningPanel.SetActive(false);
        warningConfirmCallBack();
    }

    public void WarningCancel(GameObject go)
    {
        // Declining the warning ends the application rather than returning to the update flow;
        // Application.Quit does nothing inside the Unity editor.
        Application.Quit();
    }

    /// <summary>
    /// The value is used directly as the bar's x scale, so 1 fills it and 0.5 shows half; values
    /// outside 0..1 are not clamped.
    /// </summary>
    public void SetData(float percent)
    {
        _localScaleVector3.x = percent;
        _loadingSlider.transform.localScale = _localScaleVector3;
    }
}
