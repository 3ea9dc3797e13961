/*
 * Drives a sub-menu panel of cards, each tied by its position to one entry of an eight-entry table
 * that holds its unlock type and click action. Awake binds the children and builds the table. Each
 * Open plays the in animation, then InitView greys out locked cards, fills lock texts and click
 * tips, sets up the album card's countdown or opening-hours label, and finally sets red dots. The
 * tab controller's pre-click hooks read the stored click tips to refuse locked cards, and the
 * click hook runs the slot's action. Back plays the out animation, stops the album timer and only
 * then closes the panel.
 */
using Assets.Scripts.utils;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common;
using game.common.config;
using game.common.manager;
using game.common.timer;
using game.common.ui;
using game.modules.album;
using game.modules.hero;
using game.modules.materialArtStudy;
using game.modules.webView;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using utils;

namespace game.modules.gamemain
{
    /// <summary>
    /// 自动菜单面板
    /// </summary>
    public class UIZdSubMenuView : ViewBase
    {
        /// <summary>
        /// 自动菜单按钮下标枚举（第一个和最后一个为空)
        /// </summary>
        enum ZdSubMenuBtnEnum
        {
            /// <summary>
            /// Values double as card positions: ENUM_ALBUM is 6, which is why noOpenAlbum can
            /// address the album card as m_CardObjList[6].
            /// </summary>
            ENUM_BLANK_0,

            ENUM_ZDQN,
            ENUM_CJ,
            ENUM_QRTT,
            ENUM_CH,
            ENUM_JXTP,
            ENUM_ALBUM,

            ENUM_BLANK_9
        }

        /// <summary>
        /// 按钮数据结构体
        /// </summary>
        private struct ZdSubMenuInfoData
        {
            /// <summary>
            /// False for the blank slots and for the title slot. InitView skips these entirely: no
            /// lock check, no grey mask change and no tips. Their click tip stays null, which both
            /// pre-click hooks treat as allowed.
            /// </summary>
            public bool HasData;
            public int Index;
            public EFuncUnlockType Type;
            public Action BtnClickAction;

            public ZdSubMenuInfoData(bool hasData, int idx, EFuncUnlockType funcType, Action callBack = null)
            {
                HasData = hasData;
                Index = idx;
                Type = funcType;
                BtnClickAction = callBack;
            }
        }

        /// <summary>
        /// Bound by index to m_InfoArray, the tip arrays and the tab controller's button index, so
        /// these UI lists and the table must keep the same order.
        /// </summary>
        [UIList("Image_btnEnter", 1, 8, false)]
        private List<GameObject> m_CardObjList;
        [UIList("Panel_btnEnter_lock", 1, 8, false)]
        private List<GameObject> m_LockPanelList;
        [UIList("Text_btnEnter_lock", 1, 8, false)]
        private List<Text> m_LockTextList;

        [UIChild("Btn_controller")]
        private TabController m_BtnContrller;

        private Animator m_Animator;
        private string[] m_TextTipsArray;
        private string[] m_ClickTipsArray;

        private ZdSubMenuInfoData[] m_InfoArray;
        private int m_BtnNum;
        /// <summary>
        /// Set while the out animation runs so that repeated Back calls do not start a second
        /// closing coroutine; each Open clears it again.
        /// </summary>
        private bool m_IsOutAnimPlaying;

        //新增相册
        [UIChild("Text_open_time_root")]
        private GameObject dailyOpenTextRoot;           // 每日开放时间文本根节点
        [UIChild("Text_open_time_num")]
        private Text _openTimeText;                      // 每日开放时间文本
        [UIChild("Text_djs_time")]
        private Text _lastTimeText;                     // 剩余解锁时间
        /// <summary>
        /// Fetched only in InitView and only when the album is unlocked. The countdown callback
        /// decrements its lastTime, and InitRedDotState reads its canEnter.
        /// </summary>
        private AlbumOpenData _albumOpenData;           // 相册数据

