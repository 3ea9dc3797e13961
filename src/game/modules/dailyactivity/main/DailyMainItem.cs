/*
 * A card for one daily-activity entry. SetData fills its banner, description, lock state,
 * remaining tries and red dot from a MainActivityItemData. Entries that carry activityInfoItem are
 * timed activities that show tries, opening time or a cooldown; entries without it choose a
 * module-specific red-dot check by dailyId. A one-second timer drives UpdateCd, which counts the
 * cooldown down and, on reaching zero, refreshes this card's red dot and the main screen's red
 * dots. SetSelectState records whether the card is centred and broadcasts it, and Click opens the
 * activity only from the centred card.
 */
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using game.modules.WorldBoss;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.timer;
using game.data;
using game.modules.operateactivity.oadoubledrop;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.dailyactivity.main
{
    public class DailyMainItem : EnhanceItem
    {
        [UIChild("Image_cardbg")]
        private GameObject _bannerBg;
        [UIChild("TipCd")]
        private GameObject _tipCdRoot;
        [UIChild("TipUnlock")]
        private GameObject _tipUnlockRoot;
        [UIChild("TipOpen")]
        private GameObject _tipOpenRoot;

        [UIChild("Text_tzcs")]
        private Text _challengeText;
        [UIChild("Text_cd")]
        private Text _cdText;
        [UIChild("Text_kqsj")]
        private Text _openText;
        [UIChild("Text_unlock")]
        private Text _unlockText;
        [UIChild("Text_cpms")]
        private Text _dailyDesc;

        private MainActivityItemData infoItem;
        private OADoubleDropTagNew DoubleTag;
        private WBEntranceCardOperate WorldBossCard;
        private bool _isCenter = false;
        /// <summary>
        /// SetData caches maxChallengeNum and openLevel for UpdateCd, which runs later from the
        /// timer.
        /// </summary>
        private int maxChallengeNum;
        private int openLevel;

        [UIChild("Click")]
        private GameObject _click;

        private CanvasGroup _cg;

        protected override void OnAwake()
        {
            // Binds the UIChild-tagged fields by name before any of them are used below.
            MonBehaviourExtension.InitAllChildren(this);

            //变灰
            UiUtils.SetGaryMaskMaterial(_bannerBg, false);
            _click.GetComponent<Button>().onClick.AddListener(Click);

            _cg = GetComponent<CanvasGroup>();
            // The card stays invisible until its banner texture loads; the load callback in
            // SetData sets alpha back to 1.
            _cg.alpha = 0;
            // DoubleTag and WorldBossCard are optional components, and SetData skips them when
            // they are absent.
            DoubleTag = this.GetComponent<OADoubleDropTagNew>();

            WorldBossCard = this.GetComponent<WBEntranceCardOperate>();

        }

        private void OnDestroy()
        {
            // Unregisters the cooldown timer so it stops calling into the destroyed card.
            TimerManager.Instance.UnRegister(UpdateCd);
        }

        public override void SetData(object data)
        {
            // Drops any timer left from earlier data first, since SetData can run again on the
            // same card.
            TimerManager.Instance.UnRegister(UpdateCd);
            infoItem = data as MainActivityItemData;
            if (DoubleTag != null)
            {
                // The double-drop tag is keyed by dailyId in DailyLevelListObj. With no matching
                // row, the tag keeps its earlier activity id.
                Dictionary<int, DailyLevelListObj> dic = StaticData.GetDic<DailyLevelListObj>();
                if (dic != null && dic.ContainsKey(infoItem.dailyId))
                {
                    DailyLevelListObj itemObj = dic[infoItem.dailyId];
                    DoubleTag.SetActID((DynamicActivityId)itemObj.dynamic_double_id);
                }
            }
            if (WorldBossCard != null)
            {
                WorldBossCard.SetData(infoItem);
            }

            TextureUtil.SetImageWithPng(_bannerBg, infoItem.bannerName, GameUIPath.LoadBg, () => { _cg.alpha = 1; });
            _dailyDesc.text = TextCsv.Load(infoItem.infoText);

            if (infoItem.activityInfoItem != null)
            {
                // The DailyActivityType value is dailyId minus one, so dailyId 1 maps to type
                // value 0.
                openLevel = DailyActivityManager.Instance.GetDailyOpenLevel((DailyActivityType)(infoItem.dailyId - 1));
                maxChallengeNum = DailyActivityManager.Instance.GetActivityLevelTime((DailyActivityType)(infoItem.dailyId - 1));

                //显示是否有可进入活动
                if (infoItem.activityInfoItem.join_times < maxChallengeNum
                    && infoItem.activityInfoItem.left_cd_sec <= 0
                    && UserManager.Instance.UserInfo.level >= openLevel
                    && infoItem.activityInfoItem.enabled)
                {
                    // The dot shows only when tries remain, no cooldown is left, the player meets
                    // the open level and the activity is enabled. For example, 2 joins out of 3
                    // with left_cd_sec 0 shows it.
                    RedDotCreater.Instance.ShowRedDot(gameObject, RedPosition.Top_Right);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(gameObject);
                }

                // Unlocked cards are not greyed out. A disabled activity shows its opening time in
                // place of the tries line.
                if (UserManager.Instance.UserInfo.level >= openLevel)
                {
                    _tipUnlockRoot.SetActive(false);
                    UiUtils.SetGaryMask(_bannerBg, 0);
                    if (!infoItem.activityInfoItem.enabled)
                    {
                        _tipOpenRoot.SetActive(true);
                        _tipCdRoot.SetActive(false);
                        _openText.text = DailyActivityManager.Instance.GetOpenTime(infoItem.dailyId);
                    }
                    else
                    {
                        _tipOpenRoot.SetActive(false);
                        _tipCdRoot.SetActive(true);

                        // Shows remaining and maximum tries; a maximum of 3 with 1 join passes 2
                        // and 3.
                        _challengeText.text = TextCsv.Load("UI_daily_gold_challage1",
                            maxChallengeNum - infoItem.activityInfoItem.join_times,
                            maxChallengeNum);
                    }
                }
                else
                {
                    _tipUnlockRoot.SetActive(true);
                    _tipOpenRoot.SetActive(false);
                    _tipCdRoot.SetActive(false);
                    UiUtils.SetGaryMask(_bannerBg, 1);
                    _unlockText.text = TextCsv.Load("level_banner_unlock", openLevel);
                }

                // The manager's cooldown for this type is reset, then UpdateCd runs once so the
                // text is right before the first tick. The repeating one-second timer is
                // registered only while a cooldown is left.
                DailyActivityManager.Instance.ResetCurActivityCDTime((DailyActivityType)(infoItem.dailyId - 1));
                UpdateCd();
                if (infoItem.activityInfoItem.left_cd_sec > 0)
                {
                    TimerManager.Instance.Register(UpdateCd, 1, true);
                }
            }
            else
            {

                // Entries without activityInfoItem have no tries or cooldown, so only the lock
                // state and a module-specific red dot are shown.
                _tipOpenRoot.SetActive(false);
                _tipCdRoot.SetActive(false);

                openLevel = DailyActivityManager.Instance.GetDailyOpenLevel((DailyActivityType)(infoItem.dailyId - 1));
                if (UserManager.Instance.UserInfo.level >= openLevel)
                {
                    _tipUnlockRoot.SetActive(false);
                    UiUtils.SetGaryMask(_bannerBg, 0);
                }
                else
                {
                    _tipUnlockRoot.SetActive(true);
                    UiUtils.SetGaryMask(_bannerBg, 1);
                    _unlockText.text = TextCsv.Load("level_banner_unlock", openLevel);
                }

                // A dailyId minus one of 500 to 503 selects the module whose red-dot check
                // applies. Any other id leaves the dot as it was.
                if (infoItem.dailyId - 1 == 500)
                {
                    if (TrialManager.Instance.hasAwardCanGet || TrialManager.Instance.isFristEnter)
                    {
                        RedDotCreater.Instance.ShowRedDot(gameObject, RedPosition.Top_Right);
                    }
                    else
                    {
                        RedDotCreater.Instance.HideRedDot(gameObject);
                    }
                }
                else if (infoItem.dailyId - 1 == 501)
                {
                    if (TeamCustoms.TeamCustomsManager.Instance.GetHot())
                    {
                        RedDotCreater.Instance.ShowRedDot(gameObject, RedPosition.Top_Right);
                    }
                    else
                    {
                        RedDotCreater.Instance.HideRedDot(gameObject);
                    }
                }
                else if (infoItem.dailyId - 1 == 502)
                {
                    if (starstonetask.StarStoneTaskRedDot.CheckStarStoneTaskRedDot)
                    {
                        RedDotCreater.Instance.ShowRedDot(gameObject, RedPosition.Top_Right);
                    }
                    else
                    {
                        RedDotCreater.Instance.HideRedDot(gameObject);
                    }
                }
                else if (infoItem.dailyId - 1 == 503)
                {
                    RedDotCreater.Instance.SetRedDotState(WorldBossTools.CheckRedDot(), gameObject);
                }
            }

            base.SetData(data);
        }

        public override void SetSelectState(bool isCenter)
        {
            _isCenter = isCenter;
            if (isCenter)
            {
                // Carries the card's CurveOffSetIndex and main type to listeners of
                // UpdateDailyDot.
                SimpleEvent se = new SimpleEvent("UpdateDailyDot");
                se.data = new object[]
                {
                    CurveOffSetIndex,
                    infoItem.mainType
                };
                EventBus.Instance.Dispatch(se);
            }
        }

        /// <summary>
        /// 更新主界面每日副本和挑战副本的红点
        /// </summary>
        private void UpdateMainRedDot()
        {
            // Notifies the red-dot listener for this card's main type, then has the manager
            // recheck the main view's trial and daily-activity buttons.
            if (infoItem.mainType == DailyMainType.ActivityFB)
            {
                EventBus.Instance.Dispatch("UpdateActivityRedDot");
            }
            else if (infoItem.mainType == DailyMainType.RelaxFb)
            {
                EventBus.Instance.Dispatch("UpdataRelaxRedDot");
            }
            else if (infoItem.mainType == DailyMainType.TrialFB)
            {
                EventBus.Instance.Dispatch("UpdataTrialRedDot");
            }

            DailyActivityManager.Instance.CheckOutGameMainViewTrailBtnAndDailyActivityBtnRedDot();
        }

        private void UpdateCd()
        {
            // A value of 1 or less ends the countdown: 1 is set to 0, the dot is re-evaluated with
            // SetData's rule minus the cooldown check, the text is hidden and the timer is
            // removed. Above 1, the value drops by one and is shown in parentheses through
            // TimeUtils.SecondsToMMSS, so 61 becomes 60.
            if (infoItem.activityInfoItem.left_cd_sec <= 1)
            {
                if (infoItem.activityInfoItem.left_cd_sec == 1)
                {
                    infoItem.activityInfoItem.left_cd_sec = 0;
                }
                if (infoItem.activityInfoItem.join_times < maxChallengeNum
                   && UserManager.Instance.UserInfo.level >= openLevel
                   && infoItem.activityInfoItem.enabled)
                {
                    RedDotCreater.Instance.ShowRedDot(gameObject, RedPosition.Top_Right);
                    // Also tells the main view to turn its trial red dot on.
                    SimpleEvent se = new SimpleEvent(game.modules.gamemain.GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
                    se.data = new object[2] { game.modules.gamemain.MainViewRedDotType.TrialRedDot, true };
                    EventBus.Instance.Dispatch(se);
                }
                _cdText.gameObject.SetActive(false);
                TimerManager.Instance.UnRegister(UpdateCd);
                UpdateMainRedDot();
                return;
            }
            _cdText.gameObject.SetActive(true);
            infoItem.activityInfoItem.left_cd_sec -= 1;
            _cdText.text = string.Format("({0})", TimeUtils.SecondsToMMSS(infoItem.activityInfoItem.left_cd_sec));
        }

        private void Click()
        {
            // The item handler runs on every click, but the activity opens and the sound plays
            // only when this card is centred.
            OnClickEnhanceItem();
            if (_isCenter)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                DailyActivityManager.Instance.OnDailyItemClick((DailyActivityType)(infoItem.dailyId - 1));
            }
        }
    }
}
