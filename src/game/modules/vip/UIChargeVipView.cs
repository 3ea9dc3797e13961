/*
 * Hosts a two-tab panel that switches between a recharge sub-view and a VIP sub-view, attaching
 * each sub-view component to its node if the node lacks one. Open reads a VipDataModel to pick the
 * starting tab and the VIP level to preselect, then resets the tab controller, whose
 * OnButtonClicked handler toggles the two nodes and initialises the chosen sub-view. While open,
 * it listens on the event bus for a request to jump to the recharge tab and for red-dot changes.
 * Back removes both listeners, so each Open is paired with a Back. A separate image opens an
 * external web payment link, and its panel is shown only when configuration enables it.
 */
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
using MsgPb;
using game.modules.guild;
using jalvonia.game.common.network;
using Assets.Scripts.utils;
using game.modules.card;
using utils;
using game.common.ui.events;

namespace game.modules.vip
{
    public class UIChargeVipView : ViewBase
    {

        [UIChild("Panel_yeqian")]
        private TabController m_MenuBtnsCtrl;                        // 标签菜单

        [UIChild("Panel_yeqian_cz")]
        private GameObject Panel_yeqian_cz;
        [UIChild("Panel_yeqian_vip")]
        private GameObject m_VipBtn;

        [UIChild("Panel_cz")]
        private GameObject m_ChargeViewObj;                                 // 充值界面节点
        [UIChild("Panel_vip")]
        private GameObject m_VipViewObj;                                         // vip 界面节点
        [UIChild("Panel_wymd")]
        private GameObject Panel_wymd;
        [UIChild("Image_webpay")]
        private GameObject Image_webpay;

        [UIChild("Button_x")]
        private Button m_CloseBtn;
        private UIChargeView m_ChargeView;
        private UIVipView m_VipView;

        /// <summary>
        /// VIP level taken from the opening model; handed to the VIP sub-view every time tab 1 is
        /// selected, not only the first time.
        /// </summary>
        private int m_DefaultSelectVipLv;


        #region Unity 声明周期

        private void Awake()
        {
            // Binds the UIChild-marked fields; it must run before any of them is used below.
            this.InitAllChildren();
            m_MenuBtnsCtrl.OnButtonClicked += OnMenuBtnsClicked;
            // 充值
            m_ChargeView = m_ChargeViewObj.GetComponent<UIChargeView>();
            // Reuses a component the prefab already has on the node, otherwise adds one, so one
            // UIChargeView drives the node.
            if (m_ChargeView == null)
            {
                m_ChargeView = m_ChargeViewObj.AddComponent<UIChargeView>();
            }
            // vip
            m_VipView = m_VipViewObj.GetComponent<UIVipView>();
            if (m_VipView == null)
            {
                m_VipView = m_VipViewObj.AddComponent<UIVipView>();
            }

            m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);

            // The web payment panel is visible only when configuration enables third-party pay;
            // the click listener on the image is attached either way.
            if (ConfigurationData.Instance.ThirdPayIsOpen)
            {
                Panel_wymd.SetActive(true);
            }
            else
            {
                Panel_wymd.SetActive(false);
            }
            UIEventListener.Get(Image_webpay).onClick = OpenWebChargePage;
        }
       

        private void OpenWebChargePage(GameObject go)
        {
            Application.OpenURL(ConfigurationData.Instance.ThirdPayUrl);
        }

        #endregion

        #region 接受数据 开启界面

        /// <summary>
        /// 带参数的界面打开
        /// </summary>
        /// <param name="model"></param>
        public override void Open(PanelModelBase model)
        {
            // The as-cast yields null for any other model type and the next line would then throw,
            // so callers must pass a VipDataModel.
            var vipModel = model as VipDataModel;
            m_MenuBtnsCtrl.DefaultIndex = (int)vipModel.MenuType;
            m_DefaultSelectVipLv = vipModel.DefaultVipLevel;
            // Reset is called after DefaultIndex is set so the controller starts from the
            // requested tab.
            m_MenuBtnsCtrl.Reset();

            // Subscribed here and removed in Back, so these handlers are live only while the panel
            // is open.
            EventBus.Instance.Add(VipEventManager.VipEventGotoCharge, OnGotoChargeView);
            EventBus.Instance.Add(VipEventManager.VipRedDotStateChanged, OnVipRedDotStateChanged);
            // Sets the VIP tab badge right away from the manager's current flag, since the change
            // event only reports later recomputes.
            RedDotCreater.Instance.SetRedDotState(VipDataManager.Instance.IsNeedShowRedDot, m_VipBtn,RedPosition.Top_Right, RedDotType.NormalRed);

            base.Open(model);
        }
        public override void Back()
        {
            EventBus.Instance.Remove(VipEventManager.VipEventGotoCharge, OnGotoChargeView);
            EventBus.Instance.Remove(VipEventManager.VipRedDotStateChanged, OnVipRedDotStateChanged);
            base.Back();
        }

        #endregion

        #region UI Callback

        /// <summary>
        /// Index follows the tab order: 0 is recharge, 1 is VIP; any other index changes nothing.
        /// </summary>
        private void OnMenuBtnsClicked(int index)
        {
            switch (index)
            {
                case 0:    // 充值 
                    m_ChargeViewObj.SetActive(true);
                    m_VipViewObj.SetActive(false);
                    m_ChargeView.InitView();
                    break;
                case 1:    // vip
                    m_ChargeViewObj.SetActive(false);
                    m_VipViewObj.SetActive(true);
                    // The level from the opening model is passed again each time, so coming back
                    // to this tab preselects that level again.
                    m_VipView.InitView(true, m_DefaultSelectVipLv);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Raised through VipDataManager.GotoChargeView; switches to tab 0 by the same
        /// DefaultIndex-then-Reset path that Open uses.
        /// </summary>
        private void OnGotoChargeView(SimpleEvent se)
        {
            m_MenuBtnsCtrl.DefaultIndex = 0;
            m_MenuBtnsCtrl.Reset();
        }
        private void OnVipRedDotStateChanged(SimpleEvent se)
        {
            RedDotCreater.Instance.SetRedDotState(VipDataManager.Instance.IsNeedShowRedDot, m_VipBtn,RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private void OnCloseBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // Back unsubscribes the event listeners before the base close runs.
            Back();
        }

        #endregion


    }
}
