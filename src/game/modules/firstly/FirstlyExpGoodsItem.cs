/*
 * Drives one experience-item slot on the cultivation view. Pressing the slot spends one item at
 * once, and holding it for half a second keeps spending items at a rate that speeds up. Each spend
 * lowers a local count, passes num times the item's use_result to the parent view's ChangeExp and
 * refreshes the slot, but the spent items are only queued. When the mouse button is released
 * anywhere, Update sends the queued count in one use-item request, and the reply makes the parent
 * view reload its data. Clicking a slot with no items opens the resource jump view instead.
 */
using game.common.ui;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superTween;
using game.common.ui.events;
using game.common.timer;
using game.common.info.data;
using jalvonia.game.common.manager;
using game.common;
using utils;
using jalvonia.game.common.network;
using game.modules.phpcount;
using MsgPb;

namespace game.modules.firstly
{
    public class FirstlyExpGoodsItem : MonoBehaviour
    {
        [UIChild("Panel_cell_root")]
        private GameObject m_ItemRoot;

        [UIChild("Image_grad_exp_add")]
        private GameObject m_GradExpAddImage;

        [UIChild("Text_grad_exp_num")]
        private Text m_ItemNumText;

        [UIChild("Image_grad_shade")]
        private GameObject m_GradShadeImage;

        [UIChild("Text_grad_exp_explain")]
        private Text m_GradExpExplainText;

        [UIChild("Image_grad_exp")]
        private GameObject m_GradExpImage;

        [UIChild("Image_grad_exp_bg")]
        private GameObject m_GradExpBgImage;

        [UIChild("eff_ui_Panel_grad_exp_jingyan")]
        private GameObject m_GradExpJingyanEffect;

        private FirstlyCultivateView m_CellParentView;

        private UIEventListener m_ObjectListener;

        /// <summary>
        /// Scale applied to the cell root while it is pressed; Update and MouseUpHandler put it
        /// back to Vector3.one.
        /// </summary>
        private readonly Vector3 m_ScaleVector = new Vector3(1.2f, 1.2f, 1.2f);

        private Vector3 m_MouseDownPos;

        private ItemObj m_ItemObj;

        /// <summary>
        /// Frames to wait between items while holding. A press sets it to 8, and ContinuousHandler
        /// halves it down to 1.
        /// </summary>
        private int m_RoteNum;

        /// <summary>
        /// Frames counted since the last item was spent; UseGoodsNum resets it to 0.
        /// </summary>
        private int m_CurrentNum;

        /// <summary>
        /// Count shown on the slot. UseGoodsNum lowers it locally before the server has answered.
        /// </summary>
        private int m_GoodsTotalNum;

        /// <summary>
        /// Items spent locally and not yet sent. It is cleared when they are sent, and again when
        /// the server replies.
        /// </summary>
        private int m_GoodsNum;

        /// <summary>
        /// Id of the half-second delayed call that starts continuous use. Release removes it, so a
        /// short tap never starts continuous use.
        /// </summary>
        private int m_TweenId;

        /// <summary>
        /// True from a press on a slot with items until the next release. While it is set, a click
        /// does not open the resource jump view.
        /// </summary>
        private bool m_IsAdd;

        /// <summary>
        /// Set by the delayed call. While it is true, Update spends one item every m_RoteNum
        /// frames.
        /// </summary>
        private bool m_IsContinuous;

        /// <summary>
        /// When false, RefreshUi disables the listener and greys the slot.
        /// </summary>
        private bool m_IsHasHero;

        private RectTransform m_GradShadeTrans;

        private void Awake()
        {
            this.InitAllChildren();
            m_GradExpJingyanEffect.SetActive(false);
            // A press starts spending items; a click only does something when the slot is empty.
            m_ObjectListener = UIEventListener.Get(base.gameObject);
            m_ObjectListener.onClick = MouseClickHandler;
            m_ObjectListener.onDown = MouseDownHandler;
            m_GradShadeTrans = m_GradShadeImage.GetComponent<RectTransform>();
        }

        private void MouseClickHandler(GameObject obj)
        {
            if (m_GoodsTotalNum == 0 && !m_IsAdd)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                UIResourceJumpManager.Instance.OpenResourceJumpView(m_ItemObj.ID, m_GoodsTotalNum, 1);
            }
        }

