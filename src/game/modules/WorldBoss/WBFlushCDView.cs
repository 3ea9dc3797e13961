/*
 * A popup where the player spends tickets to clear the world boss fight cooldown. On Open it
 * subscribes to the cooldown-finished event and calls RefreshUI, which compares today's flush
 * count with the VIP allowance and picks one of three middle states. That state chooses the
 * visible panel, greys or enables the button, and decides what a click does. A valid click looks
 * up the cost row for the next flush, checks the ticket balance, marks a request as pending and
 * sends it. The callback clears the mark and either closes the popup or shows an alert. Close
 * removes the event handler that Open added.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using game.modules.phpcount;
using game.modules.share;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.modules.vip;
using utils;
using WorldBoss;
using game.common;
using game.modules.Shop;

namespace game.modules.WorldBoss
{
    public class WBFlushCDView : ViewBase
    {
        /// <summary>
        /// Cost row kept from the click so that FlushCDCallback reports the same cost as spent when
        /// the server accepts.
        /// </summary>
        private WorldbossCdObj m_worldbossCdObj;
        /// <summary>
        /// True while this view's flush request is outstanding, so a cooldown-finished event
        /// arriving in that window does not take the alert-and-close path in FightCdOk.
        /// </summary>
        private bool m_isReqFlushCding;
        private MiddleUIState m_nowMiddleState;

        /// <summary>
        /// Current middle state, set only by SetMiddleAndBtnUI and read by ClickFlushCD to route
        /// the click.
        /// </summary>
        private enum MiddleUIState
        {
            TimesEnough,
            TimesNotEnoughButAddVipCanAddFlushTimes,
            TimesMax,
        }
        //-------------------------------------------------------

        [UIChild("Text_yjs")]
        private Text m_textTodayFlushCDTimes;

        [UIChild("Text_zs_num")]
        private Text m_textCost;

        [UIChild("btn_js")]
        private GameObject m_goFlushCD;

        [UIChild("Btn_close")]
        private GameObject m_goClose;

        [UIChild("Panle_timesEnough")]
        private GameObject m_goTimesEnough;

        [UIChild("Panle_timesNotEnough_VipNotMax")]
        private GameObject m_goTimesNotEnoughButAddVipCanAddFlushTimes;

        [UIChild("Panle_timesNotEnough_VipMax")]
        private GameObject m_goTimesMax;
        //-------------------------------------------------------
        private void Awake()
        {
            this.InitAllChildren();

            m_goFlushCD.SetGaryMaskMaterial(false);
            PointerClickComponent.Get(m_goFlushCD).OnClick = ClickFlushCD;
            PointerClickComponent.Get(m_goClose).OnClick = ClickClose;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Added on every Open and removed in Close, so the two calls must stay paired.
            EventBus.Instance.Add("WORLD_BOSS_FIGHT_CD_OK", FightCdOk);
            RefreshUI();
        }

        private void RefreshUI()
        {
            VipObj vipObj = StaticData.GetData<VipObj>(VipDataManager.Instance.VipLevel);
            m_textTodayFlushCDTimes.text = TextCsv.Load("UI_daily_boss_6", WorldBossManager.Instance.FlushCdTimes, vipObj.worldboss_flush_times);
            // Example: the VIP level allows 3 flushes and 1 is used, so row id 2 gives the cost.
            // If the table has no row for that id, the state is TimesMax even though the allowance
            // is not used up.
            if (vipObj.worldboss_flush_times > WorldBossManager.Instance.FlushCdTimes)
            {
                int nowNeedId = WorldBossManager.Instance.FlushCdTimes + 1;
                if (StaticData.IsIDExists<WorldbossCdObj>(nowNeedId))
                {
                    WorldbossCdObj worldbossCdObj = StaticData.GetData<WorldbossCdObj>(nowNeedId);
                    m_textCost.text = worldbossCdObj.cost.ToString();
                    SetMiddleAndBtnUI(MiddleUIState.TimesEnough);
                }
                else
                {
                    SetMiddleAndBtnUI(MiddleUIState.TimesMax);
                }
            }
            else if (UpVipIsCanAddFlushTimes(VipDataManager.Instance.VipLevel))
            {
                SetMiddleAndBtnUI(MiddleUIState.TimesNotEnoughButAddVipCanAddFlushTimes);
            }
            else
            {
                SetMiddleAndBtnUI(MiddleUIState.TimesMax);
            }
        }

        /// <summary>
        /// Walks VIP levels upward from the next level while rows exist and returns true at the
        /// first level with a larger worldboss_flush_times. It stops at the first missing level id.
        /// Example: the current level allows 2 and the next levels allow 2, 2 and 3, so the result
        /// is true at the third.
        /// </summary>
        private bool UpVipIsCanAddFlushTimes(int nowVipLevel)
        {
            int nowFlushTimes = StaticData.GetData<VipObj>(nowVipLevel).worldboss_flush_times;
            for (int vipLevel = nowVipLevel + 1; StaticData.IsIDExists<VipObj>(vipLevel); vipLevel++)
            {
                VipObj v = StaticData.GetData<VipObj>(vipLevel);
                if (nowFlushTimes < v.worldboss_flush_times)
                {
                    return true;
                }
            }
            return false;
        }

        private void SetMiddleAndBtnUI(MiddleUIState _state)
        {
            this.m_nowMiddleState = _state;
            this.m_goTimesEnough.SetActive(_state == MiddleUIState.TimesEnough);
            this.m_goTimesNotEnoughButAddVipCanAddFlushTimes.SetActive(_state == MiddleUIState.TimesNotEnoughButAddVipCanAddFlushTimes);
            this.m_goTimesMax.SetActive(_state == MiddleUIState.TimesMax);

            // Only TimesMax disables the click handler and greys the button. In the VIP state the
            // button stays live and opens the charge view.
            bool btnBright = _state != MiddleUIState.TimesMax;
            PointerClickComponent.Get(m_goFlushCD).enabled = btnBright;
            m_goFlushCD.SetGaryMask(btnBright ? 0 : 1);
        }

        void FightCdOk(SimpleEvent obj)
        {
            // Acts only when no request from this view is pending and the panel is open.
            if (m_isReqFlushCding == false && ModuleVoAssemble.WorldBossFlushCDView.State == PanelModelState.OPENED)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_13");
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.WorldBossFlushCDView);
            }
        }

        private void ClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)ButtonEffectType.Close);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.WorldBossFlushCDView);
        }

        private void ClickFlushCD(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)ButtonEffectType.Button01);
            if (m_nowMiddleState == MiddleUIState.TimesNotEnoughButAddVipCanAddFlushTimes)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
                return;
            }
            else if (m_nowMiddleState == MiddleUIState.TimesMax)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_22");
                return;
            }

            // The count is read again at click time rather than reusing the value from RefreshUI,
            // so the cost row matches the current count.
            int nowNeedId = WorldBossManager.Instance.FlushCdTimes + 1;
            if (!StaticData.IsIDExists<WorldbossCdObj>(nowNeedId))
            {
                SuperDebug.LogErrorFormat("WorldbossCdObj不存在ID为{0}的行", nowNeedId);
                return;
            }
            m_worldbossCdObj = StaticData.GetData<WorldbossCdObj>(nowNeedId);
            // When tickets are short, the currency-shortage flow runs and no request is sent.
            if (m_worldbossCdObj.cost > UserManager.Instance.UserInfo.ticket)
            {
                ShopTool.CurrencyCountNotEnoughOperate(CurrencyType.CT_TICKET, UserManager.Instance.UserInfo.ticket, m_worldbossCdObj.cost);
                return;
            }

            // Set before sending and cleared in FlushCDCallback whatever the result.
            m_isReqFlushCding = true;
            ReqFlushCD req = new ReqFlushCD();
            WorldBossManager.Instance.ReqFlushCD(req, FlushCDCallback);
        }

        private void FlushCDCallback(RespFlushCD _ret)
        {
            m_isReqFlushCding = false;
            if (_ret.res_code == (int)FlushCDRet.kok)
            {
                // Spending is reported only on success, using the row stored when the button was
                // clicked.
                PhpCountManager.Instance.DiamondCost((int)ConsumeEnumDefineType.worldboss_100056, m_worldbossCdObj.cost);
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.WorldBossFlushCDView);
            }
            else if (_ret.res_code == (int)FlushCDRet.kFightCding)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_20");
            }
            else if (_ret.res_code == (int)FlushCDRet.kMinute)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_21");
            }
            else if (_ret.res_code == (int)FlushCDRet.kInsufficient)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_22");
            }
            else if (_ret.res_code == (int)FlushCDRet.kDead)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_23");
            }
            else
            {
                // Any unlisted result code is shown to the player together with the code and is
                // also logged.
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_16", _ret.res_code);
                SuperDebug.LogErrorFormat("WorldBoss.RespFlushCD,请求世界Boss刷新战斗CD失败,错误码:{0}", _ret.res_code);
            }
        }

        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove("WORLD_BOSS_FIGHT_CD_OK", FightCdOk);
        }
    }
}
