/*
 * Runs the top resource bar: it shows diamond, gold, stamina, server time and mode-specific
 * currencies, opens purchase views when panels are tapped, and plays a function-unlock prompt.
 * Awake finds child widgets by name and subscribes refreshResourceView to the resource-change and
 * reconnect events and ReadyUnlockMotion to the unlock-ready event. Open and those events redraw
 * every value from UserManager, while SetResourceBarType picks which panels are visible and
 * whether they accept taps. Update rewrites the clock once a second only while the time layout is
 * active. Gold increases animate through SuperTween, and OnDisable finishes any running gold
 * tween.
 */
using System;
using System.Text;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.timer;
using game.common.ui.events;
using game.modules.gamemain;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.loading
{
    public class MainResouceView : ViewBase
    {
        private bool _startRefreshTime;
        private Text _txDiamond;
        private Text _txGold;
        private Text _txPhy;
        private Text _txTime;
        private Text _txTower;
        private Text _txArena;
        private Text _txGuild;
        private Text _txSkill;

        [UIChild("Text_zodiac_dust_num")]
        private Text _txStarStoneDust;

        private GameObject m_panelDiamond;
        /// <summary>
        /// The NoDrawGraphic components sit on the same panel objects as m_panelDiamond,
        /// m_panelGold and m_panelPhy; SetResourceBarType enables or disables them with canClick to
        /// turn tapping on or off.
        /// </summary>
        private NoDrawGraphic m_diamondClick;
        private GameObject m_panelGold;
        [UIChild("Panel_resoure_zodiac_dust")]
        private GameObject m_panelStarStone;
        private NoDrawGraphic m_goldClick;
        private GameObject m_panelPhy;
        private NoDrawGraphic m_phyClick;
        private GameObject m_panelTime;
        private GameObject m_panelGuild;
        private GameObject m_panelTower;
        private GameObject m_panelArena;
        private GameObject m_btnAddDiamond;
        private GameObject m_btnAddGold;
        private GameObject m_btnAddPhy;
        private GameObject m_btnSkill;
        /// <summary>
        /// Last layout applied. Together with _curCanClick it lets SetResourceBarType skip repeated
        /// calls; it starts at the enum's zero value and _curCanClick at true, so a first call with
        /// that value and canClick true returns without changing any panel.
        /// </summary>
        private ResourceBarType _resourceBarType;
        private bool _curCanClick = true;
        /// <summary>
        /// Reused buffer for the HH:MM:SS clock text; each writer clears it by setting Length to 0
        /// before appending.
        /// </summary>
        private StringBuilder timeStr = new StringBuilder();
        /// <summary>
        /// Stamina recovery tip, created from its prefab on the first press and afterwards only
        /// shown or hidden.
        /// </summary>
        private GameObject m_phyTips;

        [UIChild("Img_unlock")]
        private GameObject m_UnlockImg;

        [UIChild("Text_unlock")]
        private Text m_UnlockText;

        [UIChild("Img_unlock_mask")]
        private GameObject m_UnlockMask;

        [UIChild("Text_unlock_desc")]
        private Text m_UnlockDescText;

        /// <summary>
        /// Parent object of the unlock image, found in Awake and kept hidden until an unlock-ready
        /// event arrives.
        /// </summary>
        private GameObject m_UnlockObj;


        private void Awake()
        {
            // Fills the UIChild-tagged fields first; m_UnlockImg is read further down to find its
            // parent, so this call has to come before that line.
            MonBehaviourExtension.InitAllChildren(this);
            // 充值面板元素
            _txDiamond = PublicTools.FindChild(gameObject, "Text_diamond_num").GetComponent<Text>();
            _txGold = PublicTools.FindChild(gameObject, "Text_gold_num").GetComponent<Text>();
            _txPhy = PublicTools.FindChild(gameObject, "Text_vitality_num").GetComponent<Text>();
            _txTime = PublicTools.FindChild(gameObject, "Text_time_num").GetComponent<Text>();
            _txTower = PublicTools.FindChild(gameObject, "Text_tower_num").GetComponent<Text>();
            _txArena = PublicTools.FindChild(gameObject, "Text_arena_num").GetComponent<Text>();
            _txGuild = PublicTools.FindChild(gameObject, "Text_guild_num").GetComponent<Text>();
            _txSkill = PublicTools.FindChild(gameObject, "Text_skill_num").GetComponent<Text>();
            m_btnSkill = PublicTools.FindChild(gameObject, "Panel_resoure_skillpoint");
            m_diamondClick = PublicTools.FindChild(gameObject, "Panel_resoure_diamond").GetComponent<NoDrawGraphic>();
            m_panelDiamond = PublicTools.FindChild(gameObject, "Panel_resoure_diamond");
            // Tapping the diamond panel opens the charge view, and tapping the gold panel opens
            // the add-gold view.
            UIEventListener.Get(m_panelDiamond).onClick = OnAddDimondBtnClicked;
            m_goldClick = PublicTools.FindChild(gameObject, "Panel_resoure_gold").GetComponent<NoDrawGraphic>();
            m_panelGold = PublicTools.FindChild(gameObject, "Panel_resoure_gold");
            UIEventListener.Get(m_panelGold).onClick = OnAddGoldBtnClicked;
            m_phyClick = PublicTools.FindChild(gameObject, "Panel_resoure_vitality").GetComponent<NoDrawGraphic>();
            m_panelPhy = PublicTools.FindChild(gameObject, "Panel_resoure_vitality");
            // The stamina panel uses press and release instead of click: pressing shows the
            // recovery tip and releasing hides it.
            UIEventListener.Get(m_panelPhy).onDown = OnAddPhyBtnDown;
            UIEventListener.Get(m_panelPhy).onUp = OnAddPhyBtnUp;
            m_btnAddDiamond = PublicTools.FindChild(gameObject, "btn_diamond_add");
            // The diamond add button starts hidden; SetResourceBarType later sets it to canClick.
            m_btnAddDiamond.SetActive(false);
            m_btnAddGold = PublicTools.FindChild(gameObject, "btn_gold_add");
            m_btnAddPhy = PublicTools.FindChild(gameObject, "btn_vitality_add");
            UIEventListener.Get(m_btnAddPhy).onClick = OnAddPhyBtnClicked;
            m_panelTime = PublicTools.FindChild(gameObject, "Panel_resourer_time");
            m_panelGuild = PublicTools.FindChild(gameObject, "Panel_resourer_guild");
            m_panelArena = PublicTools.FindChild(gameObject, "Panel_resourer_arena");
            m_panelTower = PublicTools.FindChild(gameObject, "Panel_resourer_tower");
            // Both events cause a full redraw. The handler never reads its event argument, which
            // is why Open can call it with null.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", refreshResourceView);
            EventBus.Instance.Add("RECONNECT_SUCCESS", refreshResourceView);

            m_UnlockObj = m_UnlockImg.transform.parent.gameObject;
            m_UnlockObj.SetActive(false);
            // Tapping the unlock mask hides the prompt and dispatches START_UNLOCK_MOTION.
            UIEventListener.Get(m_UnlockMask).onClick = StartFuncUnlock;
            EventBus.Instance.Add(GameMainViewEvent.READY_UNLOCK_MOTION, ReadyUnlockMotion);
        }

        /// <summary>
        /// Seconds accumulated by Update since the last clock tick.
        /// </summary>
        double lastTime;
        /// <summary>
        /// True only while the time layout is active; SetResourceBarType sets it.
        /// </summary>
        bool isShowTime;

        private void Update()
        {
            lastTime += Time.deltaTime;
            if (lastTime >= 1.0f)
            {
                // Subtracting 1 instead of resetting to 0 keeps the leftover time, so ticks stay
                // one second apart on average; for example 0.98 + 0.05 = 1.03 fires a tick and
                // leaves 0.03.
                lastTime -= 1.0f;
                if (isShowTime)
                {
                    System.DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
                    timeStr.Length = 0;
                    // D2 pads each part to two digits, so 9:05:03 is written as 09:05:03.
                    timeStr.AppendFormat("{0:D2}:{1:D2}:{2:D2}", time.Hour, time.Minute, time.Second);
                    _txTime.text = timeStr.ToString();
                }
            }
        }

        private void OnAddDimondBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
        }

        private void OnAddGoldBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JAddGold);
        }

        private void OnAddPhyBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog, null);

        }

        /// <summary>
        /// On the first press the tip is created, and on later presses it is reactivated. Each time
        /// it is reparented under the common tip layer with worldPositionStays false, so it keeps
        /// its local position, rotation and scale.
        /// </summary>
        private void OnAddPhyBtnDown(GameObject obj)
        {
            if (m_phyTips == null)
            {
                m_phyTips = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIVitRecoverPrefab.prefab", null, true);
            }
            else
            {
                m_phyTips.SetActive(true);
            }
            m_phyTips.transform.SetParent(DOALayerManager.Instance.CommonTipLayer.transform, false);

        }

        private void OnAddPhyBtnUp(GameObject obj)
        {
            // If the release comes before any press has created the tip, there is nothing to hide.
            if (m_phyTips == null)
            {
                return;
            }

            m_phyTips.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Every value is redrawn on each open, whatever layout was set before.
            refreshResourceView(null);
            _startRefreshTime = true;
        }

        private void ShowAddGoldEffect()
        {

        }

        /// <summary>
        /// Ids of the whole-number and unit gold tweens; OnDisable ends both of them.
        /// </summary>
        int goldTweenId = 0;
        int goldUnitTweenId = 0;

        /// <summary>
        /// Rewrites every resource text from UserManager.Instance.UserInfo, animating gold only
        /// when it has gone up.
        /// </summary>
        private void refreshResourceView(SimpleEvent e)
        {
            _txDiamond.text = ShowResNum(UserManager.Instance.UserInfo.ticket);
            // Gold animates only when a previous nonzero count exists and the new gold is higher.
            // After a 0 start or a decrease, the text is set directly instead.
            if (old_Gold_Count != 0 && old_Gold_Count < UserManager.Instance.UserInfo.gold)
            {
                ShowAddGoldEffect(UserManager.Instance.UserInfo.gold);
                // This has to follow the call, because ShowAddGoldEffect can overwrite
                // old_Gold_Count with a scaled value for large amounts.
                old_Gold_Count = UserManager.Instance.UserInfo.gold;

            }
            else
            {
                // Any running gold tween is ended before the direct write, so the tween cannot
                // overwrite this text afterwards.
                OnDisable();
                _txGold.text = ShowResNum(UserManager.Instance.UserInfo.gold);
                old_Gold_Count = UserManager.Instance.UserInfo.gold;
            }
            int curPhy = UserManager.Instance.UserInfo.phy;
            int maxPhy = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level).max_power;
            // Stamina is capped at 9999 for display. When it exceeds the level's max_power from
            // PlayerLevelExpObj, the current value is wrapped in a color tag; for example 130
            // against a max of 120 shows a colored 130/120.
            if (curPhy > 9999) curPhy = 9999;
            if (curPhy > maxPhy)
            {
                _txPhy.text = "<color=#2BBBF5FF>" + curPhy + "</color>/" + maxPhy;
            }
            else
            {
                _txPhy.text = curPhy + "/" + maxPhy;
            }
            _txArena.text = ShowResNum(UserManager.Instance.UserInfo.areapt);
            _txTower.text = ShowResNum(UserManager.Instance.UserInfo.climpt);
            _txGuild.text = ShowResNum(UserManager.Instance.UserInfo.consortia_coin);
            _txSkill.text = ShowResNum(UserManager.Instance.UserInfo.skillcoin);
            // exp_stone is a 64-bit unsigned value, so it goes through the UInt64 formatter.
            _txStarStoneDust.text = ShowResNumUint64(UserManager.Instance.UserInfo.exp_stone);
            // The clock text is refreshed here whatever the layout, even though Update only ticks
            // it in the time layout.
            DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            timeStr.Length = 0;
            timeStr.AppendFormat("{0:D2}:{1:D2}:{2:D2}", time.Hour, time.Minute, time.Second);
            _txTime.text = timeStr.ToString();
        }

        /// <summary>
        /// 以万为单位取
        /// </summary>
        /// <param name="resNum"></param>
        /// <returns></returns>
        private string ShowResNum(int resNum)
        {
            string numText;
            // Values above 999999 are shown in ten-thousand units with one decimal, plus the
            // UI_currency_unit text. For example, 1234567 / 1000 = 1234 and 1234 % 10 = 4, giving
            // 123.4; 1230000 gives 1230 with remainder 0, giving 123. Digits below the thousands
            // are dropped, not rounded.
            if (resNum > 999999)
            {
                resNum = resNum / 1000;
                numText = resNum % 10 != 0 ? ((float)resNum / 10f).ToString() + TextCsv.Load("UI_currency_unit") : ((int)(resNum / 10)).ToString() + TextCsv.Load("UI_currency_unit");
            }
            else
            {
                numText = resNum.ToString();
            }
            return numText;
        }

        /// <summary>
        /// Gold count from the last refresh, used as the start of the next gold tween; 0 means no
        /// value has been recorded yet.
        /// </summary>
        private int old_Gold_Count = 0;

        /// <summary>
        /// Tweens from old_Gold_Count to the new value over 0.8 seconds; up to 999999 it counts
        /// whole numbers, otherwise both ends are converted to ten-thousand units.
        /// </summary>
        private void ShowAddGoldEffect(int resNum)
        {
            OnDisable();
            if (resNum <= 999999)
            {
                // For amounts up to 999999, the tween counts up in whole numbers from
                // old_Gold_Count.
                goldTweenId = SuperTween.Instance.To(old_Gold_Count, resNum, 0.8f, (v) =>
                {
                    _txGold.text = ((int)v).ToString();
                });
            }
            else
            {
                // Both ends use the same thousands truncation as ShowResNum; for example, new
                // 1234567 becomes 123.4 and old 1200000 becomes 120. old_Gold_Count is overwritten
                // here, and the caller resets it afterwards.
                resNum = resNum / 1000;
                float newGoldUnits = resNum % 10 != 0 ? ((float)resNum / 10f) : (int)(resNum / 10);
                old_Gold_Count = old_Gold_Count / 1000;
                float oldGoldUnits = old_Gold_Count % 10 != 0 ? ((float)old_Gold_Count / 10f) : (int)(old_Gold_Count / 10);
                goldUnitTweenId = SuperTween.Instance.To(oldGoldUnits, newGoldUnits, 0.8f, (v) =>
                {
                    // Each frame's value is cut to one decimal before the unit is added; for
                    // example 121.57 becomes (int)1215.7 = 1215, which shows as 121.5.
                    _txGold.text = ((float)((int)(v * 10) / 10f)).ToString() + TextCsv.Load("UI_currency_unit");
                });
            }
        }

        /// <summary>
        /// Follows the same rule as ShowResNum for 64-bit counts; the whole-ten branch passes
        /// through float, so 1230000 still prints as 123.
        /// </summary>
        private string ShowResNumUint64(UInt64 resNum)
        {
            string numText;
            if (resNum > 999999)
            {
                resNum = resNum / 1000;
                numText = resNum % 10 != 0 ? ((float)resNum / 10f).ToString() + TextCsv.Load("UI_currency_unit") : ((float)(resNum / 10)).ToString() + TextCsv.Load("UI_currency_unit");
            }
            else
            {
                numText = resNum.ToString();
            }
            return numText;
        }

        /// <summary>
        /// Returns early when neither the layout nor canClick has changed. Otherwise it hides every
        /// panel, applies canClick to the add buttons and the tap-catching components, and then
        /// shows the layout's panels. Diamond and gold are shown in every listed layout. A value
        /// not listed leaves all panels hidden and keeps the previous isShowTime.
        /// </summary>
        public void SetResourceBarType(ResourceBarType resourceBarType, bool canClick = true)
        {
            if (_resourceBarType == resourceBarType && _curCanClick == canClick)
            {
                return;
            }
            m_panelDiamond.SetActive(false);
            m_panelGold.SetActive(false);
            m_panelPhy.SetActive(false);
            m_panelTime.SetActive(false);
            m_panelGuild.SetActive(false);
            m_panelArena.SetActive(false);
            m_panelTower.SetActive(false);
            m_btnSkill.SetActive(false);
            m_panelStarStone.SetActive(false);
            _resourceBarType = resourceBarType;
            _curCanClick = canClick;
            m_btnAddDiamond.SetActive(canClick);
            m_btnAddGold.SetActive(canClick);
            m_btnAddPhy.SetActive(canClick);
            m_phyClick.enabled = canClick;
            m_goldClick.enabled = canClick;
            m_diamondClick.enabled = canClick;
            switch (resourceBarType)
            {
                case ResourceBarType.normal:
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_panelPhy.SetActive(true);
                    isShowTime = false;
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_panelPhy.SetActive(true);
                    break;
                case ResourceBarType.time:
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_panelTime.SetActive(true);
                    // The time layout writes the clock right away instead of waiting up to a
                    // second for the next Update tick.
                    System.DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
                    timeStr.Length = 0;
                    timeStr.AppendFormat("{0:D2}:{1:D2}:{2:D2}", time.Hour, time.Minute, time.Second);
                    _txTime.text = timeStr.ToString();
                    isShowTime = true;
                    break;
                case ResourceBarType.pvp:
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_panelArena.SetActive(true);
                    isShowTime = false;
                    break;
                case ResourceBarType.sociaty:
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_panelGuild.SetActive(true);
                    isShowTime = false;
                    break;
                case ResourceBarType.tower:
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_panelTower.SetActive(true);
                    isShowTime = false;
                    break;
                case ResourceBarType.skill:
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_btnSkill.SetActive(true);
                    isShowTime = false;
                    break;
                case ResourceBarType.operateActivity:
                    m_panelDiamond.SetActive(true);
                    m_panelGold.SetActive(true);
                    isShowTime = false;
                    break;
                case ResourceBarType.starstone:
                    m_panelStarStone.SetActive(true);
                    m_panelGold.SetActive(true);
                    m_panelDiamond.SetActive(true);
                    isShowTime = false;
                    break;
            }
        }

        /// <summary>
        /// 解锁功能过程动画
        /// </summary>
        /// <param name="se"></param>
        private void ReadyUnlockMotion(SimpleEvent se)
        {
            // The event's first data item is the system_order to look up; it is unboxed to int, so
            // it has to be a boxed int.
            int orderNum = (int)se.data[0];

            m_UnlockObj.SetActive(true);
            m_UnlockMask.SetActive(true);
            m_UnlockDescText.gameObject.SetActive(true);

            // Takes the first SystemUnlockObj row whose system_order matches. If no row matches,
            // the prompt is still shown, with its previous text and image.
            var list = StaticData.GetList<SystemUnlockObj>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].system_order == orderNum)
                {
                    if (!string.IsNullOrEmpty(list[i].system_name))
                    {
                        m_UnlockDescText.text = TextCsv.Load("UI_system_unlock_1", new object[1] { TextCsv.Load(list[i].system_name) });
                    }

                    int val = orderNum / 100000;
                    // val is the number above the hundred-thousands place and mod is the last
                    // digit. For example, 100020 gives val 1 and mod 0, which hides the name text;
                    // an empty system_name hides it too.
                    int mod = orderNum % 10;
                    // 1.玩家升级  2.挑战副本
                    if ((val == 1 && mod == 0) || string.IsNullOrEmpty(list[i].system_name))
                    {
                        m_UnlockText.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_UnlockText.gameObject.SetActive(true);
                        m_UnlockText.text = TextCsv.Load(list[i].system_name); ;
                    }

                    if (!string.IsNullOrEmpty(list[i].system_icon))
                    {
                        // The image is set to its native size inside the load callback, once the
                        // icon has arrived.
                        TextureUtil.SetImageWithPng(m_UnlockImg, list[i].system_icon, GameUIPath.Common, delegate
                        {
                            var img = m_UnlockImg.GetComponent<Image>();
                            img.SetNativeSize();
                        });
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Waits 0.3 seconds and then does the same as StartFuncUnlock.
        /// </summary>
        private System.Collections.IEnumerator AutoStartFuncUnlock()
        {
            yield return Yielders.WaitForSeconds(0.3f);
            m_UnlockObj.SetActive(false);
            EventBus.Instance.Dispatch(GameMainViewEvent.START_UNLOCK_MOTION);
        }



        private void StartFuncUnlock(GameObject obj)
        {          
            // The prompt is hidden before START_UNLOCK_MOTION is dispatched, so handlers of that
            // event run with it already hidden.
            m_UnlockObj.SetActive(false);
            EventBus.Instance.Dispatch(GameMainViewEvent.START_UNLOCK_MOTION);

        }

        /// <summary>
        /// Unity calls this when the view is disabled, and refreshResourceView and
        /// ShowAddGoldEffect also call it directly to finish both gold tweens.
        /// </summary>
        private void OnDisable()
        {
            SuperTween.Instance.RemoveToEnd(goldTweenId);
            SuperTween.Instance.RemoveToEnd(goldUnitTweenId);
        }
    }
}