        private void Update()
        {
            // Release is read from the global mouse state, so letting go anywhere on screen ends
            // the press, cancels the pending delayed call and flushes the queued items.
            if (Input.GetMouseButtonUp(0))
            {
                m_GradExpJingyanEffect.SetActive(false);
                m_ItemRoot.transform.localScale = Vector3.one;
                m_IsAdd = false;
                SuperTween.Instance.Remove(m_TweenId);
                if (m_GoodsNum > 0)
                {
                    // The item is named by its id (use_uid false, uid 0), with the count spent
                    // during this press and the parent view's hero type id as its one parameter.
                    ReqUseItem msg = new ReqUseItem();
                    msg.use_uid = false;
                    Iteminfo _item = new Iteminfo();
                    _item.uid = 0uL;
                    _item.itemid = m_ItemObj.ID;
                    _item.num = m_GoodsNum;
                    _item.param.Add(m_CellParentView.HeroTypeId);
                    msg.item_info.Add(_item);
                    DOAService.Instance.CallRemote(Command.REQ_USEITEM, msg, Command.RET_USEITEM, RetUseItemHandler);
                    m_GoodsNum = 0;
                }
            }
            // Counts frames. With m_RoteNum at 8, an item is spent every 8th frame; once
            // ContinuousHandler has halved it to 1, one item is spent each frame.
            if (m_IsContinuous)
            {
                m_CurrentNum++;
                if (m_CurrentNum >= m_RoteNum)
                {
                    UseGoodsNum(1);
                }
                if (Input.GetMouseButtonUp(0))
                {
                    StopContinuous();
                }
            }
        }

        /// <summary>
        /// Must be called before the slot is used, because the handlers and RefreshUi read the
        /// parent view and item set here.
        /// </summary>
        public void Init(FirstlyCultivateView view, ItemObj itemObj, int itemNum, bool isHasHero)
        {
            m_CellParentView = view;
            m_ItemObj = itemObj;
            m_GoodsTotalNum = itemNum;
            m_IsHasHero = isHasHero;
            m_GradExpJingyanEffect.SetActive(false);
            RefreshUi();
        }

        /// <summary>
        /// Picks one of three looks. An owned hero with items shows the count on a shade, an owned
        /// hero without items shows the add marker and greys the slot, and no hero hides both and
        /// greys the slot.
        /// </summary>
        public void RefreshUi()
        {
            m_ObjectListener.enabled = m_IsHasHero;
            ItemData _itemData = BagManager.Instance.GetItemDataByTid(m_ItemObj.ID);
            m_GradExpExplainText.text = UICommonString.GetTextWithQualityColor((ItemQualityType)_itemData.itemObj.item_frame, TextCsv.Load(_itemData.itemObj.item_name));
            TextureUtil.SetImageWithPng(m_GradExpImage, _itemData.Icon, GameUIPath.GoodsIcon);
            TextureUtil.SetImageWithPng(m_GradExpBgImage, "equip_icon_frame" + _itemData.itemObj.item_frame, GameUIPath.Common);
            if (m_IsHasHero)
            {
                if (m_GoodsTotalNum > 0)
                {
                    m_ItemNumText.gameObject.SetActive(true);
                    m_GradShadeImage.SetActive(true);
                    m_GradExpAddImage.SetActive(false);
                    UiUtils.SetGrayMaskNew(base.gameObject, false);
                    m_ItemNumText.text = m_GoodsTotalNum.ToString();
                    // The shade width follows the text and keeps its height: a preferred text
                    // width of 24 gives a shade 34 wide.
                    m_GradShadeTrans.sizeDelta = new Vector2(m_ItemNumText.preferredWidth + 10f, m_GradShadeTrans.sizeDelta.y);
                }
                else
                {
                    m_ItemNumText.gameObject.SetActive(false);
                    m_GradShadeImage.SetActive(false);
                    m_GradExpAddImage.SetActive(true);
                    UiUtils.SetGrayMaskNew(base.gameObject, true);
                }
            }
            else
            {
                m_ItemNumText.gameObject.SetActive(false);
                m_GradShadeImage.SetActive(false);
                m_GradExpAddImage.SetActive(false);
                UiUtils.SetGrayMaskNew(base.gameObject, true);
            }
        }

        /// <summary>
        /// A press on a slot with items spends the first item right away. The item-fly animation
        /// runs only if that spend succeeded, not when the favor level is already at its maximum.
        /// </summary>
        private void MouseDownHandler(GameObject go)
        {
            m_ItemRoot.transform.localScale = m_ScaleVector;
            if (m_GoodsTotalNum > 0)
            {
                m_IsAdd = true;
                if (UseGoodsNum(1))
                {
                    ItemData _itemData = BagManager.Instance.GetItemDataByTid(m_ItemObj.ID);
                    m_CellParentView.GiveFavorItemAnim(m_GradExpImage, _itemData.Icon);
                }
                // Set after UseGoodsNum, which zeroes the counter, so the first continuous frame
                // reaches 8 and spends the second item with no wait.
                m_CurrentNum = 7;
                m_RoteNum = 8;
                m_MouseDownPos = Input.mousePosition;
                Action _delayCallback = delegate
                {
                    m_GradExpJingyanEffect.SetActive(true);
                    m_IsContinuous = true;
                    // ContinuousHandler is registered with TimerManager with an argument of 2 and
                    // speeds up the rate on each tick.
                    TimerManager.Instance.Register(ContinuousHandler, 2);
                };
                m_TweenId = SuperTween.Instance.DelayCall(0.5f, _delayCallback);
                if (!m_IsContinuous)
                {
                    SoundPlay.Instance.PlayEffectByID(56);
                }
            }
        }

