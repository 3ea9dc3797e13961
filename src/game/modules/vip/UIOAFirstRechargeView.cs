/*
 * Shows the first-recharge offer popup and claims its reward. Open fills the price text and the
 * reward slots from static config: the common record with id 1 names a gift whose items string is
 * split on '$' into entries, and each entry is split on '%' into an item id and a count. The
 * recharge button sends the player to the recharge view when they have no payment records.
 * Otherwise it closes the popup and requests the first-charge award. On success, the response
 * handler rebuilds the same reward list, marks the award as taken, dispatches FirstRecharge and
 * opens the acquired-goods panel, which opens the card library when it closes.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common;
using game.common.info.data;
using game.modules.card;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.vip
{
    public class UIOAFirstRechargeView : ViewBase
    {
        [UIChild("Button_recharge")]
        private GameObject Button_recharge;
        [UIChild("Button_close")]
        private GameObject Button_close;
        [UIChild("Text_2888")]
        private Text Text_2888;
        [UIChild("Text_ljcz")]
        private GameObject Image_ljcz;
        [UIChild("Text_lqjl")]
        private GameObject Image_lqjl;
        [UIChild("Text_kqw")]
        private GameObject Text_kqw;
        [UIChild("Image_head_click")]
        private GameObject Button_Image_HeadClick;

        [UIList("Image_head_", 1, 4, false)]
        private List<GameObject> Image_heads;
        /// <summary>
        /// Item head components created lazily in Open, one per slot, and reused on later opens so
        /// the goods prefab is not fetched again.
        /// </summary>
        private UIItemHead[] itemHeads;

        /// <summary>
        /// Event name dispatched on the event bus after the award has been claimed.
        /// </summary>
        public const string FirstRecharge = "first_recharge";

        void Awake()
        {
            this.InitAllChildren();
            itemHeads = new UIItemHead[4];
            UIEventListener.Get(Button_recharge).onClick = OnRecharge;
            UIEventListener.Get(Button_close).onClick = OnClose;
            // Tapping the head area opens the card detail panel for a fixed hero id.
            UIEventListener.Get(Button_Image_HeadClick).onClick =
                (GameObject go) =>
                {
                    CardDetailModel data = new CardDetailModel();
                    data.heroId = 1010000;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.cardDetailView,
                        data);
                };

        }

        private void OnClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.firstRecharge);
        }

        private void OnRecharge(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // With no payment record yet there is nothing to claim, so the player is routed to the
            // recharge view instead.
            if (UserManager.Instance.UserInfo.paytimes.Count <= 0)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
            }
            else
            {
                // The popup closes before the request is sent; a successful result is shown
                // through the acquired-goods panel opened by the response handler.
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.firstRecharge);
                DOAService.Instance.CallRemote<RequestGetFirstAward>
                    (Command.REQ_FIRST_CHARGE_AWARD, null,
                    Command.RET_FIRST_CHARGE_AWARD, ResponseBuyVipItems);
            }
        }
        
        /// <summary>
        /// Handles the first-charge award response; failure alerts are raised inside
        /// IsRequestSuccess, and nothing else happens on failure.
        /// </summary>
        private void ResponseBuyVipItems(byte[] bytes)
        {
            ResponseGetFirstAward res =
                ProtobufHelper.DeSerialize<ResponseGetFirstAward>(bytes);
            if (VipDataManager.Instance.IsRequestSuccess(res.error_code))
            {
                List<ItemData> dataList = new List<ItemData>();
                CommonObj o = StaticData.GetData<CommonObj>(1);
                GiftsObj data = StaticData.GetData<GiftsObj>(o.first_charge_id);
                // Each entry must hold an integer id, '%', and an integer count; for example
                // "10%2$20%5" yields items (10, 2) and (20, 5).
                string[] strs = data.items.Split(new char[] { '$' });
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] strs2 = strs[i].Split(new char[] { '%' });
                    ItemData itemData = new ItemData(int.Parse(strs2[0]),
                        int.Parse(strs2[1]));
                    dataList.Add(itemData);
                }
                UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                model.itemList = dataList;
                model.dataType = DataType.ITEM;
                model.OnAcquireGoodsPanelClose +=
                    delegate(UIAcquireGoodsModel goodsModel)
                    {
                        CardLibraryModel data2 = new CardLibraryModel();
                        DOAUIPanelManager.Instance.OpenPanel(
                            ModuleVoAssemble.cardLibrary, data2);
                    };
                // Set locally before the event and the panel, so FirstRecharge listeners already
                // see the award as taken.
                UserManager.Instance.UserInfo.first_charge_award_state = true;
                EventBus.Instance.Dispatch(FirstRecharge);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods,
                    model);
                UIEvent7DaysAdvertiseMananger.Instance.RefreshAdvertiseData();
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            CommonObj o = StaticData.GetData<CommonObj>(1);
            Text_2888.text = o.original_price.ToString();
            // With at least one payment the claim-reward image and the extra text show; otherwise
            // only the recharge-now image shows.
            if (UserManager.Instance.UserInfo.paytimes.Count > 0)
            {
                Image_ljcz.SetActive(false);
                Image_lqjl.SetActive(true);
                Text_kqw.SetActive(true);
            }
            else
            {
                Image_ljcz.SetActive(true);
                Image_lqjl.SetActive(false);
                Text_kqw.SetActive(false);
            }
            GiftsObj data = StaticData.GetData<GiftsObj>(o.first_charge_id);
            string[] strs = data.items.Split(new char[] { '$' });
            // itemHeads has 4 slots, so the gift's items string must list at most 4 entries for
            // this loop to stay in range.
            for (int i = 0; i < strs.Length; i++)
            {
                UIItemHead goods;
                if (itemHeads[i] == null)
                {
                    GameObject go = GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                    // SetParent with false keeps the prefab's local layout relative to the slot
                    // rather than its world position.
                    go.transform.SetParent(Image_heads[i].transform, false);
                    goods = go.AddComponent<UIItemHead>();
                    itemHeads[i] = goods;
                }
                else
                {
                    goods = itemHeads[i];
                }
                string[] strs2 = strs[i].Split(new char[] { '%' });
                ItemData itemData = new ItemData(int.Parse(strs2[0]), int.Parse(strs2[1]));
                goods.SetItemInfo(itemData,0, true);

            }

        }

    }
}