        private void Awake()
        {
            this.InitAllChildren();

            // The button count comes from the bound card list and sizes the tip arrays and the
            // InitView loop, so m_InfoArray needs at least this many entries.
            m_BtnNum = m_CardObjList.Count;
            m_BtnContrller.OnButtonClicked += OnBtnClicked;
            m_BtnContrller.PreButtonClicked += OnPreBtnClicked;
            m_BtnContrller.PreScaleButtonClicked += this.OnPreScaleBtnClicked;

            m_Animator = gameObject.GetComponent<Animator>();
            for (int i = 0; i < m_BtnNum; i++)
            {
                UiUtils.SetGaryMaskMaterial(m_CardObjList[i], false); //设置有遮罩的效果
            }

            m_TextTipsArray = new string[m_BtnNum];
            m_ClickTipsArray = new string[m_BtnNum];

            #region 初始化按钮数据列表

            // Order must match the card order: entry i describes card i, and the tab controller's
            // index is used directly into this array.
            m_InfoArray = new ZdSubMenuInfoData[]
            {
                new ZdSubMenuInfoData(false, (int)ZdSubMenuBtnEnum.ENUM_BLANK_0, EFuncUnlockType.FuncTeam),

                new ZdSubMenuInfoData(true, (int)ZdSubMenuBtnEnum.ENUM_ZDQN, EFuncUnlockType.FuncTeamPotency, OpenTeamTalentPanel),
                new ZdSubMenuInfoData(true, (int)ZdSubMenuBtnEnum.ENUM_CJ, EFuncUnlockType.FuncAchievement, OpenAchievementPanel),
                new ZdSubMenuInfoData(true, (int)ZdSubMenuBtnEnum.ENUM_QRTT, EFuncUnlockType.FuncTheGloryOfTheTemple, OpenFirstActionPanel),
                new ZdSubMenuInfoData(false, (int)ZdSubMenuBtnEnum.ENUM_CH, EFuncUnlockType.FuncDesignation, OpenTitleView),
                new ZdSubMenuInfoData(true, (int)ZdSubMenuBtnEnum.ENUM_JXTP, EFuncUnlockType.FuncMartialPractice, OpenBattleTeamWashPanel),
                new ZdSubMenuInfoData(true, (int)ZdSubMenuBtnEnum.ENUM_ALBUM, EFuncUnlockType.FuncAlbum, OpenAlbumView),

                new ZdSubMenuInfoData(false, (int)ZdSubMenuBtnEnum.ENUM_BLANK_9, EFuncUnlockType.FuncTeam)
            };

            #endregion
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_IsOutAnimPlaying = false;
            InitView();
        }

        public override void Back()
        {
            if (m_IsOutAnimPlaying) return;

            Assets.Scripts.game.common.ui.StartCoroutineManager.Start(BackCoroutine());
        }

