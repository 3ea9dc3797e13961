/*
 * Renders one entry of a daily-activity list, as a SuperListCell, from a MainActivityItemData.
 * SetData loads the banner, and the CanvasGroup stays transparent until that load finishes. It
 * sets the name and then takes one of two paths. With server info it gets the open level and
 * challenge limit from dailyId - 1, picks the lock, open-time or remaining-count tip, and starts a
 * one-second cooldown timer. Without server info it sets only the lock state and per-activity red
 * dots. UpdateCd counts the stored cooldown down each tick and unregisters itself when done.
 * OnDisable and each SetData also unregister it, so a reused cell keeps at most one timer.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using Assets.Scripts.utils;
using UnityEngine.UI;
using UnityEngine;
using MsgPb;
using jalvonia.game.common.ui;
using game.common.timer;
using game.modules.WorldBoss;
using utils;

namespace game.modules.dailyactivity.main
{
    public class DailyMainItem_2 : SuperListCell
    {
        /// <summary>
        /// Each UIChild attribute names the child its field binds to. InitAllChildren in Awake
        /// fills them, so they are null before Awake runs.
        /// </summary>
        [UIChild("Image_cardbg")]
        private GameObject _bannerBg = null;         //背景
        [UIChild("TipCd")]
        private GameObject _tipCdRoot = null;           //挑战次数
        [UIChild("TipUnlock")]
        private GameObject _tipUnlockRoot = null;     //解锁提示  
        /// <summary>
        /// Text_kqsj is bound twice: this field holds its GameObject, and _openText holds its Text.
        /// </summary>
        [UIChild("Text_kqsj")]
        private GameObject _tipOpenRoot = null;     //开启时间提示

        [UIChild("Text_tzcs")]
        private Text _challengeText = null;             //挑战次数文字
        [UIChild("Text_cd")]
        private Text _cdText = null;                    //cd文字
        [UIChild("Text_kqsj")]
        private Text _openText = null;                   //未开启文字
        [UIChild("Text_unlock")]
        private Text _unlockText = null;               //解锁文字


        [UIChild("Text_name")]
        private Text _txtName = null;                      //活动名字
        [UIChild("Panel_open")]
        private GameObject _objSelected = null;         //高亮选中
        [UIChild("Panel_info")]
        private RectTransform _transPanelInfo = null;   //偏看状态下内容整体偏移
        [UIChild("eff_UIEveryDaycard_newNew")]
        private GameObject _effectOnSelect = null;
        private WBEntranceCardOperate WorldBossCard;

        /// <summary>
        /// The default 14 is overwritten in Awake by the panel's authored x position, which
        /// SetSelected applies when the card is selected.
        /// </summary>
        private float _itemOffset = 14;

        private MainActivityItemData infoItem;
        private int maxChallengeNum;
        private int openLevel;
        private CanvasGroup _cg;

        public DailyMainItem_2()
        {

        }

        void Awake()
        {
            this.InitAllChildren();
            _bannerBg.SetGaryMaskMaterial(false);
            _txtName.gameObject.SetGaryMaskMaterial(false);
            _cg = GetComponent<CanvasGroup>();
            // The card stays invisible until the banner load callback sets alpha to 1, so it never
            // shows without its image.
            _cg.alpha = 0;
            WorldBossCard = GetComponent<WBEntranceCardOperate>();
            _itemOffset = _transPanelInfo.anchoredPosition.x;
        }

        void OnDisable()
        {
            TimerManager.Instance.UnRegister(UpdateCd);
        }

        public override bool SetData(object data)
        {
            // Unregistering first stops a recycled cell from ticking a cooldown that belongs to
            // its previous data.
            TimerManager.Instance.UnRegister(UpdateCd);
            infoItem = data as MainActivityItemData;
            if (WorldBossCard != null)
            {
                WorldBossCard.SetData(infoItem);
            }

            TextureUtil.SetImageWithPng(
                _bannerBg,
                infoItem.bannerName + "_a",
                GameUIPath.LoadBg,
                () =>
                {
                    _cg.alpha = 1;
                });
            _txtName.text = TextCsv.Load(infoItem.activityName);

            if (infoItem.activityInfoItem != null)
            {
                // dailyId is one above the DailyActivityType value, so dailyId 1 maps to type 0.
                openLevel = DailyActivityManager.Instance.GetDailyOpenLevel((DailyActivityType)infoItem.dailyId - 1);
                maxChallengeNum = DailyActivityManager.Instance.GetActivityLevelTime((DailyActivityType)infoItem.dailyId - 1);
                // The dot needs all five conditions at once. Example: limit 5 with 5 joins hides
                // it even when the activity is open and off cooldown.
                if (infoItem.isOpen && infoItem.activityInfoItem.join_times < maxChallengeNum && infoItem.activityInfoItem.left_cd_sec <= 0 &&
                    UserManager.Instance.UserInfo.level >= openLevel && infoItem.activityInfoItem.enabled)
                {
                    RedDotCreater.Instance.ShowRedDot(_transPanelInfo.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_transPanelInfo.gameObject, RedDotType.NormalRed);
                }

                // Open with the level met counts as unlocked. The enabled flag then chooses
                // between the open-time tip and the remaining-count tip.
                if (infoItem.isOpen && UserManager.Instance.UserInfo.level >= openLevel)
                {
                    _tipUnlockRoot.SetActive(false);
                    _bannerBg.SetGaryMask(0);
                    _txtName.gameObject.SetGaryMask(0);
                    if (!infoItem.activityInfoItem.enabled)
                    {
                        _tipOpenRoot.SetActive(true);
                        _tipCdRoot.SetActive(false);
                        // GetOpenTime receives dailyId without the -1 shift used in the other
                        // calls.
                        _openText.text = DailyActivityManager.Instance.GetOpenTime(infoItem.dailyId);
                    }
                    else
                    {
                        _tipOpenRoot.SetActive(false);
                        _tipCdRoot.SetActive(true);
                        // Shows remaining over maximum: limit 5 with 2 joins gives "3/5".
                        _challengeText.text = string.Format("{0}/{1}", maxChallengeNum - infoItem.activityInfoItem.join_times, maxChallengeNum);
                    }
                }
                else
                {
                    _tipUnlockRoot.SetActive(true);
                    _tipOpenRoot.SetActive(false);
                    _tipCdRoot.SetActive(false);
                    _bannerBg.SetGaryMask(1);
                    _txtName.gameObject.SetGaryMask(1);
                    // An activity that is not open shows generic locked text. One that is open but
                    // above the player's level shows text with the required level.
                    _unlockText.text = !infoItem.isOpen ? TextCsv.Load("locked_info") : TextCsv.Load("level_banner_unlock", openLevel);
                }

                // Called before the immediate UpdateCd, which either draws the current cooldown or
                // hides the CD text straight away.
                DailyActivityManager.Instance.ResetCurActivityCDTime((DailyActivityType)infoItem.dailyId - 1);
                UpdateCd();
                // The repeating timer is registered only while cooldown remains, and UpdateCd
                // removes it when it reaches the end.
                if (infoItem.activityInfoItem.left_cd_sec > 0)
                {
                    TimerManager.Instance.Register(UpdateCd, 1, true);
                }
            }
            else
            {
                // With no activityInfoItem there is no count or cooldown, so both tips are hidden.
                // _cdText is not changed on this path.
                _tipOpenRoot.SetActive(false);
                _tipCdRoot.SetActive(false);
                openLevel = DailyActivityManager.Instance.GetDailyOpenLevel((DailyActivityType)infoItem.dailyId - 1);
                if (infoItem.isOpen && UserManager.Instance.UserInfo.level >= openLevel)
                {
                    _tipUnlockRoot.SetActive(false);
                    _bannerBg.SetGaryMask(0);
                    _txtName.gameObject.SetGaryMask(0);
                }
                else
                {
                    _tipUnlockRoot.SetActive(true);
                    _bannerBg.SetGaryMask(1);
                    _txtName.gameObject.SetGaryMask(1);
                    _unlockText.text = !infoItem.isOpen ? TextCsv.Load("locked_info") : TextCsv.Load("level_banner_unlock", openLevel);
                }

                // While open, the dot comes from each listed activity's own manager state. For any
                // other type, the dot keeps whatever an earlier call set.
                if (infoItem.isOpen)
                {
                    if (infoItem.dailyId - 1 == (int)DailyActivityType.TEAMTOWER)
                    {
                        if (TrialManager.Instance.hasAwardCanGet || TrialManager.Instance.isFristEnter)
                        {
                            RedDotCreater.Instance.ShowRedDot(_transPanelInfo.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                        }
                        else
                        {
                            RedDotCreater.Instance.HideRedDot(_transPanelInfo.gameObject, RedDotType.NormalRed);
                        }
                    }
                    else if (infoItem.dailyId - 1 == (int)DailyActivityType.TEAMCUSTOMS)
                    {
                        if (TeamCustoms.TeamCustomsManager.Instance.GetHot() == true)
                        {
                            RedDotCreater.Instance.ShowRedDot(_transPanelInfo.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                        }
                        else
                        {
                            RedDotCreater.Instance.HideRedDot(_transPanelInfo.gameObject, RedDotType.NormalRed);
                        }
                    }
                    else if (infoItem.dailyId - 1 == (int)DailyActivityType.STARSTONETASK)
                    {
                        if (game.modules.starstonetask.StarStoneTaskRedDot.CheckStarStoneTaskRedDot == true)
                        {
                            RedDotCreater.Instance.ShowRedDot(_transPanelInfo.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                        }
                        else
                        {
                            RedDotCreater.Instance.HideRedDot(_transPanelInfo.gameObject, RedDotType.NormalRed);
                        }
                    }
                    else if (infoItem.dailyId - 1 == (int)DailyActivityType.WORLDBOSS)
                    {
                        RedDotCreater.Instance.SetRedDotState(game.modules.WorldBoss.WorldBossTools.CheckRedDot(), _transPanelInfo.gameObject,
                            RedPosition.Top_Right, RedDotType.NormalRed);
                    }
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_transPanelInfo.gameObject, RedDotType.NormalRed);
                }
            }

            // The result of the base SetData is what the list receives.
            return base.SetData(data);
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            _objSelected.SetActive(_value);
            _effectOnSelect.SetActive(_value);
            // Selection moves the info panel to x = _itemOffset, and deselection moves it back to
            // the origin.
            _transPanelInfo.anchoredPosition = _value ? new Vector3(_itemOffset, 0, 0) : Vector3.zero;
        }

        private void UpdateMainRedDot()
        {
        }

        private void UpdateCd()
        {
            // Values of 1 or below end the countdown. Trace from 3: the first call shows 2, the
            // next tick shows 1, and the third tick sets 0, hides the text and unregisters.
            if (infoItem.activityInfoItem.left_cd_sec <= 1)
            {
                if (infoItem.activityInfoItem.left_cd_sec == 1)
                {
                    infoItem.activityInfoItem.left_cd_sec = 0;
                }
                // Same rule as in SetData without the cooldown check, since the cooldown has just
                // ended. This path can only show the dot, never hide it.
                if (infoItem.isOpen && infoItem.activityInfoItem.join_times < maxChallengeNum
                    && UserManager.Instance.UserInfo.level >= openLevel && infoItem.activityInfoItem.enabled)
                {
                    RedDotCreater.Instance.ShowRedDot(_transPanelInfo.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                }

                _cdText.gameObject.SetActive(false);
                TimerManager.Instance.UnRegister(UpdateCd);
                UpdateMainRedDot();
            }
            else
            {
                _cdText.gameObject.SetActive(true);
                // The decrement writes to the item's own data, so the remaining seconds stay with
                // infoItem if the same data is bound again.
                infoItem.activityInfoItem.left_cd_sec--;
                _cdText.text = string.Format("({0})", TimeUtils.SecondsToMMSS(infoItem.activityInfoItem.left_cd_sec));
            }
        }
    }
}
