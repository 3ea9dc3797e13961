/*
 * A Unity component for one material entry in a consume-to-level list. It shows the item and lets
 * the player choose how many to use, by single taps or by holding the icon, the add image or the
 * minus button. The count is capped by how many items the remaining experience calls for and by
 * how many the player owns. SetData binds the item and resets the count. NeedExp recomputes the
 * cap and passes it to the hold-repeat controller, whose OnNumChange writes back into CurrentNum.
 * Each real change of CurrentNum refreshes the item's text and flags and raises OnItemNumChange.
 * With none owned, tapping the add image raises ReqNeedHaveMaterial instead of adding.
 */
using System;
using System.Collections;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common;
using game.common.info;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using game.modules.share;
using game.modules.Shop;
using UnityEngine;
using game.data;
using utils;

/// <summary>
/// 道具条目
/// </summary>
namespace game.modules.equip
{
    [RequireComponent(typeof(UIItem))]
    public class EquipMaterialItem : MonoBehaviour
    {
        /// <summary>
        /// 修改当前数量
        /// </summary>
        public delegate void DOnItemNumChange();

        /// <summary>
        /// 最大数量
        /// </summary>
        private int m_maxCount;

        /// <summary>
        /// Bound item, set by SetData. The CurrentNum setter and every handler dereference it, so
        /// SetData must run before any of them.
        /// </summary>
        private ItemData m_itemData;
        [UIChild("this")] private UIItem m_item;
        /// <summary>
        /// 数量（长按按钮增加或减少）
        /// </summary>
        [UIChild("this")] private CommonGetNumWithTime m_getNumController;

        /// <summary>
        /// 道具图片（点击为跳转到猎人条目）
        /// </summary>
        [UIChild("Image_goods")] private PointerClickComponent m_imgIcon;

        /// <summary>
        /// 增加按钮
        /// </summary>
        [UIChild("Image_goods_add")] private PointerClickComponent m_imgAdd;
        [UIChild("btn_minus")] private PointerClickComponent m_imgMinus;//减

        /// <summary>
        /// 需要请求的所需材料
        /// </summary>
        public event System.Action<ItemData> ReqNeedHaveMaterial;

        /// <summary>
        /// 当前数量
        /// </summary>
        private int m_currentNum;

        /// <summary>
        /// 当前数量变更通知
        /// </summary>
        public event DOnItemNumChange OnItemNumChange;

        /// <summary>
        /// 特效播放
        /// </summary>
        public void PlayEffect()
        {
            // With nothing selected there is nothing to highlight, so no effect plays.
            if (CurrentNum <= 0) return;

            StartCoroutineManager.Start(Effect());
        }

        [UIChild("eff_fangsao_01")] private GameObject m_effectFrame;

        public void InitEffect()
        {
            m_effectFrame.SetActive(false);
        }

        /// <summary>
        /// 播放特效
        /// </summary>
        /// <returns></returns>
        private IEnumerator Effect()
        {
            m_effectFrame.SetActive(true);
            // The frame stays visible for half a second and is then hidden again.
            yield return Yielders.WaitForSeconds(0.5f);
            m_effectFrame.SetActive(false);
        }

        public void SetData(ItemData itemData, int needExp)
        {
            m_itemData = itemData;
            m_item.SetItemInfo(itemData);
            m_item.GoodNum2Active = itemData.num > 0;

            // Resets the selection to zero before NeedExp, so the new cap starts from nothing
            // chosen. A zero value also stops any running hold-repeat.
            CurrentNum = 0;

            NeedExp(needExp);

            // Stops any hold-repeat still running from an earlier press.
            m_getNumController.OpenUpdate = false;
        }


        /// <summary>
        /// 提供经验时
        /// </summary>
        /// <param name="exp"></param>
        public void NeedExp(int exp)
        {
            // Ceiling division that gives how many items cover the experience when each gives
            // use_result. For example, exp 250 with use_result 100 gives 2 with remainder 50, so
            // the cap is 3. use_result must be non-zero.
            m_maxCount = exp/m_itemData.itemObj.use_result;
            if (exp%m_itemData.itemObj.use_result > 0)
                m_maxCount++;

            // The cap is items needed plus items already chosen, clamped to the owned count. For
            // example, 3 needed and 2 chosen gives 5; with 4 owned the cap becomes 4.
            m_maxCount = (m_maxCount + CurrentNum <= m_itemData.num) ? (m_maxCount + CurrentNum) : m_itemData.num;

            // Gives the controller the range 0 to cap, starting at the current selection.
            m_getNumController.Setup(0, m_maxCount, CurrentNum, true);
        }

