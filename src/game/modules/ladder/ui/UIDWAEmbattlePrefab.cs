/*
 * Formation editing screen holding a round view (TTS) and a champion view (GJS) on a root that
 * slides horizontally. Start subscribes to ladder manager events and requests the player's
 * formation. Refresh pushes the cached MyFormatDetail into both views and snaps to the page chosen
 * by show_mode. The save button sends both views' hero IDs and goes back on success. Back first
 * restores both views from the cached detail, so unsaved drags are dropped.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.ui;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    public class UIDWAEmbattlePrefab : LadderViewBase
    {
        //界面组件对象
        [UIChild("Text_hit")]
        public Text mTxtText_hit;

        //界面组件对象
        [UIChild("Text_time")]
        public Text mTxtText_time;
        //界面组件属性
        [UIChild("Text_time_num")]
        public Text mTxtText_time_num;

        //界面组件对象
        [UIChild("btn_fh")]
        public Button mBtnbtn_fh;
        //界面组件对象
        [UIChild("btn_bc")]
        public Button mBtnbtn_bc;


        [UIChild("BtnRight")]
        public Button mBtnRight;
        [UIChild("BtnLeft")]
        public Button mBtnLeft;

        /// <summary>
        /// Width of one page: SlideRoot's width divided by its child count. For example, 1600 wide
        /// with 2 children gives 800.
        /// </summary>
        private float GetScrollWidth()
        {
            return SlideRoot.GetComponent<RectTransform>().rect.width / SlideRoot.transform.childCount;
        }

        [UIChild("Panel_tts")]
        public UIDWAEmbattleTTS TTS;

        [UIChild("Panel_gjs")]
        public UIDWAEmbattleGJS GJS;

        [UIChild("SlideRoot")]
        public GameObject SlideRoot;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(mBtnbtn_fh.gameObject).onClick += OnBtnbtn_fhClicked;
            UIEventListener.Get(mBtnbtn_bc.gameObject).onClick += OnBtnbtn_bcClicked;

            // Right slides from 0 to minus one page width, showing the second page, and left
            // slides back. Each tween starts from a fixed position, not the current one.
            UIEventListener.Get(mBtnRight.gameObject).onClick += (go) =>
            {
                float width = GetScrollWidth() * -1;
                MoveSlideRoot(0, width, 0.5f);
            };
            UIEventListener.Get(mBtnLeft.gameObject).onClick += (go) =>
            {
                float width = GetScrollWidth() * -1;
                MoveSlideRoot(width, 0, 0.5f);
            };
        }
        void Start()
        {
            // A formation change redraws the views; the other events fetch the formation again.
            AddEventBusListener("LadderManager:MyFormatDetailChanged", e => Refresh());
            AddEventBusListener("LadderManager:CandidateListChanged", e => OnCandidateListChanged());
            AddEventBusListener("LadderManager:StateChanged", e => OnStateChanged());
            AddEventBusListener("LadderManager:SubstateChanged", e => OnSubStateChanged());

            LadderManager.Instance.ReqMyFormatDetail();
        }

        /// <summary>
        /// Redraws from the cached detail each time the screen is shown. It does nothing while
        /// MyFormatDetail is null.
        /// </summary>
        void OnEnable()
        {
            Refresh();
        }

        /// <summary>
        /// Outside the Eliminate state, and only while active, the save Button component is
        /// disabled. The click handler checks that flag.
        /// </summary>
        private void OnStateChanged()
        {
            LadderState state = LadderManager.Instance.MainState;
            if (state != LadderState.LadderState_Eliminate && gameObject.activeSelf)
            {
                mBtnbtn_bc.enabled = false;
            }
        }

        /// <summary>
        /// RoundControl decides whether a substate change calls for fetching the formation again.
        /// </summary>
        private void OnSubStateChanged()
        {
            if (LadderManager.Instance.RoundControl.RefreshBuZhenView())
            {
                LadderManager.Instance.ReqMyFormatDetail();
            }
        }

        private void OnCandidateListChanged()
        {
            LadderManager.Instance.ReqMyFormatDetail();
        }

        private void Refresh()
        {
            RetLadderFormatDetail msg = LadderManager.Instance.MyFormatDetail;
            if (msg != null)
            {
                TTS.SetData(msg.heroes);
                GJS.SetData(msg.heroes_c, msg.champion_bt_rets);
                SwitchView();
            }
        }

        /// <summary>
        /// Reset runs before base.Back, so the views show the cached server formation rather than
        /// unsaved changes.
        /// </summary>
        public override void Back()
        {
            Reset();
            base.Back();
        }

        private void OnBtnbtn_fhClicked(GameObject go)
        {
            Back();
        }

        /// <summary>
        /// Same as Refresh but without moving the page.
        /// </summary>
        private void Reset()
        {
            RetLadderFormatDetail msg = LadderManager.Instance.MyFormatDetail;
            if (msg != null)
            {
                TTS.SetData(msg.heroes);
                GJS.SetData(msg.heroes_c, msg.champion_bt_rets);
            }
        }

        private void OnBtnbtn_bcClicked(GameObject go)
        {
            if (!mBtnbtn_bc.enabled)
                return;
            // IDs are sent in TTS order, then GJS order (group slots first, standby last).
            var tsLsit = TTS.GetArrangedHeroIDs();
            var gjsList = GJS.GetArrangedHeroIDs();

            LadderManager.Instance.ReqChangeForamtSort(tsLsit, gjsList, (msg) =>
            {
                // Only a ret_code of 0 leaves the screen, and only if the screen is still in the
                // hierarchy; otherwise it stays open.
                if (msg.ret_code == 0)
                {
                    if (gameObject.activeInHierarchy)
                    {
                        Back();
                    }
                }
            });
        }

        /// <summary>
        /// Both arrows are hidden for the tween's duration and restored on completion, so clicks
        /// cannot start overlapping slides. Only the x of anchoredPosition changes.
        /// </summary>
        private void MoveSlideRoot(float from, float end, float delta)
        {
            mBtnRight.gameObject.SetActive(false);
            mBtnLeft.gameObject.SetActive(false);

            RectTransform trans = SlideRoot.GetComponent<RectTransform>();
            SuperTween.Instance.To(from, end, delta, posx =>
            {
                var pos = trans.anchoredPosition;
                pos.x = posx;
                trans.anchoredPosition = pos;
            }, () =>
            {
                mBtnRight.gameObject.SetActive(true);
                mBtnLeft.gameObject.SetActive(true);
            });
        }

        private void SwitchView()
        {
            var msg = LadderManager.Instance.MyFormatDetail;
            if (msg != null)
            {
                var rect = SlideRoot.GetComponent<RectTransform>();
                // A show_mode of 0 shows the first page; any other value shows the second page at
                // minus one page width.
                if (msg.show_mode == 0)
                    rect.anchoredPosition = new Vector2(0, rect.anchoredPosition.y);
                else
                {
                    float width = GetScrollWidth() * -1;
                    rect.anchoredPosition = new Vector2(width, rect.anchoredPosition.y);
                }
            }
        }
    }
}
