/*
 * Runs the HUD of the arrow activity and owns the session. Open reads the configs, starts
 * OAArrowSceneRoot, subscribes to data and scene events and asks the server to start, refreshing
 * every widget when it answers. Close reverses this and asks the server to end. Buttons open the
 * buy, rank, send and award panels or the picture guide, or request the periodic arrow supply. The
 * energy button starts big skill: it locks raycasts and sends ARROW_V2S_BIG_KILL_BEGIN. After the
 * archer's pose, a timer drains the energy slider until EndBigSkill unlocks input and sends
 * ARROW_V2S_BIG_KILL_END.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.effect;
using game.common.timer;
using game.modules.guide;
using game.modules.Shop;
using game.modules.share;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowView : ViewBase
    {
        /// <summary>
        /// Handle of the effect_stop listener added after a successful supply, or -1 when there is
        /// none.
        /// </summary>
        private int m_effectEventIndex = -1;

        private bool m_isDispose;
        #region UI组件

        [UIChildAttribute("Text_kunai_num")]
        private Text m_textArrowCount;

        [UIChildAttribute("Panel_icon_kunai")]
        private GameObject m_btnBuy;

        [UIChildAttribute("Button_bj")]
        private GameObject m_btnSupply;

        [UIChildAttribute("Canvas_supply_red")]
        private GameObject m_redSupplyParent;

        /// <summary>
        /// Countdown to the next supply window, shown only while supply is unavailable.
        /// </summary>
        [UIChildAttribute("Text_bj_num")]
        private ShopRefreshTimer m_timerSupply;

        [UIChildAttribute("eff_UIOAArrowView_bj")]
        private GameObject m_effCanSupply;

        [UIChildAttribute("eff_UIOAArrowView_bj2")]
        private GameObject m_effClickSupply;

        [UIChildAttribute("Button_ph")]
        private GameObject m_btnRank;

        [UIChildAttribute("Button_sb")]
        private GameObject m_btnSend;

        [UIChildAttribute("Button_jl")]
        private GameObject m_btnAward;

        [UIChildAttribute("Button_jx")]
        private GameObject m_btnTeach;

        [UIChildAttribute("Text_jrjf_num")]
        private Text m_textTodaySorce;

        /// <summary>
        /// Each entry is filled, by position, from m_monsterConfigs.
        /// </summary>
        [UIListAttribute("Text_monster_name_", 1, 3)]
        private List<Text> m_listMonsterName;

        [UIListAttribute("Text_monster_killCount_", 1, 3)]
        private List<Text> m_listMonsterKillCount;

        [UIChildAttribute("Slider_energy")]
        private Slider m_sliderEnergy;

        [UIChildAttribute("Image_wx_normal")]
        private GameObject m_btnOutburstNormal;

        [UIChildAttribute("Image_wx_touch")]
        private GameObject m_btnOutburstTouch;

        /// <summary>
        /// Big-skill countdown, visible only in the Timer button state.
        /// </summary>
        [UIChildAttribute("Text_big_skill_timer")]
        private ShopRefreshTimer m_timerBurst;

        [UIChildAttribute("Text_wxtb")]
        private Text m_textInfiniteFire;

        [UIChildAttribute("eff_limitless_fire")]
        private GameObject m_effInfiniteFire;

        [UIChildAttribute("Panel_multiKill_effParent")]
        private GameObject m_goMultiKillEffParent;

        #endregion 

        /// <summary>
        /// True from pressing the energy button until EndBigSkill.
        /// </summary>
        private bool m_isBigSkilling;
        /// <summary>
        /// True until the archer's pose ends and BigSkillAnimEnd starts the countdown.
        /// RefreshEnergy shows BigAnim while it is set.
        /// </summary>
        private bool m_isBigSkillAnim;
        /// <summary>
        /// SuperTween handle of the slider drain, or -1 when none is running.
        /// </summary>
        private int m_bigSkillEnergyElapseEvent = -1;
        private List<int> m_events = new List<int>();

        // 关卡配置对象
        private ActivityArrowLevelObj m_levelConfig;
        // 怪物配置相关
        private List<ActivityArrowMonsterObj> m_monsterConfigs;

        private ActivityArrowObj m_arrowConfig;      //总设置


        /// <summary>
        /// Binds UI children and click handlers. The supply button starts disabled, and
        /// RefreshSupplyPart enables it when a supply is due.
        /// </summary>
        private void Awake()
        {      
            this.InitAllChildren();

            // 注册监听
            PointerClickComponent.Get(m_btnBuy).OnClick = OnClickBuy;
            PointerClickComponent.Get(m_btnSupply).OnClick = OnClickSupply;
            PointerClickComponent.Get(m_btnSupply).enabled = false;
            PointerClickComponent.Get(m_btnRank).OnClick = OnClickRank;
            PointerClickComponent.Get(m_btnSend).OnClick = OnClickSend;
            PointerClickComponent.Get(m_btnAward).OnClick = OnClickAward;
            PointerClickComponent.Get(m_btnOutburstTouch).OnClick = OnClickOutburst;
            PointerClickComponent.Get(m_btnTeach).OnClick = OnTeachingBtnClick;

            m_effInfiniteFire.SetActive(false);
            m_effCanSupply.SetActive(false);
            m_effClickSupply.SetActive(false);
        }


        void OnClickBuy(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // 检查是否超过最大次数
            if (!StaticData.IsIDExists<ActivityBuyArrowObj>(OAArrowManager.Instance.BuyTimes + 1))
            {
                return;
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAArrowBuy);
            
            OpenAlertView();
        }

        /// <summary>
        /// Pauses live arrow-count updates while the request and its effect run. The listener is
        /// added back on failure or when the effect ends, so the counter changes only after the
        /// effect.
        /// </summary>
        void OnClickSupply(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OAArrowManager.Instance.ReqArrowSupply(new ReqArrowSupply(), ReqSupplyCallback);

            EventBus.Instance.Remove("ARROW_DATA_ARROW_COUNT_CHANGE", RefreshArrowCount);
        }

        // 请求补给回调
        void ReqSupplyCallback(RetArrowSupply _ret)
        {
            if (_ret.retcode == 0)
            {
                SupplySucceed();
            }
            else
            {
                SuperDebug.LogErrorFormat("RetArrowSupply,请求补给失败,错误码:{0}", _ret.retcode);
                EventBus.Instance.Add("ARROW_DATA_ARROW_COUNT_CHANGE", RefreshArrowCount);
            }
        }

        /// <summary>
        /// Keeps the button disabled and waits for the click effect's effect_stop before
        /// refreshing.
        /// </summary>
        void SupplySucceed()
        {
            m_effClickSupply.SetActive(true);
            PointerClickComponent.Get(m_btnSupply).enabled = false;
            m_effectEventIndex = SuperFunction.Instance.AddEventListener(m_effClickSupply, "effect_stop", EffectEnd);
        }

        /// <summary>
        /// Refreshes the count and supply state, removes its own listener and subscribes to count
        /// changes again.
        /// </summary>
        private void EffectEnd(SuperEvent e)
        {
            PointerClickComponent.Get(m_btnSupply).enabled = true;
            m_effClickSupply.SetActive(false);
            RefreshArrowCount(null);
            RefreshSupplyPart();
            SuperFunction.Instance.RemoveEventListener(m_effectEventIndex);
            m_effectEventIndex = -1;
            EventBus.Instance.Add("ARROW_DATA_ARROW_COUNT_CHANGE", RefreshArrowCount);
        }

        void OnClickRank(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAArrowRank);
            OpenAlertView();
        }

        void OnClickSend(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAArrowSend);
        
            OpenAlertView();
        }

        void OnClickAward(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAArrowGetAward);
            OpenAlertView();
        }

        private void OnTeachingBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_ARROW);
        }

        /// <summary>
        /// Ignored while big skill runs or when energy is below big_skill_maxEnergy. The lock
        /// string must match the one EndBigSkill and Close use to reopen raycasts.
        /// </summary>
        void OnClickOutburst(GameObject obj)
        {
            if (m_isBigSkilling)
            {
                return;
            }
            if (OAArrowManager.Instance.Energy < m_levelConfig.big_skill_maxEnergy)
            {
                return;
            }
            SuperRaycast.SetIsOpen(false,"OAArrowView-OnClickOutburst");
            SuperGraphicRaycast.SetIsOpen(false,"OAArrowView-OnClickOutburst");

            OAArrowManager.Instance.IsBigSkilling = true;
            m_isBigSkilling = true;
            m_isBigSkillAnim = true;
            // Energy updates are paused until EndBigSkill, so the draining slider is not
            // overwritten.
            EventBus.Instance.Remove("ARROW_DATA_ENERGY_CHANGE", RefreshEnergy);
            EventBus.Instance.Dispatch("ARROW_V2S_BIG_KILL_BEGIN");
        }

        /// <summary>
        /// Handles ARROW_S2V_BIG_KILL_ANIM_END from the archer. It starts the big_skill_time
        /// countdown, which ends in EndBigSkill, and tweens the slider from 1 to 0 over the same
        /// time.
        /// </summary>
        private void BigSkillAnimEnd(SimpleEvent obj)
        {
            m_isBigSkillAnim = false;
            var time = m_levelConfig.big_skill_time;
            SetBigSkillBtn(ArrowBigSkillBtnState.Timer);
            m_timerBurst.InitTimer(time, EndBigSkill, TimerShowFormot.Second);

            m_bigSkillEnergyElapseEvent = SuperTween.Instance.To(1, 0, time, SetEnergySlider);
            m_effInfiniteFire.SetActive(true);
        }

        private void SetEnergySlider(float value)
        {
            m_sliderEnergy.value = value;
        }

        /// <summary>
        /// Reopens raycasts, clears the mode flags, subscribes to energy updates again and tells
        /// the archer to leave big skill.
        /// </summary>
        private void EndBigSkill()
        {
            SuperRaycast.SetIsOpen(true,"OAArrowView-OnClickOutburst");
            SuperGraphicRaycast.SetIsOpen(true,"OAArrowView-OnClickOutburst");
            OAArrowManager.Instance.IsBigSkilling = false;
            SetBigSkillBtn(ArrowBigSkillBtnState.Normal);
            m_bigSkillEnergyElapseEvent = -1;
            m_isBigSkilling = false;
            m_effInfiniteFire.SetActive(false);
            EventBus.Instance.Add("ARROW_DATA_ENERGY_CHANGE", RefreshEnergy);
            EventBus.Instance.Dispatch("ARROW_V2S_BIG_KILL_END");
        }

        private void GetAwardSucceed(SimpleEvent obj)
        {
            RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.IsCanGetAward(), m_btnAward,RedPosition.Top_Right,RedDotType.NormalRed);
        }


        private void GetRecvArrowSucceed(SimpleEvent obj)
        {
            RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.IsCanGetFirendSendArrow(), m_btnSend,RedPosition.Top_Right,RedDotType.NormalRed);
        }

        /// <summary>
        /// A score change can make an award claimable, so the award red dot is checked again.
        /// </summary>
        private void ScoreChange(SimpleEvent obj)
        {
            RefreshScore(null);
            RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.IsCanGetAward(), m_btnAward,RedPosition.Top_Right,RedDotType.NormalRed);
        }

        private void SomeOneSendMe(SimpleEvent obj)
        {
            RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.IsCanGetFirendSendArrow(), m_btnSend,RedPosition.Top_Right,RedDotType.NormalRed);
        }

        /// <summary>
        /// Shows the picture guide automatically the first time the archer comes on stage.
        /// </summary>
        private void ComeOnStageFinish(SimpleEvent obj)
        {
            if (!UIPictureGuideManager.Instance.IsShowed((int)EnumPictureGuideType.ENUM_TYPE_ARROW))
            {
                UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_ARROW);
            }
        }

        /// <summary>
        /// The configs are read before the scene starts and before any refresh, because the
        /// handlers use m_levelConfig and m_monsterConfigs. RefreshUI runs only when the start
        /// request answers.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // 获取关卡配置
            m_levelConfig = OAArrowManager.Instance.LevelConfig;
            // 获取怪物配置
            m_monsterConfigs = OAArrowManager.Instance.MonsterConfigs;
            // 获取一些通用配置
            m_arrowConfig = OAArrowManager.Instance.ArrowConfig;

            // 打开Scene
            OAArrowSceneRoot.Instance.Init();
            // The big-skill flags are reset so a new session starts in the normal state.
            m_isBigSkilling = false;
            m_isBigSkillAnim = false;
            OAArrowManager.Instance.IsBigSkilling = false;
            EventBus.Instance.Add("ARROW_DATA_ARROW_COUNT_CHANGE", RefreshArrowCount);
            EventBus.Instance.Add("ARROW_DATA_ENERGY_CHANGE", RefreshEnergy);
            EventBus.Instance.Add("ARROW_DATA_SCORE_CHANGE", ScoreChange);
            EventBus.Instance.Add("ARROW_DATA_KILL_COUNT_CHANGE", RefreshKillMonsterCount);
            EventBus.Instance.Add("ARROW_S2V_BIG_KILL_ANIM_END", BigSkillAnimEnd);
            EventBus.Instance.Add("ARROW_DATA_GET_AWARD_SUCCEED", GetAwardSucceed);
            EventBus.Instance.Add("ARROW_DATA_GET_RECV_ARROW_SUCCEED", GetRecvArrowSucceed);
            EventBus.Instance.Add("ARROW_DATA_SOME_ONE_SEND_ME_CHANGE", SomeOneSendMe);
            EventBus.Instance.Add("ARROW_S2V_COME_ON_STAGE_FINISH", ComeOnStageFinish);
            EventBus.Instance.Add("ARROW_S2V_SHOW_MULTI_KILL", ShowMultiKill);
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OAOpenStateChange);

            // start赋值检查
            OAArrowManager.Instance.ReqArrowStart(RefreshUI);
        }

        /// <summary>
        /// data[0] holds the activity ID and data[1] whether it is open. If the arrow activity
        /// closes, an alert is shown and the game returns to the main view.
        /// </summary>
        private void OAOpenStateChange(SimpleEvent obj)
        {
            DynamicActivityId id = (DynamicActivityId)(int)obj.data[0];
            bool isOpen = (bool)obj.data[1];

            if (id==DynamicActivityId.DynamicActivity_Arrow && !isOpen)
            {
                AlertPup.Instance().Alert(TextCsv.Load("UI_activity_desc_30"));
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain);
            }
        }

        private void RefreshUI()
        {
            RefreshArrowCount(null);
            RefreshEnergy(null);
            RefreshScore(null);
            RefreshKillMonsterCount(null);
            RefrehsKillMonsterName();
            RefreshSupplyPart();

            RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.IsCanGetAward(), m_btnAward,RedPosition.Top_Right,RedDotType.NormalRed);
            RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.IsCanGetFirendSendArrow(), m_btnSend,RedPosition.Top_Right,RedDotType.NormalRed);
        }

        private void RefreshArrowCount(SimpleEvent obj)
        {
            m_textArrowCount.text = OAArrowManager.Instance.ArrowCount.ToString();
        }

        private void RefreshEnergy(SimpleEvent obj)
        {
            // For example, 30 energy of 100 gives 0.3 and the Normal button, and 100 or more makes
            // the button clickable. The animation and timer states take precedence over both.
            float percent = (float)OAArrowManager.Instance.Energy / (float)m_levelConfig.big_skill_maxEnergy;
            if (m_isBigSkillAnim)
            {
                SetBigSkillBtn(ArrowBigSkillBtnState.BigAnim);
            }
            else if (m_isBigSkilling)
            {
                SetBigSkillBtn(ArrowBigSkillBtnState.Timer);
            }
            else if (percent < 1)
            {
                SetBigSkillBtn(ArrowBigSkillBtnState.Normal);
            }
            else if (percent >= 1)
            {
                SetBigSkillBtn(ArrowBigSkillBtnState.CanClick);
            }
            SetEnergySlider(percent);
        }

        /// <summary>
        /// Normal shows the idle icon and the other three states show the touch icon. The text
        /// appears only in CanClick and the countdown only in Timer.
        /// </summary>
        private void SetBigSkillBtn(ArrowBigSkillBtnState _state)
        {
            m_btnOutburstNormal.SetActive(_state == ArrowBigSkillBtnState.Normal);
            m_btnOutburstTouch.SetActive(_state == ArrowBigSkillBtnState.CanClick || _state == ArrowBigSkillBtnState.BigAnim || _state == ArrowBigSkillBtnState.Timer);

            m_textInfiniteFire.gameObject.SetActive(_state == ArrowBigSkillBtnState.CanClick);
            m_timerBurst.gameObject.SetActive(_state == ArrowBigSkillBtnState.Timer);
        }

        private void RefreshScore(SimpleEvent obj)
        {
            m_textTodaySorce.text = OAArrowManager.Instance.Score.ToString();
        }

        private void RefrehsKillMonsterName()
        {
            // Stops at whichever list is shorter, the text list or m_monsterConfigs.
            for (int i = 0; i < m_listMonsterName.Count; i++)
            {
                if (m_monsterConfigs.Count <= i)
                {
                    break;
                }
                m_listMonsterName[i].text = TextCsv.Load(m_monsterConfigs[i].name);
            }
        }

        private void RefreshKillMonsterCount(SimpleEvent obj)
        {
            for (int i = 0; i < m_listMonsterKillCount.Count; i++)
            {
                if (m_monsterConfigs.Count <= i)
                {
                    break;
                }
                // A monster with no entry in KillCount shows 0.
                m_listMonsterKillCount[i].text = OAArrowManager.Instance.KillCount.ContainsKey(m_monsterConfigs[i].ID) ? 
                    OAArrowManager.Instance.KillCount[m_monsterConfigs[i].ID].ToString() : "0";
            }
        }

        /// <summary>
        /// Works out the supply window that holds the current server time and enables or disables
        /// the button, effect, timer and red dot together.
        /// </summary>
        private void RefreshSupplyPart()
        {
            // 刷新UI
            int serverTime = ServerTime.Instance.GetTime();
            DateTime now = TimeUtils.GetTime(serverTime);

            ActivityArrowObj.ArrowSupplyTimeInterval supplyInterval = m_arrowConfig.GetSupplyTimeInterval(now);
            // 当前时间段不包含上次补给的时间，并且活动开始时间不晚于该时间段的起始时间时，可以补给
            bool canSupply = supplyInterval.IsContain(OAArrowManager.Instance.LastSupplyTime) == false && (OAArrowManager.Instance.OpenTime > TimeUtils.ConvertDateTimeInt(supplyInterval.min)) == false;
            m_timerSupply.gameObject.SetActive(canSupply == false);
            if (canSupply == false)
            {
                // Seconds left until the window's max. For example, if it ends an hour from now,
                // the timer starts at 3600, shows in HHMMSS and calls SupplyTimerEnd to check
                // again.
                int time = (int)(supplyInterval.max - now).TotalSeconds;
                m_timerSupply.InitTimer(time, SupplyTimerEnd, TimerShowFormot.HHMMSS);
            }
            m_effCanSupply.SetActive(canSupply);
            PointerClickComponent.Get(m_btnSupply).enabled = canSupply;

            // 可补充箭矢的时候弹出红点
            RedDotCreater.Instance.SetRedDotState(canSupply, m_redSupplyParent, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private void SupplyTimerEnd()
        {
            RefreshSupplyPart();
        }

        private void OpenAlertView()
        {
        }

        /// <summary>
        /// This method is called when the view closed.
        /// </summary>
        public override void Close()
        {
            // Unsubscribes and stops the tween and the effect listener before the scene is
            // disposed.
            base.Close();
            // 注销事件订阅
            EventBus.Instance.Remove("ARROW_DATA_ARROW_COUNT_CHANGE", RefreshArrowCount);
            EventBus.Instance.Remove("ARROW_DATA_ENERGY_CHANGE", RefreshEnergy);
            EventBus.Instance.Remove("ARROW_DATA_SCORE_CHANGE", ScoreChange);
            EventBus.Instance.Remove("ARROW_DATA_KILL_COUNT_CHANGE", RefreshKillMonsterCount);
            EventBus.Instance.Remove("ARROW_S2V_BIG_KILL_ANIM_END", BigSkillAnimEnd);
            EventBus.Instance.Remove("ARROW_DATA_GET_AWARD_SUCCEED", GetAwardSucceed);
            EventBus.Instance.Remove("ARROW_DATA_GET_RECV_ARROW_SUCCEED", GetRecvArrowSucceed);
            EventBus.Instance.Remove("ARROW_DATA_SOME_ONE_SEND_ME_CHANGE", SomeOneSendMe);
            EventBus.Instance.Remove("ARROW_S2V_COME_ON_STAGE_FINISH", ComeOnStageFinish);
            EventBus.Instance.Remove("ARROW_S2V_SHOW_MULTI_KILL", ShowMultiKill);
            EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OAOpenStateChange);
            if (m_bigSkillEnergyElapseEvent != -1)
            {
                SuperTween.Instance.Remove(m_bigSkillEnergyElapseEvent);
                m_bigSkillEnergyElapseEvent = -1;
            }

            if (m_effectEventIndex != -1)
            {
                SuperFunction.Instance.RemoveEventListener(m_effectEventIndex);
                m_effectEventIndex = -1;
            }

            // Raycasts are reopened only if big skill was active, which matches the lock
            // OnClickOutburst took.
            if (m_isBigSkilling)
            {
                SuperRaycast.SetIsOpen(true, "OAArrowView-OnClickOutburst");
                SuperGraphicRaycast.SetIsOpen(true, "OAArrowView-OnClickOutburst");
            }

            m_effInfiniteFire.SetActive(false);
            m_effCanSupply.SetActive(false);
            m_effClickSupply.SetActive(false);
            m_timerBurst.Dispose();
            OAArrowSceneRoot.Instance.Dispose();
            OAArrowManager.Instance.ReqArrowEnd(null);
        }

        private void ShowMultiKill(SimpleEvent e)
        {
            // data[0] holds one arrow's hit results and data[1] the extra score. Only kills
            // flagged isKill are counted.
            List<HitMonsterResult> lstResult = (List<HitMonsterResult>)e.data[0];
            int additionalScore = (int)e.data[1];
            int killCount = 0;
            for (int i = 0; i < lstResult.Count; i++)
            {
                if (lstResult[i].isKill)
                {
                    killCount++;
                }
            }

            int effId = 0;
            int soundId = 0;
            // Only 2 or 3 kills choose an effect and a sound. Any other count shows and plays
            // nothing.
            switch (killCount)
            {
                case 2:
                    effId = 4048018;
                    soundId = m_levelConfig.one_arrow_kill_two_sound;
                    break;
                case 3:
                    effId = 4048019;
                    soundId = m_levelConfig.one_arrow_kill_three_sound;
                    break;
            }

            if (soundId != 0)
            {
                SoundPlay.Instance.PlayEffectByID(soundId);
            }

            if (effId != 0)
            {
                // The effect is placed at the canvas position converted from the last hit's world
                // position and labelled with the score, for example +50.
                Vector3 onUILayerPosition = (Vector3)PublicTools.WorldPositionToCanvasPosition(Camera.main,
                                DOALayerManager.Instance.CanvasUi2.GetComponent<RectTransform>(), lstResult[lstResult.Count - 1].hitPosition);
                EffectManager.Instance.PlayEffect(effId, m_goMultiKillEffParent, null,null, (EffectUnit eff) =>
                {
                    if (ModuleVoAssemble.OAArrow.State == PanelViewState.Close)
                    {
                        EffectManager.Instance.DeleteEffect(eff);
                    }

                    eff.EffectObj.transform.position = onUILayerPosition;
                    PublicTools.FindChild(eff.EffectObj, "Text_num").GetComponent<Text>().text = "+" + additionalScore;
                });
            }
        }
    }
}
