/*
 * Hosts the ladder main window with three tabs whose pages are prefabs loaded on demand and cached
 * per path under mPanelRoot. A tab click first passes MTabControl_PreButtonClicked, which can
 * refuse it based on LadderManager's state, the sign-up flag or a cached review result.
 * MTabControl_OnButtonClicked then hides the current page and opens the page for that index. Open
 * picks the starting tab, Hide remembers the current tab and Back forgets it. Ladder state-change
 * events reset the review cache and move the tabs.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using game.common.ui.events;
using game.modules.gamemain.notice;
using game.modules.guide;
using game.modules.Shop;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    public class UIDWAPrefab : LadderViewBase
    {
        [UIChild("btn_dh")]
        public Button mBtnbtn_dh;

        [UIChild("btn_ph")]
        public Button mBtnbtn_ph;

        [UIChild("btn_gz")]
        public Button mBtnbtn_gz;

        [UIChild("btn_jx")]
        public Button mBtnGuide;

        [UIChild("root")]
        public GameObject mPanelRoot;

        [UIChild("TopTabs")]
        public TabController mTabControl;

        /// <summary>
        /// Loaded pages keyed by full prefab path; each path keeps one instance, and later opens
        /// only re-activate it.
        /// </summary>
        Dictionary<string, GameObject> Controls = new Dictionary<string, GameObject>();
        public GameObject CurrentControl;
        /// <summary>
        /// Path of the most recent OpenControl call; an async load that finishes for any other path
        /// is cached hidden instead of shown.
        /// </summary>
        string requestedControlPath;

        int HasReviewState = 0;//0未获取 1打开 2关闭
        /// <summary>
        /// Tab to restore on the next Open: set from the current tab by Hide and reset to 0 by
        /// Back.
        /// </summary>
        int lastOpenIndex;

        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(mBtnbtn_dh.gameObject).onClick += OnBtnbtn_dhClicked;
            UIEventListener.Get(mBtnbtn_ph.gameObject).onClick += OnBtnbtn_phClicked;
            UIEventListener.Get(mBtnbtn_gz.gameObject).onClick += OnBtnbtn_gzClicked;
            UIEventListener.Get(mBtnGuide.gameObject).onClick += OnBtnbtn_guideClicked;

            mTabControl.PreButtonClicked += MTabControl_PreButtonClicked;
            mTabControl.OnButtonClicked += MTabControl_OnButtonClicked;

        }
        void OnEnable()
        {
            ShowGameRule();
        }
        public override void Hide()
        {
            base.Hide();
            lastOpenIndex = mTabControl.CurrentIndex;
        }
        public override void Back()
        {
            base.Back();
            lastOpenIndex = 0;
        }
        /// <summary>
        /// A signed-up player in the sign-up or eliminate state lands on tab 1. Otherwise the tab
        /// saved by Hide is restored, which is 0 after Back or before either has run.
        /// </summary>
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            DWABaoMingNotice.SetKey();
            base.Open(model);
            if (LadderManager.Instance.SignedUp)
            {
                if ((LadderManager.Instance.MainState == LadderState.LadderState_SignUp) || (LadderManager.Instance.MainState == LadderState.LadderState_Eliminate))
                    mTabControl.SetToButton(1);
                else
                {
                    mTabControl.SetToButton(lastOpenIndex);
                }
            }
            else
            {
                mTabControl.SetToButton(lastOpenIndex);
            }

            // The picture guide opens automatically only until it has been shown once.
            if (!UIPictureGuideManager.Instance.IsShowed((int)EnumPictureGuideType.ENUM_TYPE_DWA))
            {
                UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_DWA);
            }

        }
        public override void Close()
        {
            // Every cached page gets OnClose, hidden ones included; pages without a
            // LadderControlBase are skipped.
            foreach (var item in Controls)
            {
                var ctrlBase = item.Value.GetComponent<LadderControlBase>();
                if (ctrlBase != null)
                {
                    ctrlBase.OnClose();
                }
            }
            base.Close();
        }
        void ShowGameRule()
        {
        }

        void Start()
        {
            // Field state and format are requested on each Start, and a later state event re-runs
            // OnStateChanged.
            AddEventBusListener("LadderManager:StateChanged", (e) => { OnStateChanged(); });
            AddEventBusListener("LadderManager:RuleChanged", (e) => { ShowGameRule(); });
            LadderManager.Instance.ReqFieldInfo(null);//天梯状态
            LadderManager.Instance.ReqFormat(null);//规则
        }

        #region 事件处理

        /// <summary>
        /// Returning false cancels the switch. Tab 1 needs a state other than NotOpen or End and a
        /// signed-up player. Tab 2 is refused in Eliminate and Champion and otherwise depends on
        /// HasReviewState. Any other index is allowed.
        /// </summary>
        bool MTabControl_PreButtonClicked(int index)
        {
            var state = LadderManager.Instance.MainState;
            if (index == 1)
            {
                if ((state == LadderState.LadderState_NotOpen) || (state == LadderState.LadderState_End))
                {
                    AlertPup.Instance().AlertOfTextID("dwa_currency_1");
                    return false;
                }
                if (LadderManager.Instance.SignedUp == false)
                {
                    AlertPup.Instance().AlertOfTextID("dwa_currency_5");
                    return false;
                }
                return true;
            }
            else if (index == 2)
            {
                if ((LadderManager.Instance.MainState == LadderState.LadderState_Eliminate) || (LadderManager.Instance.MainState == LadderState.LadderState_Champion))
                {
                    AlertPup.Instance().AlertOfTextID("dwa_currency_22");
                    return false;
                }
                else if (HasReviewState == 0)//如果未请求过,则请求重播数据
                {
                    // The click is refused while the request runs. On success the result is cached
                    // as 1 when top_eight_info has units and 2 when it is empty, and a non-empty
                    // result switches to tab 2 from the callback. A nonzero ret_code leaves the
                    // state at 0, so the next click asks again.
                    LadderManager.Instance.ReqReview((msg) =>
                    {
                        if (msg.ret_code == 0)
                        {
                            HasReviewState = msg.top_eight_info.units.Count > 0 ? 1 : 2;
                            if (HasReviewState == 1)
                            {
                                mTabControl.SetToButton(2);
                            }
                            else
                            {
                                AlertPup.Instance().AlertOfTextID("UI_Common_Text_144");
                            }
                        }
                    });
                    return false;
                }
                else if (HasReviewState == 1)
                {
                    return true;
                }
                else if (HasReviewState == 2)
                {
                    AlertPup.Instance().AlertOfTextID("UI_Common_Text_144");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each case hides the current page before opening the next. Tab 0's prefab depends on the
        /// ladder state at click time, while tabs 1 and 2 are fixed.
        /// </summary>
        void MTabControl_OnButtonClicked(int index)
        {
            switch (index)
            {
                case 0:
                    HideControl();
                    OpenControl(GetFullPagePrefab(GetFirstPagePrefabName()));
                    break;
                case 1:
                    HideControl();
                    OpenControl(GetFullPagePrefab("UIDWAWDSCPrefabNew.prefab"));
                    break;
                case 2:
                    HideControl();
                    OpenControl(GetFullPagePrefab("UIDWAZSC3PrefabNew.prefab"));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Eliminate gives UIDWAZSC2New.prefab, Champion reuses tab 2's prefab, and every other
        /// state gives UIDWAZSC1New.prefab.
        /// </summary>
        string GetFirstPagePrefabName()
        {
            var state = LadderManager.Instance.MainState;
            switch (state)
            {
                case LadderState.LadderState_Eliminate:
                    return "UIDWAZSC2New.prefab";
                case LadderState.LadderState_Champion:
                    return "UIDWAZSC3PrefabNew.prefab";
                default:
                    return "UIDWAZSC1New.prefab";
            }
        }

        /// <summary>
        /// For example, "UIDWAWDSCPrefabNew.prefab" becomes
        /// "Assets/Prefabs/GUI/UIDWAWDSCPrefabNew.prefab", which is also the cache key in Controls.
        /// </summary>
        string GetFullPagePrefab(string name)
        {
            return "Assets/Prefabs/GUI/" + name;
        }
        void OnStateChanged()
        {
            LadderManager.Instance.ReqFieldInfo(null);//天梯状态

            // The review result may differ in the new state, so it is marked as not yet requested.
            HasReviewState = 0;

            var state = LadderManager.Instance.MainState;
            // In Champion or Eliminate, any tab but 1 is moved to tab 0, whose page depends on
            // this state.
            if ((state == LadderState.LadderState_Champion) || (state == LadderState.LadderState_Eliminate))
            {
                if (mTabControl.CurrentIndex != 1)
                    mTabControl.SetToButton(0);
            }
            if (state == LadderState.LadderState_End)
            {
                mTabControl.Reset();
            }
            // NotOpen resets the tabs only when tab 1 is open, since PreButtonClicked refuses tab
            // 1 in that state; End resets them in every case.
            if (state == LadderState.LadderState_NotOpen && mTabControl.CurrentIndex == 1)
            {
                mTabControl.Reset();
            }
        }
        /// <summary>
        /// A cached path is shown at once. Otherwise the prefab loads through a callback, and
        /// CurrentControl stays on the old value until the load finishes.
        /// </summary>
        void OpenControl(string ctrlPath)
        {
            requestedControlPath = ctrlPath;
            if (Controls.ContainsKey(ctrlPath))
            {
                CurrentControl = Controls[ctrlPath];
                CurrentControl.SetActive(true);
            }
            else
            {
                GameObjectFactory.Instance.GetGameObject(ctrlPath, (go) =>
                {
                    // If two loads of the same path overlap, the first to finish is kept and the
                    // later ones are destroyed.
                    if (!Controls.ContainsKey(ctrlPath))
                    {
                        go.transform.SetParent(mPanelRoot.transform, false);
                        Controls.Add(ctrlPath, go);

                        // A page that finishes loading after another page was requested is cached
                        // but hidden, so only the latest request becomes current.
                        if (requestedControlPath == ctrlPath)
                        {
                            CurrentControl = go;
                        }
                        else
                        {
                            go.SetActive(false);
                        }
                    }
                    else
                    {
                        GameObject.Destroy(go);
                    }
                });
            }
        }
        /// <summary>
        /// Does nothing before any page has finished loading.
        /// </summary>
        void HideControl()
        {
            if (CurrentControl != null)
            {
                CurrentControl.SetActive(false);
            }
        }

        void OnBtnbtn_dhClicked(GameObject go)
        {
            ShopTool.OpenShop(ShopType.ShopType_SkyLadder);
        }

        void OnBtnbtn_phClicked(GameObject go)
        {
            // Opens the ranking view preset to a fixed page and sub-page label, wrapped under the
            // JTotalRank unlock type.
            var p = new game.modules.ranking.RankingListViewModel();
            p.PageLabelType = game.modules.ranking.RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_JJ;
            p.SubPageLabelType = game.modules.ranking.RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GDZBS;
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JTotalRank, p);
        }

        void OnBtnbtn_gzClicked(GameObject go)
        {
            // Opens the rule panel through the panel manager.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderRule);
        }
        void OnBtnbtn_guideClicked(GameObject go)
        {
            // Shows the picture guide again, without the first-time check used in Open.
            UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_DWA);
        }

        #endregion

    }
}