        IEnumerator BackCoroutine()
        {
            m_IsOutAnimPlaying = true;
            m_Animator.SetTrigger("Out");
            m_Animator.Play(0);

            // Waits one frame so the Out trigger can take effect before normalizedTime is polled.
            // The loop then waits until it reaches 1, the end of the clip.
            yield return Yielders.EndOfFrame;
            while (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
                yield return null;

            // The album countdown is removed before the panel closes, so the callback stops
            // writing to this view's texts.
            TimerManager.Instance.UnRegister(TimeEvetCallBack);
            base.Back();
        }

        void InitView()
        {
            m_Animator.SetTrigger("In");
            m_Animator.Play(0);
            m_BtnContrller.ClearLastSelectBtn();

            for (int i = 0; i < m_BtnNum; i++)
            {
                if (m_InfoArray[i].HasData)
                {
                    // A true result means the function is unlocked. The call also fills the lock
                    // text and the click tip, and a non-empty click tip later blocks the click in
                    // OnPreBtnClicked.
                    if (UserManager.Instance.GetLockInfo(m_InfoArray[i].Type, out m_TextTipsArray[i], out m_ClickTipsArray[i]))
                    {
                        UiUtils.SetGaryMask(m_CardObjList[i], 0);
                        m_LockPanelList[i].SetActive(false);
                        if (m_InfoArray[i].Index == (int)ZdSubMenuBtnEnum.ENUM_ALBUM)
                        {
                            //已解锁，获取相册解锁时间
                            _albumOpenData = AlbumManager.Instance.GetAlbumCanEnter();
                            if (_albumOpenData.canEnter)
                            {
                                dailyOpenTextRoot.SetActive(false);
                                _lastTimeText.gameObject.SetActive(true);
                                _lastTimeText.text = TextCsv.Load("UI_album_limit_time2") + TimeUtils.SecondsToHHMMSS(_albumOpenData.lastTime);
                                // Runs one tick at once, before the timer decision. With lastTime
                                // 5, the label shows 4 straight away. With lastTime 1, the tick
                                // sets it to 0 and switches to the opening-hours label, so the
                                // check below registers no timer.
                                TimeEvetCallBack();
                                // A timer is registered only when time remains. Any earlier
                                // registration is removed first so only one timer runs.
                                if (_albumOpenData.lastTime > 0)
                                {
                                    //剩余时间大于0，注册计时器，每秒执行一次TimeEvetCallBack
                                    TimerManager.Instance.UnRegister(TimeEvetCallBack);
                                    TimerManager.Instance.Register(TimeEvetCallBack, 1, true);
                                }
                            }
                            else
                            {
                                //不在每日开放时间范围内，执行noOpenAlbum
                                noOpenAlbum();
                            }
                        }
                    }
                    else
                    {
                        // Locked card: full grey mask and lock panel shown. For the album card,
                        // both time labels are hidden.
                        UiUtils.SetGaryMask(m_CardObjList[i], 1);
                        m_LockPanelList[i].SetActive(true);
                        if (m_InfoArray[i].Index == (int)ZdSubMenuBtnEnum.ENUM_ALBUM)
                        {
                            dailyOpenTextRoot.SetActive(false);
                            _lastTimeText.gameObject.SetActive(false);
                        }
                    }
                    // Set for locked and unlocked cards alike, using whatever text GetLockInfo
                    // returned.
                    m_LockTextList[i].text = m_TextTipsArray[i];
                }
            }

            InitRedDotState();
        }

        /// <summary>
        /// 计时器回调方法，1s执行一次
        /// </summary>
        void TimeEvetCallBack()
        {
            // A start of 3 counts down 3, 2, 1 on successive ticks. The tick that finds 1 writes
            // 0, clears the album main data time, removes the timer and shows the opening hours. A
            // value of 0 or less takes the same branch without changing lastTime.
            if (_albumOpenData.lastTime <= 1)
            {
                //剩余可解锁时间<1，CD时间重设为0
                AlbumManager.Instance.AlbumMainData.time = 0;
                if (_albumOpenData.lastTime == 1)
                {
                    //剩余可解锁时间=1，赋值为0
                    _albumOpenData.lastTime = 0;
                }
                //取消计时器
                TimerManager.Instance.UnRegister(TimeEvetCallBack);
                //执行noOpenAlbum
                noOpenAlbum();
            }
            else
            {
                //剩余可解锁时间>1，n-1
                _albumOpenData.lastTime--;
                //刷新剩余时间(只显示时分秒)
                _lastTimeText.text = this._lastTimeText.text = TextCsv.Load("UI_album_limit_time2") + TimeUtils.SecondsToHHMMSS(_albumOpenData.lastTime);
            }
        }

        void noOpenAlbum()
        {
            // Reads config row 1. album_start_time and album_end_time are hour-minute numbers, so
            // 930 and 2105 format as 9:30-21:05. D2 pads the minutes, so 5 becomes 05.
            AlbumCommonObj albumCommonObj = StaticData.GetData<AlbumCommonObj>(1);
            dailyOpenTextRoot.SetActive(true);
            _lastTimeText.gameObject.SetActive(false);

            _openTimeText.text = string.Format("{0}:{1}-{2}:{3}", albumCommonObj.album_start_time / 100, string.Format("{0:D2}", albumCommonObj.album_start_time % 100), albumCommonObj.album_end_time / 100, string.Format("{0:D2}", albumCommonObj.album_end_time % 100));
            // Clears the album card's red dot, because the album cannot be entered at this time.
            RedDotCreater.Instance.SetRedDotState(false, m_CardObjList[6], RedPosition.Top_Right, RedDotType.NormalRed);
        }

        void InitRedDotState()
        {
            // Each check runs only for unlocked functions, so a locked card keeps whatever red dot
            // state it already had.
            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTeamPotency))
            {
                bool flag = HeroRedHot.GetAllTeam(); //检查所有可升级或升重推荐项
                RedDotCreater.Instance.SetRedDotState(flag, m_CardObjList[(int)ZdSubMenuBtnEnum.ENUM_ZDQN], RedPosition.Top_Right, RedDotType.NormalRed);
            }

            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTheGloryOfTheTemple))
            {
                bool flag = HeroRedHot.GetAllFirstly(); //检查所有可升级或升重推荐项
                RedDotCreater.Instance.SetRedDotState(flag, m_CardObjList[(int)ZdSubMenuBtnEnum.ENUM_QRTT], RedPosition.Top_Right, RedDotType.NormalRed);
            }

            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAchievement))
            {
                bool flag = AchievementDataManager.Instance.CheckRedDot(); //成就是否有需要领取的
                RedDotCreater.Instance.SetRedDotState(flag, m_CardObjList[(int)ZdSubMenuBtnEnum.ENUM_CJ], RedPosition.Top_Right, RedDotType.NormalRed);
            }

            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMartialPractice))
            {
                bool flag = MartialArtManager.Instance.MartialArtCanLevelUp(); //是有可升级的功法
                RedDotCreater.Instance.SetRedDotState(flag, m_CardObjList[(int)ZdSubMenuBtnEnum.ENUM_JXTP], RedPosition.Top_Right, RedDotType.NormalRed);
            }

            // Uses the album data that InitView fetched just before. The dot shows when the album
            // can be broken through or unlocked, and only within opening hours.
            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAlbum) && _albumOpenData.canEnter)
            {
                bool flag = AlbumManager.Instance.canBreak || AlbumManager.Instance.canUnLock;
                RedDotCreater.Instance.SetRedDotState(flag, m_CardObjList[(int)ZdSubMenuBtnEnum.ENUM_ALBUM], RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }

        void OnBtnClicked(int idx)
        {
            // Blank slots carry no action, so clicking them does nothing.
            if (m_InfoArray[idx].BtnClickAction != null)
            {
                m_InfoArray[idx].BtnClickAction();
            }
        }

        bool OnPreBtnClicked(int idx)
        {
            //解锁表中有相应说明
            if (!string.IsNullOrEmpty(m_ClickTipsArray[idx]))
            {
                // Returning false stops the tab controller from handling the click. The click tip
                // stored by GetLockInfo doubles as the message shown.
                AlertPup.Instance().Alert(m_ClickTipsArray[idx]);
                return false;
            }

            return true;
        }

        bool OnPreScaleBtnClicked(int idx)
        {
            // Same test as OnPreBtnClicked but without the alert, so the scale hook is refused for
            // the same cards that the click hook blocks.
            return string.IsNullOrEmpty(m_ClickTipsArray[idx]);
        }

        void OpenTitleView()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JDesignation);
        }

        //相册
        void OpenAlbumView()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JAlbum);
        }

        void OpenTeamTalentPanel()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JTeamGiftFormationUpgrade);
        }

        void OpenFirstActionPanel()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JHallOfGloryMain);
        }

        void OpenBattleTeamWashPanel()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);

            // A gate beyond the unlock table: the player level must reach corps_unlock_lv from
            // config row 1. Otherwise the alert appends that level to the localized message.
            if (UserManager.Instance.UserInfo.level >= commonObj.corps_unlock_lv)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JMartialPracticeCombatSkill);
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_28") + commonObj.corps_unlock_lv);
            }
        }

        void OpenAchievementPanel()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JAchievement);
        }
    }
}
