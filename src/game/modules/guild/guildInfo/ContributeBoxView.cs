/*
 * Shows one contribute gift's reward items and lets the player claim it. Open takes a
 * ContributeBoxModel and passes its gift id and flags to Setup. Setup picks one of three button
 * states and rebuilds the item list from the gift's static config. Pressing the get button either
 * alerts, when the manager's flag for this gift is already set, or sends a claim request. On
 * success, Setup runs again in the claimed state and the same item list is handed to the
 * acquire-goods panel.
 */
namespace game.modules.guild.guildInfo
{
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using game.common.ui.events;
    using jalvonia.game.common.ui.model;
    using game.common.info.data;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    public class ContributeBoxView : ViewBase
    {
        [UIChildAttribute("btn_can_not_get")]
        private GameObject m_btnCanNotGet;
        [UIChildAttribute("btn_close")]
        private GameObject m_btnClose;
        [UIChildAttribute("btn_get")]
        private GameObject m_btnGet;
        [UIChildAttribute("btn_has_got")]
        private GameObject m_btnHasGot;
        [UIChildAttribute("image_has_got")]
        private GameObject m_imgHasGot;
        /// <summary>
        /// Set by Setup and read by the get handler, which uses it as the request's award id and,
        /// minus one, as an index into the manager's per-gift flags.
        /// </summary>
        private int m_giftId;
        /// <summary>
        /// Reused across Setup calls; the success path passes this same list instance to the
        /// acquire-goods panel.
        /// </summary>
        private List<ItemData> m_listItemDatas = new List<ItemData>();
        /// <summary>
        /// Item cells bound through the data_model_ list attribute; Setup shows only as many as
        /// there are reward entries.
        /// </summary>
        [UIList("data_model_", 1, 4, false)]
        private List<ItemCell> m_listShowItems;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnClose).onClick = new Action<GameObject>(this.OnBtnCloseClicked);
            UIEventListener.Get(this.m_btnGet).onClick = new Action<GameObject>(this.OnBtnGetClicked);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            ContributeBoxModel model2 = model as ContributeBoxModel;
            // A model of another type is logged and the panel keeps whatever Setup last showed.
            if (model2 == null)
            {
                GuildDebug.LogError("宝箱数据类型错误：" + model);
                return;
            }
            this.Setup(model2.GiftId, model2.CanGet, model2.HasGot);
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x34);
            this.Back();
        }

        private void OnBtnGetClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("请求获取贡献礼包，礼包ID：" + this.m_giftId);
            // The flag index is giftId - 1, so gift ids start at 1. A set flag is the same has-got
            // state NodeContributeGift reads, and in that case no request is sent.
            if (GuildManager.Instance.GuildContributeGiftType[this.m_giftId - 1])
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildContributeBoxViewText1);
                SoundPlay.Instance.PlayEffectByID(0x34);
            }
            else
            {
                SoundPlay.Instance.PlayEffectByID(0x33);
                ReqConsortiaContributeAward p = new ReqConsortiaContributeAward {
                    award_id = this.m_giftId
                };
                GuildManager.Instance.ReqGuildContributeAward(p, delegate (RetConsortiaContributeAward retCallback) {
                    GuildDebug.LogServiceNomal("返回获取贡献礼包结果retcode=" + retCallback.retcode);
                    // The retcode is cast to the nested enum, so 0 to 3 map to Success through
                    // NotInConfig; any other code matches no case and nothing is shown.
                    switch (((EContributeAwardRetType) retCallback.retcode))
                    {
                        case EContributeAwardRetType.Success:
                        {
                            // Running Setup with canGet false and hasGot true leaves only the
                            // has-got button and image visible, and refills m_listItemDatas before
                            // it goes into the model below.
                            this.Setup(this.m_giftId, false, true);
                            UIAcquireGoodsModel model = new UIAcquireGoodsModel {
                                itemList = this.m_listItemDatas,
                                dataType = DataType.ITEM
                            };
                            // The contribute box is closed as an alert before the acquire-goods
                            // panel opens.
                            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildContributeBox);
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                            SoundPlay.Instance.PlayEffectByID(0x3d);
                            break;
                        }
                        case EContributeAwardRetType.Inexistence:
                            AlertPup.Instance().Alert(GuildTextConst.GuildContributeBoxViewText2);
                            break;

                        case EContributeAwardRetType.NotEnoughContribution:
                            AlertPup.Instance().Alert(GuildTextConst.GuildContributeBoxViewText3);
                            break;

                        case EContributeAwardRetType.NotInConfig:
                            AlertPup.Instance().Alert(GuildTextConst.GuildContributeBoxViewText4);
                            break;
                    }
                });
            }
        }

        private void Setup(int giftId, bool canGet, bool hasGot)
        {
            this.m_giftId = giftId;
            // Exactly one of the three buttons is active. For example, canGet true and hasGot
            // false shows only btn_get, while hasGot true shows the has-got button regardless of
            // canGet.
            this.m_btnCanNotGet.SetActive(!canGet && !hasGot);
            this.m_btnGet.SetActive(canGet && !hasGot);
            this.m_btnHasGot.SetActive(hasGot);
            this.m_imgHasGot.SetActive(hasGot);
            // TransConfig splits the config's box_award field into string arrays. Each array's
            // first two entries are parsed as integers for ItemData, and int.Parse throws on a
            // non-numeric entry.
            SocietyDailyContributeObj data = StaticData.GetData<SocietyDailyContributeObj>(giftId);
            List<string[]> config = GuildCommonUse.TransConfig(data.box_award);
            this.m_listItemDatas.Clear();
            for (int i = 0; i < config.Count; i++)
            {
                ItemData item = new ItemData(int.Parse(config[i][0]), int.Parse(config[i][1]));
                this.m_listItemDatas.Add(item);
            }
            // Cells beyond the reward count are hidden and rewards beyond the cell count are not
            // shown; e.g. 2 rewards in 4 cells shows cells 0 and 1 and hides 2 and 3.
            for (int j = 0; j < this.m_listShowItems.Count; j++)
            {
                if (j < this.m_listItemDatas.Count)
                {
                    this.m_listShowItems[j].gameObject.SetActive(true);
                    this.m_listShowItems[j].SetData(this.m_listItemDatas[j]);
                    this.m_listShowItems[j].CanShowDetialTip = true;
                }
                else
                {
                    this.m_listShowItems[j].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Member order matters: the implicit values 0 to 3 are what the server retcode is compared
        /// against.
        /// </summary>
        public enum EContributeAwardRetType
        {
            Success,
            Inexistence,
            NotEnoughContribution,
            NotInConfig
        }
    }
}
