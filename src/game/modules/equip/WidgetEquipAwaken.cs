/*
 * Tab page for equipment awakening. It picks one of two child nodes by star count and adds
 * star-down and look-up buttons. SetData routes the equipment to the max node at MaxStar or above,
 * and to the not-max node otherwise; tab activation shows that node and hides the other. Awaken
 * success from the not-max node is relayed outward. Star-down confirms through a dialog, checks
 * tickets, sends the request and raises OnStarDownSuccess only after the reward panel closes.
 */
using Assets.Scripts.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Component = UnityEngine.Component;
using game.common;
using jalvonia.game.common.network;
using game.common.info.data;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.modules.phpcount;
using MsgPb;
using game.modules.guild;
using game.modules.Shop;
using game.common.ui.events;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.gameObjectFactory;
using utils;
using DG.Tweening;
using AssemblyCSharp;
namespace game.modules.equip
{
    public class WidgetEquipAwaken : TabPage
    {
        [UIChild("comp_max")]
        private NodeAwakenMax m_nodeMax;
        [UIChild("comp_not_max")]
        private NodeAwakenNotMax m_nodeNotMax;
        [UIChild("Button_yl")]
        private GameObject m_btnLookUp;
        [UIChild("Button_star_down")]
        private GameObject m_btnStarDown;
        /// <summary>
        /// Star threshold shared by SetData and TheOtherDisActive; both must agree on which node is
        /// current.
        /// </summary>
        public static readonly int MaxStar = 5;
        /// <summary>
        /// Node chosen by the last SetData. It is null until then, which makes tab activation a
        /// no-op.
        /// </summary>
        private INodeUpgradeBase m_currentNode;
        private EquipData m_equipData;
        private event EquipCommonUse.DOnAwakenSuccess m_onAwakenSuccess;
        public event EquipCommonUse.DOnAwakenSuccess OnAwakenSuccess
        {
            add { m_onAwakenSuccess += value; }
            remove { m_onAwakenSuccess -= value; }
        }
        private event Action<EquipData> m_onStarDownSuccess;
        public event Action<EquipData> OnStarDownSuccess
        {
            add { m_onStarDownSuccess += value; }
            remove { m_onStarDownSuccess -= value; }
        }
        /// <summary>
        /// For example, Star 5 selects the max node and Star 4 the not-max node. Star-down is
        /// greyed at zero stars, and look-up shows only for exclusive equipment. Node visibility is
        /// left to the tab callbacks.
        /// </summary>
        public void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            if (equipData.Star >= MaxStar)
            {
                m_currentNode = m_nodeMax;
            }
            else
            {
                m_currentNode = m_nodeNotMax;
            }
            m_currentNode.SetData(equipData);
            m_btnLookUp.SetActive(equipData.Type == EEquipType.Exclusive);
            utils.UiUtils.SetGrayMaskNew(m_btnStarDown,
                equipData.Star <= 0, true);
        }
        /// <summary>
        /// Reply codes of the star-down request, cast from retcode; other values match no case and
        /// are ignored.
        /// </summary>
        enum EDownStarType
        {
            Success = 0,    //降星成功
            Error = 1,      //降星失败
            NoDiamond=2     //钻石不足

        }
        private void Awake()
        {
            this.InitAllChildren();
            // Only the not-max node raises awaken success, so only that node is wired here.
            m_nodeNotMax.OnAwakenSuccess += OnAwakenSuccessCallback;
            UIEventListener.Get(m_btnLookUp).onClick = OnBtnLookUpClicked;
            UIEventListener.Get(m_btnStarDown).onClick = OnBtnStarDownClicked;
        }
        private void OnAwakenSuccessCallback(EquipData equipData)
        {
            if (m_onAwakenSuccess != null)
            {
                m_onAwakenSuccess(equipData);
            }
        }
        //  查看专属装备的信息。
        private void OnBtnLookUpClicked(GameObject obj)
        {
            ExclusiveLookUpModel model = new ExclusiveLookUpModel();
            model.EquipData = m_equipData;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.equipExLookUpView, model);
        }
        // 点击 "降星" 按钮
        private void OnBtnStarDownClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // At zero stars nothing opens; EquipDownStar repeats this check when the dialog is
            // confirmed.
            if (m_equipData.Star <= 0)
            {
                return;
            }

            // 需要扣除的钻石数量
            int needDiamondNum = StaticData.GetData<CommonObj>(1).down_equipstar_need;
            // Confirm runs EquipDownStar; the cancel action is null.
            CommonUITool.ShowCommonDialog(
                "UI_equipment_wakedown_1",
                TextCsv.Load("UI_equipment_wakedown_2", Emoji.GetEmojiString(CurrencyType.CT_TICKET), needDiamondNum) + "\n" + TextCsv.Load("UI_equipment_wakedown_3"),
                "UI_Common_Text_133", EquipDownStar,
                true,
                "UI_Common_Text_134", null);
        }
        /// <summary>
        /// 降星请求
        /// </summary>
        private void EquipDownStar()
        {
            //当装备是零星时，不能降星
            if (m_equipData.Star <= 0)
            {
                return;
            }
            // 需要扣除的钻石数量
            int needDiamondNum = StaticData.GetData<CommonObj>(1).down_equipstar_need;
            // The ticket balance is checked locally first. When it is short, the shop's not-enough
            // flow runs and no request is sent.
            if (ShopTool.GetCurrencyCount(CurrencyType.CT_TICKET) < needDiamondNum)
            {
                ShopTool.CurrencyCountNotEnoughOperate(CurrencyType.CT_TICKET, ShopTool.GetCurrencyCount(CurrencyType.CT_TICKET), needDiamondNum);
                return;
            }
            ReqEquipDnStar req = new ReqEquipDnStar();
            req.typeid = m_equipData.EquipItemId; // 标识 id
            DOAService.Instance.CallRemote(Command.REQ_EQUIP_DS, req, Command.RET_EQUIP_DS, bytes =>
                {
          
                    RetEquipDnStar ret = ProtobufHelper.DeSerialize<RetEquipDnStar>(bytes);
                    switch ((EDownStarType)ret.retcode)
                    {
                        case EDownStarType.Success: //降星成功
                            // Spending is reported only on a successful reply, using the amount
                            // computed before the request.
                            PhpCountManager.Instance.DiamondCost(34, needDiamondNum);
                      
                            List<ItemData> itemDatas = new List<ItemData>();
                            // Each returned item becomes an ItemData for the acquire-goods panel.
                            for (int i = 0; i < ret.items.Count; i++)
                            {
                                //物品id
                                ItemData itemData = new ItemData(ret.items[i].item_id, ret.items[i].num);
                                itemDatas.Add(itemData);
                            }                      
                            // Kept in a field so the close callback can unsubscribe from this same
                            // model.
                            m_popModel = new UIAcquireGoodsModel();
                            //设置装备获得的相关参数
                            m_popModel.itemList = itemDatas;
                            m_popModel.dataType = DataType.ITEM;
                            m_popModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, m_popModel);                
                            break;
                        case EDownStarType.Error:
                            // Any failure shows one fixed alert text.
                            AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                            break;
                        case EDownStarType.NoDiamond:
                            ShopTool.CurrencyCountNotEnoughOperate(CurrencyType.CT_TICKET, ShopTool.GetCurrencyCount(CurrencyType.CT_TICKET), needDiamondNum);
                            break;
                    }
                });
        }
        /// <summary>
        /// Latest reward-panel model, replaced on each successful star-down.
        /// </summary>
        private UIAcquireGoodsModel m_popModel;
        // 点击关闭获得装备的弹出的回调
        private void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            // Unsubscribes first so later raises from this model no longer reach this handler,
            // then tells listeners the star-down finished.
            m_popModel.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
            if (m_onStarDownSuccess != null)
            {
                m_onStarDownSuccess(m_equipData);
            }
        }
        /// <summary>
        /// Shows the current node and hides the other one; before the first SetData nothing
        /// happens.
        /// </summary>
        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            if (m_currentNode == null)
                return;
            m_currentNode.Active(true);
            TheOtherDisActive();
        }
        public override void OnTabPageDeactive(int index)
        {
            // Only the current node is hidden; the other node was already hidden on activation.
            base.OnTabPageDeactive(index);
            if (m_currentNode == null)
                return;
            m_currentNode.Active(false);
        }
        // 屏蔽另外一个
        private void TheOtherDisActive()
        {
            if (m_equipData == null)
                return;
            // Uses the same MaxStar test as SetData to choose the node to hide.
            if (m_equipData.Star >= MaxStar)
            {
                m_nodeNotMax.Active(false);
            }
            else
            {
                m_nodeMax.Active(false);
            }

        }
    }
}
