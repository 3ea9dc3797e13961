/*
 * Draws one slot of the top-eight bracket: the player's head, name and power figure, the win, lose
 * and gj markers, and the normal or highlighted group line. Awake looks up five child objects by
 * name. SetData stores a LadderTopEight and Refresh redraws the slot from it. A click on the head
 * requests that player's line-up and opens the lineup panel when the reply succeeds. Refresh does
 * nothing until Start has run, because OnEnable fires before Start on the first enable.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using AssemblyCSharp;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine.Analytics;
using utils;

namespace game.modules.ladder.ui
{
    public class UIDWAZSC3HeroInfo : MonoBehaviour
    {
        [UIChildAttribute("Text_hero_z_num")]
        public Text mTxtText_hero_z_num;
        [UIChildAttribute("Text_hero_name")]
        public Text mTxtText_hero_name;
        [UIChildAttribute("Image_hero_head")]
        public Image mImgImage_hero_head;
        [UIChildAttribute("Image_hero_zdl")]
        public GameObject mImgImage_hero_zdl;
        /// <summary>
        /// These five are not bound by attribute; Awake finds them by child name. Any that are
        /// missing stay null, so Refresh only touches them through SafeSetActive and SafeGray.
        /// </summary>
        public GameObject mImgImage_group_line_normal;
        public GameObject mImgImage_group_line_touch;
        public GameObject mImgImage_hero_win;
        public GameObject mImgImage_hero_lose;
        public GameObject mImgImage_hero_gj;

        private LadderTopEight Data;
        /// <summary>
        /// Set during Start before the first Refresh. Until then Refresh returns early, so SetData
        /// only stores the data and OnEnable does nothing.
        /// </summary>
        private bool Started;
        #region unity interface
        
        void Awake()
        {
            this.InitAllChildren();
            mImgImage_group_line_normal = PublicTools.GetFirstChildByName(this.gameObject, "Image_group_line_normal");
            mImgImage_group_line_touch = PublicTools.GetFirstChildByName(this.gameObject, "Image_group_line_touch");
            mImgImage_hero_win = PublicTools.GetFirstChildByName(this.gameObject, "Image_hero_win");
            mImgImage_hero_lose = PublicTools.GetFirstChildByName(this.gameObject, "Image_hero_lose");
            mImgImage_hero_gj = PublicTools.GetFirstChildByName(this.gameObject, "Image_hero_gj");
        }

        void OnEnable()
        {
            Refresh();
        }

        void Start()
        {
            if (mImgImage_group_line_touch != null)
            {
                // The Image is enabled; Refresh switches the GameObject on for a winner, so the
                // highlight shows.
                mImgImage_group_line_touch.GetComponent<Image>().enabled = true;
            }
            Started = true;
            // Plain assignment, so this replaces any earlier click handler on the head.
            UIEventListener.Get(mImgImage_hero_head.gameObject).onClick = OnHeadIconClicked;
            // Switching the head off and on runs its disable and enable callbacks once more, after
            // the click handler is attached.
            mImgImage_hero_head.gameObject.SetActive(false);
            mImgImage_hero_head.gameObject.SetActive(true);
            Refresh();
        }
        #endregion
        
        #region public methods
        public void Refresh()
        {
            if (!Started)
            {
                return;
            }
            var data = Data;
            SetHeadIcon();
            // A null entry or user_id 0 is an empty slot. Only the normal line shows, and the name
            // and power object are hidden.
            if (data == null || data.user_id == 0)
            {
                SafeSetActive(mImgImage_hero_gj, false);
                SafeSetActive(mImgImage_hero_win, false);
                SafeSetActive(mImgImage_group_line_touch, false);
                SafeSetActive(mImgImage_hero_lose, false);
                SafeSetActive(mImgImage_group_line_normal, true);
                SafeSetActive(mImgImage_hero_zdl, false);
                mTxtText_hero_name.gameObject.SetActive(false);
            }
            else
            {
                mTxtText_hero_name.gameObject.SetActive(true);
                mTxtText_hero_name.text = data.user_name;
                // Power text is set for every filled slot. Markers, lines and gray change only for
                // battle_state 0, 1 and 2; any other state keeps what the previous draw set.
                mTxtText_hero_z_num.text = data.user_power.ToString();
                // State 1 shows the winner look: gj, win and the highlighted line, with no gray.
                // State 2 shows lose with the normal line and grays head and power. State 0 is
                // neutral, with the normal line and no gray.
                if (data.battle_state == 1)
                {
                    SafeSetActive(mImgImage_hero_gj, true);
                    SafeSetActive(mImgImage_hero_win, true);
                    SafeSetActive(mImgImage_group_line_touch, true);
                    SafeSetActive(mImgImage_hero_lose, false);
                    SafeSetActive(mImgImage_group_line_normal, false);
                    SafeSetActive(mImgImage_hero_zdl, true);
                    SafeGray(mImgImage_hero_head.gameObject, false);
                    SafeGray(mImgImage_hero_zdl.gameObject, false);
                }
                else if (data.battle_state == 2)
                {
                    SafeSetActive(mImgImage_hero_gj, false);
                    SafeSetActive(mImgImage_hero_win, false);
                    SafeSetActive(mImgImage_group_line_touch, false);
                    SafeSetActive(mImgImage_hero_lose, true);
                    SafeSetActive(mImgImage_group_line_normal, true);
                    SafeSetActive(mImgImage_hero_zdl, true);
                    SafeGray(mImgImage_hero_head.gameObject, true);
                    SafeGray(mImgImage_hero_zdl.gameObject, true);
                }
                else if (data.battle_state == 0)
                {
                    SafeSetActive(mImgImage_hero_gj, false);
                    SafeSetActive(mImgImage_hero_win, false);
                    SafeSetActive(mImgImage_group_line_touch, false);
                    SafeSetActive(mImgImage_hero_lose, false);
                    SafeSetActive(mImgImage_group_line_normal, true);
                    SafeSetActive(mImgImage_hero_zdl, true);
                    SafeGray(mImgImage_hero_head.gameObject, false);
                    SafeGray(mImgImage_hero_zdl.gameObject, false);
                }
            }
        }

        /// <summary>
        /// An empty slot loads a default picture and returns without hiding the head. For a filled
        /// slot the head is hidden first and shown again only by the load callback, so if user_icon
        /// has no UserHeadObj entry the head stays hidden.
        /// </summary>
        private void SetHeadIcon()
        {
            var data = Data;
            if (data == null || data.user_id == 0 )
            {
                TextureUtil.SetImageWithPng(mImgImage_hero_head.gameObject, "icon_renwu1", GameUIPath.Common,
                    delegate()
                    {
                        this.mImgImage_hero_head.SetNativeSize();
                    });
                return;
            }
            var icon = StaticData.GetData<UserHeadObj>(data.user_icon);
            mImgImage_hero_head.gameObject.SetActive(false);
            if (icon!=null)
            {
                TextureUtil.SetImageWithPng(mImgImage_hero_head.gameObject, icon.user_head_icon, GameUIPath.GoodsIcon,
                    delegate()
                    {
                        this.mImgImage_hero_head.gameObject.SetActive(true);
                        this.mImgImage_hero_head.SetNativeSize();
                    });
            }
        }

        public void SetData(LadderTopEight info)
        {
            Data = info;
            Refresh();
        }
        #endregion
        #region private methods
        
        void SafeSetActive(GameObject go, bool act)
        {
            if (go != null)
            {
                go.SetActive(act);
            }
        }

        void SafeGray(GameObject go, bool g)
        {
            if (go!=null)
            {
                // Maps false to 0 and true to 1 for SetGaryMask.
                UiUtils.SetGaryMask(go, g == false ? 0 : 1);
            }
        }

        private void OnHeadIconClicked(GameObject go)
        {
            // Clicks on an empty slot, with no data or user_id 0, are ignored.
            if (Data != null && Data.user_id != 0)
            {
                // next is false only while the main state is Champion, and it is passed as the
                // last argument of ReqFormatDetail.
                bool next = !(LadderManager.Instance.MainState == LadderState.LadderState_Champion);
                // Asks for this user's line-up with 0 and the entry's round. Only ret_code 0 opens
                // the ladderLineUp panel, with the reply wrapped in a new LadderPanelModel; other
                // codes do nothing here.
                LadderManager.Instance.ReqFormatDetail(Data.user_id,0, Data.round,
                    (msg) =>
                    {
                        if (msg.ret_code == 0)
                        {
                            LadderPanelModel model = new LadderPanelModel();
                            model.FormatDetail = msg;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderLineUp,model);
                        }
                    }, next);
            }
        }
        #endregion
    }
}
