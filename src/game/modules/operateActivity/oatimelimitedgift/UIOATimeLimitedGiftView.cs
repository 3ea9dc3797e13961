/*
 * Popup for the time-limited gift activity. Awake builds one hidden goods icon per slot. Open
 * requests the activity's info. The reply is stored in the gift manager, fills the slots from the
 * first unit's items, and starts a countdown that closes the activity when it ends. The close
 * button goes back, and the buy button plays the click sound.
 */
using System.Collections.Generic;
using game.common.manager;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using game.common;
using game.common.info.data;
using game.common.ui;
using game.modules.Shop;

namespace game.modules.operateactivity.oatimelimitedgift
{
    public class UIOATimeLimitedGiftView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Button_close")]
        private Button m_CloseBtn;
        [UIChild("Button_gm")]
        private GameObject m_BuyBtn;

        [UIList("Goods_pos_", 1, 6)]
        private List<Transform> m_GoodsPosList;

        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer m_Timer;
        [UIChild("Text_rmb")]
        private Text m_PriceText;
        [UIChild("Text_lv_1_num")]
        private Text m_CurrentLvNumText;
        [UIChild("Text_lv_2_num")]
        private Text m_NextLvNumText;

        private GameObject[] m_ItemPrefArray;
        private UIItemHead[] m_UIItemHeadArray;

        private void Awake()
        {
            this.InitAllChildren();
            m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);
            UIEventListener.Get(m_BuyBtn).onClick = OnBuyBtnClicked;
            // Both arrays are sized to the slot list and indexed in step with it, so slot i, icon
            // i and head i belong together.
            m_ItemPrefArray = new GameObject[m_GoodsPosList.Count];
            m_UIItemHeadArray = new UIItemHead[m_GoodsPosList.Count];
            for (int i = 0; i < m_GoodsPosList.Count; i++)
            {
                // Each icon is placed under its slot and stays hidden until a reply says how many
                // items there are.
                m_ItemPrefArray[i] = CreateUIItemPrefabObject(m_GoodsPosList[i]);
                m_UIItemHeadArray[i] = m_ItemPrefArray[i].GetComponent<UIItemHead>();
                // CreateUIItemPrefabObject removes the prefab's UIItem, and a UIItemHead is added
                // here if the prefab lacks one. As a result, every slot has a head that
                // ResponseOAInfo can fill.
                if (m_UIItemHeadArray[i] == null)
                {
                    m_UIItemHeadArray[i] = m_ItemPrefArray[i].AddComponent<UIItemHead>();
                }
                m_ItemPrefArray[i].SetActive(false);
            }
        }

        private void OnDestroy()
        {
            // Releases the head components and icon objects built in Awake, using the same index
            // for both arrays.
            for (int i = 0; i < m_ItemPrefArray.Length; i++)
            {
                GameObject.Destroy(m_UIItemHeadArray[i]);
                GameObject.Destroy(m_ItemPrefArray[i]);
            }
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            // The request is sent before base.Open, and ResponseOAInfo runs whenever the reply
            // arrives.
            OperateActivityManager.Instance.ReqOAInfo(UIOATimeLimitedGiftManager.Instance.OAId, ResponseOAInfo);
            base.Open(model);
        }


        private void ResponseOAInfo(RetDynamicActivity data)
        {
            UIOATimeLimitedGiftManager.Instance.OATimeLimitedGiftInfoData = data;
            // Only the items of the first unit are shown. More than six items would run past the
            // slot arrays. Slots beyond the item count are hidden after the loop.
            for (int i = 0; i < data.units[0].items.Count; i++)
            {
                m_ItemPrefArray[i].SetActive(true);
                m_UIItemHeadArray[i].SetItemInfo(new ItemData((uint)data.units[0].items[i].item_id, (uint)data.units[0].items[i].item_num), true, true);
            }
            for (int i = data.units[0].items.Count; i < m_ItemPrefArray.Length; i++)
            {
                m_ItemPrefArray[i].SetActive(false);
            }
            // count_down is handed to the timer directly as the remaining span. When it reaches
            // zero, CountDownCallBack closes the activity under the manager's id.
            m_Timer.InitTimer(data.count_down, CountDownCallBack);
        }


        private void CountDownCallBack()
        {
            OperateActivityManager.Instance.CloseOperateActivity(UIOATimeLimitedGiftManager.Instance.OAId);
        }


        private GameObject CreateUIItemPrefabObject(Transform parent)
        {
            GameObject tempObj = null;
            // Gets a goods icon from the object factory and puts it at the parent's origin at unit
            // scale, so it sits exactly on the slot.
            tempObj = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            tempObj.transform.SetParent(parent);
            tempObj.transform.localPosition = Vector3.zero;
            tempObj.transform.localScale = Vector3.one;
            UIItem item = tempObj.GetComponent<UIItem>();
            // Removes the stock UIItem component so the caller can drive the icon through a
            // UIItemHead. Unity defers Destroy until the end of the frame.
            if (null != item)
            {
                GameObject.Destroy(item);
            }
            return tempObj;
        }

        private void OnCloseBtnClicked()
        {
            Back();
        }

        /// <summary>
        /// 购买按钮事件
        /// </summary>
        private void OnBuyBtnClicked(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);    //音效
        }
    }
}
