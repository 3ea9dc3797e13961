/*
 * Popup that shows the free gift for one VIP level and claims it. Open takes a
 * VipFreeItemsViewModel, and InitView fills icon slots from the gift's items string, enabling the
 * claim button only once the player's VIP level reaches the gift's level. The items shown are
 * gathered in m_FreeItemDataList, and the same list goes to the acquired-goods panel after the
 * server confirms the claim. Closing that panel starts a coroutine that closes this popup at the
 * end of the frame, and VipEventGetFreeGift is dispatched on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.ui.model;
using game.common.config;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common.info.data;
using game.common;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.game.common.ui;
using MsgPb;
using game.modules.guild;
using jalvonia.game.common.network;
using Assets;
using utils;

namespace game.modules.vip
{
    public class UIVipGetFreeItemsView : ViewBase
    {
        [UIList("Image_icon", 1, 4)]
        private List<GameObject> m_AccumulativeItemList;               // 赠送的物品列表

        [UIChild("Btn_lq")]
        private Button m_GetAwardBtn;
        [UIChild("Btn_close_popup")]
        private Button m_ClosePopupBtn;
        [UIChild("Text_tips")]
        private Text m_DescTips;

        private VipFreeItemsViewModel m_Data;
        /// <summary>
        /// Reward objects per icon slot, created on first use and kept across InitView calls; it
        /// holds four entries, so it must not be shorter than the icon list.
        /// </summary>
        private List<GameObject> m_RewardObjectList = new List<GameObject>()
            {null,null,null,null};
        /// <summary>
        /// Filled by InitView and handed to the acquired-goods panel on a successful claim; cleared
        /// at the start of each InitView.
        /// </summary>
        private List<ItemData> m_FreeItemDataList = new List<ItemData>();

        private void Awake()
        {
            this.InitAllChildren();
            m_ClosePopupBtn.onClick.AddListener(OnPopupCloseBtnClicked);
            m_GetAwardBtn.onClick.AddListener(OnGetAwardBtnClicked);
            // Prepares the grey mask material once so InitView can switch it on and off with
            // SetGaryMask.
            UiUtils.SetGaryMaskMaterial(m_GetAwardBtn.gameObject);
        }

        public override void Open(PanelModelBase model)
        {
            m_Data = model as VipFreeItemsViewModel;
            // InitView runs before base.Open so the content is filled before the panel is shown.
            this.InitView(m_Data.VipLevel, m_Data.GiftId);
            base.Open(model);
        }

        #region InitView

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitView(int vipLevel, int giftId)
        {
            this.m_FreeItemDataList.Clear();
            this.m_DescTips.text = TextCsv.Load("UI_vip_4", vipLevel);
            // Claimable once the current VIP level is at least the gift's level; mask value 0
            // removes the grey, 1 applies it.
            if (VipDataManager.Instance.VipLevel >= vipLevel)
            {
                this.m_GetAwardBtn.interactable = true;
                UiUtils.SetGaryMask(m_GetAwardBtn.gameObject, 0);
            }
            else
            {
                this.m_GetAwardBtn.interactable = false;
                UiUtils.SetGaryMask(m_GetAwardBtn.gameObject,1);
            }

            // 从静态数据中加载对应的累计赠送的物品
            GiftsObj giftsObj = StaticData.GetData<GiftsObj>(giftId);
            string[] strs = giftsObj.items.Split(new char[] { '$' });

            // Example: 5 entries and 4 slots fill slots 0 to 3, then log a warning and stop; 2
            // entries fill slots 0 and 1, and the second loop hides slots 2 and 3.
            int offset = strs.Length;
            int maxPiceNum = m_AccumulativeItemList.Count;
            int i = 0;
            for (; i < offset; i++)
            {
                if (i >= maxPiceNum)
                {
                    SuperDebug.LogWarning("=== Sign: Free item cell is not enough. ===");
                    break;
                }
                string[] strs2 = strs[i].Split(new char[] { '%' });
                this.m_AccumulativeItemList[i].SetActive(true);
                ItemData itemData = new ItemData(int.Parse(strs2[0]), int.Parse(strs2[1]));
                if (m_RewardObjectList[i] == null)
                {
                    m_RewardObjectList[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                    // Parented keeping world position, so local position and scale are reset right
                    // after to place the object at the slot origin.
                    m_RewardObjectList[i].transform.SetParent(m_AccumulativeItemList[i].transform);
                    m_RewardObjectList[i].transform.localPosition = Vector3.zero;
                    m_RewardObjectList[i].transform.localScale = Vector3.one;
                    // Top-centre pivot, so the item hangs down from the slot origin.
                    m_RewardObjectList[i].GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
                    // Destroys any UIItem on the new object; a UIItemHead is used for display
                    // instead.
                    var m_FreeItem = m_RewardObjectList[i].GetComponent<UIItem>();
                    if (m_FreeItem != null)
                    {
                        Destroy(m_FreeItem);
                    }
                }
                var goods = m_RewardObjectList[i].GetComponent<UIItemHead>();
                if (goods == null)
                {
                    goods = m_RewardObjectList[i].AddComponent<UIItemHead>();
                }
                goods.SetItemInfo(itemData, true, true);
                m_FreeItemDataList.Add(itemData);
            }
            // i carries on from the first loop, so only the slots past the last shown item are
            // hidden.
            for (; i < maxPiceNum; i++)
            {
                m_AccumulativeItemList[i].SetActive(false);
            }
        }
        #endregion

        #region UI Callback Methods

        /// <summary>
        /// ui callback : 弹出界面关闭按钮被点击
        /// </summary>
        private void OnPopupCloseBtnClicked()
        {
            Back();
        }
        /// <summary>
        /// ui callback : 弹出界面遮罩被点击
        /// </summary>
        /// <param name="obj">Object.</param>
        private void OnPopupMaskClicked(GameObject obj)
        {
            OnPopupCloseBtnClicked();
        }

        private void OnGetAwardBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this.RequestGetFreeVipItems();
        }

        #endregion

        #region Request Methods
        private void RequestGetFreeVipItems()
        {
            RequestBuyOrGetItem data = new RequestBuyOrGetItem();
            // The claim identifies the gift only by the model's VIP level plus the free order
            // type.
            data.level = (uint)m_Data.VipLevel;
            data.type = (uint)(VipItemOrderType.VIP_ITEM_ORDER_TYPE_FREE);

            DOAService.Instance.CallRemote<RequestBuyOrGetItem>(
                Command.REQUEST_BUY_OR_GET_VIP_ITEM, data,
                Command.RESPONSE_VIP_OPERATE_RESULT, ResponseGetFreeVipItems);
        }
        #endregion

        #region Request Callbacks

        private void ResponseGetFreeVipItems(byte[] bytes)
        {
            ResponseVipOperateResult res = ProtobufHelper.DeSerialize<ResponseVipOperateResult>(bytes);
            // Failure alerts are shown inside IsRequestSuccess; nothing else happens here on
            // failure.
            if (VipDataManager.Instance.IsRequestSuccess(res.result))
            {
                UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                // Passes the list itself, not a copy, so the next InitView clears what the panel
                // holds.
                model.itemList = m_FreeItemDataList;
                model.dataType = DataType.ITEM;
                model.OnAcquireGoodsPanelClose += OnSignAcquireGoodsPanelClosed;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                EventBus.Instance.Dispatch(VipEventManager.VipEventGetFreeGift);
            }
        }
        private void OnSignAcquireGoodsPanelClosed(UIAcquireGoodsModel self)
        {
            // Unsubscribes itself so this handler runs once per claim.
            self.OnAcquireGoodsPanelClose -= OnSignAcquireGoodsPanelClosed;
            StartCoroutineManager.Start(this.CloseSelf());
        }
        /// <summary>
        /// Defers Back to the end of the current frame instead of closing inside the panel-close
        /// callback.
        /// </summary>
        private IEnumerator CloseSelf()
        {
            yield return Yielders.EndOfFrame;
            this.Back();
        }
        #endregion
    }
}
