/*
 * Shows the seven-day sign-in panel: a SuperList of the day records held by
 * UIEvent7DaysSignManager and a character background image that changes with sign-in progress.
 * Awake reads the per-day background names from static data. Open subscribes to the manager's
 * list-update and state-change events and fills the list, and Close or Back unsubscribe again.
 * Server pushes only refresh the background and the optional scroll position, while a fresh Open
 * repopulates the list itself.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.modules;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using game.common.manager;

public class UIEvent7DaysSignView : ViewBase {

    /// <summary>
    /// This field and m_CharaBgImage bind to the same child: the GameObject is used to load the
    /// texture and the Image to resize it afterwards.
    /// </summary>
    [UIChild("Image_chara_bg")]
    private GameObject m_CharaBgImageObj;

    [UIChild("Image_chara_bg")]
    private Image m_CharaBgImage;

    //奖励列表
    [UIChild("Panel_feiwei")]
    private SuperList m_ScrollView;

    [UIChild("btn_close")]
    private Button m_CloseBtn;

    [UIChild("Panel_list_anim")]
    private Animation m_ListAnimation;

    //背景图名字
    private string[] m_ImageArray;
    //是否需要拖动到最底部
    public static bool scrollDownToBottom = false;

    private void Awake() {
        this.InitAllChildren();
        m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);
        List<ActivitySignObj> allInfo = StaticData.GetList<ActivitySignObj>();
        m_ImageArray = new string[7];
        // Walks from day 7 down so that a day with no image inherits the next day's already
        // resolved name: if days 5 and 6 are blank and day 7 has one, all three use day 7's image.
        // Day 7 itself is never filled from elsewhere, and static data needs at least seven
        // entries.
        for (int i = 6; i >= 0; i--) {
            m_ImageArray[i] = allInfo[i].sign_bg_image;
            if (i < 6 && string.IsNullOrEmpty(m_ImageArray[i])) {
                m_ImageArray[i] = m_ImageArray[i + 1];
            }
        }
    }

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model) {
        // Each Add here is paired with a Remove in both Close and Back, so either exit path leaves
        // the view unsubscribed.
        EventBus.Instance.Add(Event7DaysSignEvent.UPDATE_SIGN_LIST_INFO, ReceiveUpdateSignInfoList);
        EventBus.Instance.Add(Event7DaysSignEvent.EVENT_SEVEN_SIGN_STATE_CHANGE, OnReceiveStateChange);
        base.Open(model);
        List<MsgPb.SevenSignedInfo> infoList = UIEvent7DaysSignManager.Instance.GetSevenSignInfo();
        // Only a non-null list is drawn; in that case the list is reset to the top and the
        // entrance animation plays.
        if (infoList != null) {
            UpdateSignInfoList(UIEvent7DaysSignManager.Instance.GetSevenSignInfo());
            m_ListAnimation.Play();
        }
    }

    public override void Close() {
        EventBus.Instance.Remove(Event7DaysSignEvent.UPDATE_SIGN_LIST_INFO, ReceiveUpdateSignInfoList);
        EventBus.Instance.Remove(Event7DaysSignEvent.EVENT_SEVEN_SIGN_STATE_CHANGE, OnReceiveStateChange);
        base.Close();
    }

    public override void Back() {
        EventBus.Instance.Remove(Event7DaysSignEvent.UPDATE_SIGN_LIST_INFO, ReceiveUpdateSignInfoList);
        EventBus.Instance.Remove(Event7DaysSignEvent.EVENT_SEVEN_SIGN_STATE_CHANGE, OnReceiveStateChange);
        // Back also empties the list, which Close does not.
        m_ScrollView.Clear();
        base.Back();
    }

    private void OnCloseBtnClicked() {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        Back();
    }

    private void ReceiveUpdateSignInfoList(SimpleEvent se) {
        // Passes false so the list data is not reset; only the background and any pending scroll
        // are updated.
        UpdateSignInfoList(((SyncSevenSignList)se.data[0]).day, false);
    }

    private void OnReceiveStateChange(SimpleEvent se) {
        UpdateBgTipsImage();
    }

    //更新背景图(根据已签列表)
    private void UpdateBgTipsImage() {
        // Defaults to day 1's image when no later rule matches.
        string imageStr = m_ImageArray[0];
        List<SevenSignedInfo> infoList = UIEvent7DaysSignManager.Instance.GetSevenSignInfo();
        if (infoList == null || infoList.Count == 0) {
            return;
        }
        // Checks from the latest day down and stops at the first index k whose previous day has
        // state 2 or whose own state is not UN_SIGN, then shows image k. Example: days 1 to 3 at
        // 2, day 4 CAN_SIGN and days 5 to 7 UN_SIGN fail the checks for indexes 6, 5 and 4, then
        // index 3 matches through day 3's state 2, so day 4's image is shown.
        if (infoList[5].state == 2 || infoList[6].state != (uint)SevenSignedState.UN_SIGN) {
            imageStr = m_ImageArray[6];
        } else if (infoList[4].state == 2 || infoList[5].state != (uint)SevenSignedState.UN_SIGN) {
            imageStr = m_ImageArray[5];
        } else if (infoList[3].state == 2 || infoList[4].state != (uint)SevenSignedState.UN_SIGN) {
            imageStr = m_ImageArray[4];
        } else if (infoList[2].state == 2 || infoList[3].state != (uint)SevenSignedState.UN_SIGN) {
            imageStr = m_ImageArray[3];
        } else if (infoList[1].state == 2 || infoList[2].state != (uint)SevenSignedState.UN_SIGN) {
            imageStr = m_ImageArray[2];
        } else if (infoList[0].state == 2 || infoList[1].state != (uint)SevenSignedState.UN_SIGN) {
            imageStr = m_ImageArray[1];
        }
        // The image is resized to its native size only once loading finishes, inside the callback.
        TextureUtil.SetImageWithPng(m_CharaBgImageObj, imageStr, GameUIPath.LoadBg, () => {
            m_CharaBgImage.SetNativeSize();
        });
    }

    /// <summary>
    /// 更新签到信息列表
    /// </summary>
    /// <param name="isNeedResetPos">true,list回到顶端</param>
    private void UpdateSignInfoList(List<SevenSignedInfo> infoList, bool isNeedResetPos = true) {
        if (isNeedResetPos) {
            m_ScrollView.SetData(infoList);
        }
        UpdateBgTipsImage();
        // The static flag is consumed once: it is cleared here, and the list jumps to its last row
        // on this update only.
        if (scrollDownToBottom) {
            scrollDownToBottom = false;
            if (infoList.Count > 0) {
                m_ScrollView.DisplayIndex(infoList.Count - 1);
            }
        }
    }
}