        /// <summary>
        /// Resets the pressed look and sends any queued items with the same request that Update
        /// builds on release.
        /// </summary>
        private void MouseUpHandler(GameObject go)
        {
            m_GradExpJingyanEffect.SetActive(false);
            m_ItemRoot.transform.localScale = Vector3.one;
            m_IsAdd = false;
            SuperTween.Instance.Remove(m_TweenId);
            if (m_GoodsNum > 0)
            {
                ReqUseItem msg = new ReqUseItem();
                msg.use_uid = false;
                Iteminfo _item = new Iteminfo();
                _item.uid = 0uL;
                _item.itemid = m_ItemObj.ID;
                _item.num = m_GoodsNum;
                _item.param.Add(m_CellParentView.HeroTypeId);
                msg.item_info.Add(_item);
                DOAService.Instance.CallRemote(Command.REQ_USEITEM, msg, Command.RET_USEITEM, RetUseItemHandler);
            }
        }

        /// <summary>
        /// Each tick halves the frame gap: 8 to 4 to 2 to 1. The tick after it reaches 1
        /// unregisters the handler, leaving one item per frame until release.
        /// </summary>
        private void ContinuousHandler()
        {
            if (m_RoteNum > 1)
            {
                m_RoteNum /= 2;
                return;
            }
            TimerManager.Instance.UnRegister(ContinuousHandler);
        }

        /// <summary>
        /// Ends hold mode and unregisters the speed-up timer. It does not send queued items; those
        /// still go out on the next release in Update.
        /// </summary>
        private void StopContinuous()
        {
            m_GradExpJingyanEffect.SetActive(false);
            m_IsContinuous = false;
            m_MouseDownPos = Vector3.zero;
            m_CurrentNum = 0;
            TimerManager.Instance.UnRegister(ContinuousHandler);
        }

        /// <summary>
        /// Both outcomes make the parent view reload its item and attribute data. Only retcode 0
        /// also reports the use to PhpCountManager, with the hero type id, the item id and the
        /// hero's flevel.
        /// </summary>
        private void RetUseItemHandler(byte[] obj)
        {
            m_GoodsNum = 0;
            RetUseItem msg = ProtobufHelper.DeSerialize<RetUseItem>(obj);
            if (msg.retcode == 0)
            {
                m_CellParentView.RefreshItemData();
                m_CellParentView.RefreshAttributePanelData();
                PhpCountManager.Instance.FirstAction(m_CellParentView.HeroTypeId, new List<int>
                {
                    m_ItemObj.ID
                }, HeroDataManager.Instance.getHeroDataByConfigId(m_CellParentView.HeroTypeId).heroInfoAll.hero.flevel);
            }
            else
            {
                m_CellParentView.RefreshItemData();
                m_CellParentView.RefreshAttributePanelData();
            }
        }

        /// <summary>
        /// Returns false and spends nothing when the parent view reports the favor level at its
        /// maximum; in that case it also ends hold mode and shows a limit tip. Otherwise the
        /// request is clamped to what is left. For example, with 1 left and num 1, num stays 1, the
        /// count drops to 0 and hold mode stops, so the last item ends continuous use.
        /// </summary>
        private bool UseGoodsNum(int num)
        {
            m_CurrentNum = 0;
            if (m_CellParentView.IsFavorLevelMax())
            {
                StopContinuous();
                AlertPup.Instance().AlertOfTextID("Tips_first_limt");
                m_CellParentView.RefreshAttributePanelData();
                RefreshUi();
                return false;
            }
            SoundPlay.Instance.PlayEffectByID(56);
            if (m_GoodsTotalNum <= num)
            {
                num = m_GoodsTotalNum;
                StopContinuous();
            }
            m_GoodsTotalNum -= num;
            m_GoodsNum += num;
            // Experience scales with the count spent: with use_result 50, one item adds 50.
            int _expNum = num * m_ItemObj.use_result;
            m_CellParentView.ChangeExp(_expNum);
            m_CellParentView.RefreshAttributePanelData();
            RefreshUi();
            return true;
        }
    }
}