        /// <summary>
        /// 当前数量
        /// </summary>
        public int CurrentNum
        {
            get { return m_currentNum; }
            set
            {
                // Shows chosen over owned, for example "2/5".
                m_item.GoodNum2Text = "" + value + "/" + m_itemData.num;
                m_item.CutBtnActive = value > 0;
                m_item.GoodShadeActive = value <= 0;
                m_item.GoodAddActive = value <= 0;

                // Stops hold-repeat at either bound, so a held button halts at 0 or at the cap.
                if (value <= 0 || value >= m_maxCount)
                {
                    m_getNumController.OpenUpdate = false;
                }

                int last = m_currentNum;
                m_currentNum = value;
                // Listeners hear only real changes, so assigning the same value again raises
                // nothing.
                if (value != last && OnItemNumChange != null)
                {
                    OnItemNumChange();
                }
            }
        }

        public ItemData ItemData
        {
            get { return m_itemData; }
        }

        private void Awake()
        {
            this.InitAllChildren();
            m_effectFrame.SetActive(false);

            // The icon also acts as an add control: press starts repeating upward, release stops
            // it, and a click adds one.
            m_imgIcon.OnPress = OnItemAddPressed;
            m_imgIcon.OnUp = OnItemAddUp;
            m_imgIcon.OnClick = OnItemAddClicked;

            m_imgMinus.OnPress = OnItemMinusPressed;
            m_imgMinus.OnUp = OnItemMinusUp;
            m_imgMinus.OnClick = OnItemMinusClicked;

            // The add image has its own handlers, which check first whether anything is owned.
            m_imgAdd.OnClick = OnImageAddClicked;
            m_imgAdd.OnPress = OnImageAddPress;
            m_imgAdd.OnUp = OnImageAddUp;

            // Controller steps are routed through CurrentNum, so the display and OnItemNumChange
            // stay in step with hold-repeat.
            m_getNumController.OnNumChange += NumControllerOnNumChangeCallback;
        }

        private void NumControllerOnNumChangeCallback(int currentNum)
        {
            CurrentNum = currentNum;
        }

        //执行加判断
        private void OnItemAddPressed(GameObject obj)
        {
            m_getNumController.NumAdd = true;
            m_getNumController.OpenUpdate = true;
        }

        //执行减判断
        private void OnItemMinusPressed(GameObject obj)
        {
            m_getNumController.NumAdd = false;
            m_getNumController.OpenUpdate = true;
        }

        //执行加停止判断
        private void OnItemAddUp(GameObject obj)
        {
            m_getNumController.OpenUpdate = false;
        }

        //执行减停止判断
        private void OnItemMinusUp(GameObject obj)
        {
            m_getNumController.OpenUpdate = false;
        }

        //执行加
        private void OnItemAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // At the cap the alert says which limit was hit. If the selection has reached the
            // owned count, the item tip shows; otherwise the cap came from the needed experience,
            // and the experience-max tip shows.
            if (CurrentNum >= m_maxCount)
            {
                if (CurrentNum >= m_itemData.num)
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_item"));
                }
                else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_level_expmax"));
                }

                return;
            }
            CurrentNum += 1;
            // Re-seeds the controller with the new value, so a later hold continues from here.
            m_getNumController.Setup(0, m_maxCount, CurrentNum, true);
        }

        //执行减
        private void OnItemMinusClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The count never goes below zero.
            if (CurrentNum == 0)
            {
                return;
            }

            CurrentNum -= 1;
            m_getNumController.Setup(0, m_maxCount, CurrentNum, true);
        }

        /// <summary>
        /// 执行加  长按
        /// </summary>
        /// <param name="obj"></param>
        private void OnImageAddPress(GameObject obj)
        {
            // With none owned, a hold does nothing; the click path raises ReqNeedHaveMaterial
            // instead.
            if (m_itemData.num <= 0)
            {
                return;
            }
            m_getNumController.NumAdd = true;
            m_getNumController.OpenUpdate = true;
        }

        /// <summary>
        /// 停止加  长按抬起
        /// </summary>
        /// <param name="obj"></param>
        private void OnImageAddUp(GameObject obj)
        {
            if (m_itemData.num <= 0)
            {
                return;
            }
            m_getNumController.OpenUpdate = false;
        }

        //执行加
        private void OnImageAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_itemData.num > 0)
            {
                OnItemAddClicked(null);
            }
            else
            {
                //调用资源不足回调  处理跳转等
                if (ReqNeedHaveMaterial != null)
                {
                    // Passes the lacking item to listeners, which handle the shortage.
                    ReqNeedHaveMaterial(m_itemData);
                }
            }
        }
    }
}
