/*
 * A Unity component that shows one ladder round (a LadderRound) between the player's side and an
 * opponent: backgrounds and titles, names and levels, hero head icons, state markers, a reward
 * chest, and play and share buttons. Awake binds the child references and wires the button and
 * chest clicks. Start builds one LadderHeadIcon per hero slot from a prefab, attaches effect
 * prefabs, sets Started and calls Refresh. SetData and OnEnable refresh only once Started is true,
 * so Refresh never runs before the icon lists are filled. Refresh calls UpdateLeftSide and
 * UpdateRightSide, and both pass their slots to SetIcons. Clicks on the chest, a hero head or the
 * play button send LadderManager requests, and their callbacks refresh the view, open a panel or
 * start a replay.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using game.modules.share;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    /// <summary>
    /// Shows the state of a single LadderRound. All visible state comes from Data on each Refresh,
    /// so calling Refresh again with the same Data gives the same result.
    /// </summary>
    public class UIDWAWDSCDuel : MonoBehaviour
    {
        /// <summary>
        /// Awake calls InitAllChildren before it touches any of these fields, so the click wiring
        /// there depends on them being set by that point.
        /// </summary>
        [UIChildAttribute("Text_title_win_num")]
        public Text mTxtText_title_win_num;
        [UIChildAttribute("Text_title_lose_num")]
        public Text mTxtText_title_lose_num;
        [UIChildAttribute("Text_time_num")]
        public Text mTxtText_time_num;
        [UIChildAttribute("Text_user1_name")]
        public Text mTxtText_user1_name;
        [UIChildAttribute("Text_user1_lv")]
        public Text mTxtText_user1_lv;
        [UIChildAttribute("Text_user2_name")]
        public Text mTxtText_user2_name;
        [UIChildAttribute("Text_user2_lv")]
        public Text mTxtText_user2_lv;
        [UIChildAttribute("Text_box_name")]
        public Text mTxtText_box_name;
        [UIChildAttribute("Image_duel_bg_win")]
        public Image mImgImage_duel_bg_win;
        [UIChildAttribute("Image_duel_bg_lose")]
        public Image mImgImage_duel_bg_lose;
        [UIChildAttribute("Image_title_win_light1")]
        public Image mImgImage_title_win_light1;
        [UIChildAttribute("Image_title_lose_light1")]
        public Image mImgImage_title_lose_light1;
        [UIChildAttribute("Image_vs")]
        public Image mImgImage_vs;
        [UIChildAttribute("Image_time_light1")]
        public Image mImgImage_time_light1;
        [UIChildAttribute("Image_user1_icon_win")]
        public Image mImgImage_user1_icon_win;
        [UIChildAttribute("Image_user1_icon_lose")]
        public Image mImgImage_user1_icon_lose;
        [UIChildAttribute("Image_user2_icon_win")]
        public Image mImgImage_user2_icon_win;
        [UIChildAttribute("Image_user2_icon_lose")]
        public Image mImgImage_user2_icon_lose;
        [UIChildAttribute("Image_bzz")]
        public Image mImgImage_bzz;
        [UIChildAttribute("Image_box")]
        public Image mImgImage_box;
        [UIChildAttribute("Image_underway")]
        public Image mImgImage_underway;
        [UIChildAttribute("btn_play")]
        public Button mBtnbtn_play;
        [UIChildAttribute("btn_share")]
        public Button mBtnbtn_share;
        /// <summary>
        /// The hero image lists are indexed 0, 1 and 2 directly in UpdateRightSide and SetIcons, so
        /// each must hold at least three entries.
        /// </summary>
        [UIListAttribute("Image_user1_hero", 1, 3, false)]
        public List<Image> mImgImage_user1_heros;
        [UIListAttribute("Image_user2_hero", 1, 3, false)]
        public List<Image> mImgImage_user2_heros;
 
        /// <summary>
        /// These private panels are toggled only by Refresh, together with the matching images.
        /// </summary>
        [UIChildAttribute("Panel_title_win")]
        private GameObject PanelTitleWin;
        [UIChildAttribute("Panel_title_lose")]
        private GameObject PanelTitleLose;
        [UIChildAttribute("Panel_box")]
        private GameObject PanelBox;
         [UIChildAttribute("Panel_time")]
        private GameObject PanelTime;

        /// <summary>
        /// Start fills these lists in the same order as the hero image lists, so icon j sits under
        /// image j. SetIcons depends on that pairing.
        /// </summary>
        public List<LadderHeadIcon> mUser1Icons = new List<LadderHeadIcon>();
        public List<LadderHeadIcon> mUser2Icons = new List<LadderHeadIcon>();
        /// <summary>
        /// Set at the end of Start. Until then the icon lists are empty, and SetIcons would index
        /// into them, so SetData and OnEnable skip Refresh while this is false.
        /// </summary>
        private bool Started;

        /// <summary>
        /// The round on display. When it is null, Refresh changes nothing.
        /// </summary>
        public LadderRound Data;

        [UIChildAttribute("VSEffRoot")]
        public GameObject EffVersusRoot;
        [UIChildAttribute("ChestEff")]
        public GameObject EffChestRoot;
        [UIChildAttribute("ChestEffSilver")]
        public GameObject EffChestRootSilver;

        System.TimeSpan CD;

        private void Awake()
        {
            this.InitAllChildren();
            // Each clickable object gets its own PointerClickComponent. The handler receives the
            // clicked object but ignores it.
            mBtnbtn_play.gameObject.AddComponent<PointerClickComponent>().OnClick = OnBtnbtn_playClicked;//播放战报
            mBtnbtn_share.gameObject.AddComponent<PointerClickComponent>().OnClick = OnBtnbtn_shareClicked;//分享

            mImgImage_box.gameObject.AddComponent<PointerClickComponent>().OnClick = OnBoxClicked;
        }
        private void Start()
        {
            // For each hero slot, this creates an icon with the synchronous GetGameObject
            // overload. It parents the icon under the slot, resets its local transform, hides its
            // add marker and makes the slot clickable.
            for (int i = 0; i < mImgImage_user1_heros.Count; i++)
            {
                Image p = mImgImage_user1_heros[i];
                GameObject hero = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab");
                LadderHeadIcon icon = hero.AddComponent<LadderHeadIcon>();
                mUser1Icons.Add(icon);
                hero.transform.SetParent(p.transform, false);
                hero.transform.localScale = Vector3.one;
                hero.transform.localPosition = Vector3.zero;
                hero.transform.rotation = Quaternion.identity;
                icon.ShowAddIcon(false);
                // Clicking any of the three slots on a side opens the same lineup request for that
                // side.
                p.gameObject.AddComponent<PointerClickComponent>().OnClick = (go) => { OnHeadClicked(true); };
            }
            for (int i = 0; i < mImgImage_user2_heros.Count; i++)
            {
                Image p = mImgImage_user2_heros[i];
                GameObject hero = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab");
                LadderHeadIcon icon = hero.AddComponent<LadderHeadIcon>();
                mUser2Icons.Add(icon);
                hero.transform.SetParent(p.transform, false);
                hero.transform.localScale = Vector3.one;
                hero.transform.localPosition = Vector3.zero;
                hero.transform.rotation = Quaternion.identity;
                icon.ShowAddIcon(false);
                p.gameObject.AddComponent<PointerClickComponent>().OnClick = (go) => { OnHeadClicked(false); };
            }

            // These use the callback overload, so each effect attaches whenever its prefab is
            // delivered. The code after this call does not wait for them.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_competition_vs2.prefab", (go) =>
            {
                go.transform.SetParent(EffVersusRoot.transform, false);
                go.transform.localPosition = Vector3.zero;
            });
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_dwa_UIDWAPrefab_quan.prefab", (go) =>
            {
                go.transform.SetParent(mImgImage_underway.transform, false);
                go.transform.localPosition = Vector3.zero;
            });
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIDWAWDSCPrefab_box.prefab", (go) =>
            {
                go.transform.SetParent(EffChestRoot.transform, false);
                go.transform.localPosition = Vector3.zero;
            });
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIDWAWDSCPrefab_box2.prefab", (go) =>
            {
                go.transform.SetParent(EffChestRootSilver.transform, false);
                go.transform.localPosition = Vector3.zero;
            });
            // Started is set before the first Refresh, so any SetData call made after this point
            // redraws at once.
            Started = true;
            Refresh();
        }
        /// <summary>
        /// Unity calls OnEnable before Start on first activation, when Started is still false, so
        /// the first draw is left to Start. On later re-enables the view redraws from the current
        /// Data.
        /// </summary>
        private void OnEnable()
        {
            if (Started)
            {
                Refresh();
            }
        }
        /// <summary>
        /// Storing Data before Start is allowed. Start then draws it.
        /// </summary>
        public void SetData(LadderRound data)
        {
            Data = data;
            if (Started)
            {
                Refresh();
            }
        }
        /// <summary>
        /// Sets up the title and background first, then both sides, then the markers, buttons and
        /// chest. A Ready round uses the win-style background and title, the same as a Win.
        /// </summary>
        public void Refresh()
        {
            if (Data != null)
            {
                mImgImage_duel_bg_lose.gameObject.SetActive(Data.Lose);
                mImgImage_duel_bg_win.gameObject.SetActive(Data.Win || Data.Ready);
                PanelTitleLose.SetActive(Data.Lose);
                PanelTitleWin.SetActive(Data.Win || Data.Ready);

                // When HideWinLose is true, this forces the win-style background and title and
                // overrides the Win, Lose and Ready flags set just above.
                if (Data.HideWinLose())
                {
                    mImgImage_duel_bg_lose.gameObject.SetActive(false);
                    mImgImage_duel_bg_win.gameObject.SetActive(true);
                    PanelTitleLose.SetActive(false);
                    PanelTitleWin.SetActive(true);
                }

                // The same round text goes to both titles, because only one of the two panels is
                // visible.
                mTxtText_title_lose_num.text = Data.GetRoundText();
                mTxtText_title_win_num.text = Data.GetRoundText();

                UpdateLeftSide();

                UpdateRightSide();

                mImgImage_underway.gameObject.SetActive(Data.ShowFight());
                mImgImage_vs.gameObject.SetActive(Data.ShowVS());
                mImgImage_bzz.gameObject.SetActive(Data.ShowBZZ());

                mBtnbtn_play.gameObject.SetActive(Data.ShowPlayAndShare());
                mBtnbtn_share.gameObject.SetActive(Data.ShowPlayAndShare());

                PanelBox.gameObject.SetActive(Data.ShowBox());
                // The chest sprite depends on Rewarded and Win. Once the reward is claimed, both
                // chest effects are off and the "_touch" variant is used. Before that, a Win gets
                // the gold effect and sprite, and any other state, Lose or Ready alike, gets the
                // silver ones.
                if (Data.Rewarded)
                {
                    EffChestRoot.gameObject.SetActive(false);
                    EffChestRootSilver.gameObject.SetActive(false);
                    if (Data.Win)
                    {
                        TextureUtil.SetImageWithPng(mImgImage_box.gameObject, "gold_chest_touch", GameUIPath.GoodsIcon);
                    }
                    else
                    {
                        TextureUtil.SetImageWithPng(mImgImage_box.gameObject, "silver_chest_touch", GameUIPath.GoodsIcon);
                    }
                }
                else
                {
                    if (Data.Win)
                    {
                        EffChestRoot.gameObject.SetActive(true);
                        EffChestRootSilver.gameObject.SetActive(false);
                        TextureUtil.SetImageWithPng(mImgImage_box.gameObject, "gold_chest", GameUIPath.GoodsIcon);
                    }
                    else
                    {
                        EffChestRoot.gameObject.SetActive(false);
                        EffChestRootSilver.gameObject.SetActive(true);
                        TextureUtil.SetImageWithPng(mImgImage_box.gameObject, "silver_chest", GameUIPath.GoodsIcon);
                    } 
                }
                // The box label follows the same rule as the chest: one text key for a Win and the
                // other for every other state.
                mTxtText_box_name.gameObject.SetActive(Data.ShowBox());
                if (Data.Win)
                {
                    mTxtText_box_name.text = LadderManager.GetText("name_tool_4030301");
                }
                else
                {
                    mTxtText_box_name.text = LadderManager.GetText("name_tool_4030302");
                }
                PanelTime.gameObject.SetActive(Data.ShowTime());
            }
        }
        /// <summary>
        /// Does nothing when MySide is null, so the left side keeps whatever it showed before. The
        /// win and lose icons follow Win and Lose, and HideWinLose hides both.
        /// </summary>
        private void UpdateLeftSide()
        {
            if (Data.MySide != null)
            {
                mImgImage_user1_icon_win.gameObject.SetActive(Data.Win);
                mImgImage_user1_icon_lose.gameObject.SetActive(Data.Lose);
                if (Data.HideWinLose())
                {
                    mImgImage_user1_icon_win.gameObject.SetActive(false);
                    mImgImage_user1_icon_lose.gameObject.SetActive(false);
                }
                mTxtText_user1_name.text = Data.MySide.name;
                mTxtText_user1_lv.text = string.Format("Lv:{0}", Data.MySide.user_lv.ToString());

                // The heroes are grayed when this side lost. For example, Lose=true and
                // HideWinLose false give gray 1, while HideWinLose true always gives 0.
                int gray = Data.Lose ? 1 : 0;
                if (Data.HideWinLose())
                {
                    gray = 0;
                }
                SetIcons(mImgImage_user1_heros, mUser1Icons, Data.MySide.heroes, gray);    
            }
        }
        /// <summary>
        /// Mirrors UpdateLeftSide from the opponent's view. The right side shows its win icon when
        /// the player lost and is grayed when the player won.
        /// </summary>
        private void UpdateRightSide()
        {
            if (Data.OtherSide != null)
            {
                mImgImage_user2_icon_win.gameObject.SetActive(Data.Lose);
                mImgImage_user2_icon_lose.gameObject.SetActive(Data.Win);
                if (Data.HideWinLose())
                {
                    mImgImage_user2_icon_win.gameObject.SetActive(false);
                    mImgImage_user2_icon_lose.gameObject.SetActive(false);
                }

                mTxtText_user2_name.text = Data.OtherSide.name;
                mTxtText_user2_lv.text = string.Format("Lv:{0}", Data.OtherSide.user_lv.ToString());

                int gray = Data.Win ? 1 : 0;
                if (Data.HideWinLose())
                {
                    gray = 0;
                }

                SetIcons(mImgImage_user2_heros, mUser2Icons, Data.OtherSide.heroes, gray);

                
            }
            else
            {
                // With no opponent, the names are cleared and only the middle hero slot is shown,
                // as an empty icon. This matches the layout that SetIcons uses for rounds of 9 or
                // lower.
                mTxtText_user2_name.text = string.Empty;
                mTxtText_user2_lv.text = string.Empty;

                mImgImage_user2_heros[0].gameObject.SetActive(false);
                mImgImage_user2_heros[1].gameObject.SetActive(true);
                mImgImage_user2_heros[2].gameObject.SetActive(false);

                mImgImage_user2_icon_win.gameObject.SetActive(false);
                mImgImage_user2_icon_lose.gameObject.SetActive(false);

                mUser2Icons[1].Empty(false);
            }
        }

         /// <summary>
         /// Fills one side's hero slots from briefs. It indexes Icons by the position in
         /// HeadIconPrents, so both lists must be the same length.
         /// </summary>
         void SetIcons(List<Image> HeadIconPrents, List<LadderHeadIcon> Icons,List<MsgPb.LadderHeroBrief> briefs, int gray)
        {
            // Rounds above 9 show all three slots. For example, Round 10 with two briefs fills
            // slots 0 and 1 and leaves slot 2 empty.
            if (Data.Round > 9)
            {
                for (int j = 0; j < HeadIconPrents.Count; j++)
                {
                    HeadIconPrents[j].gameObject.SetActive(true);
                    if (j < briefs.Count)
                    {
                        Icons[j].SetData(briefs[j]);
                        Icons[j].Gray(gray);
                    }
                    else
                    {
                        Icons[j].Empty(false);
                    }
                }
            }
            else
            {

                // Round 9 or lower shows only the middle slot, filled from the first brief. A
                // missing brief or an id of 0 shows that slot as empty.
                HeadIconPrents[0].gameObject.SetActive(false);
                HeadIconPrents[1].gameObject.SetActive(true);
                HeadIconPrents[2].gameObject.SetActive(false);

                if (briefs.Count > 0 && briefs[0].id != 0)
                {
                    Icons[1].SetData(briefs[0]);
                    Icons[1].Gray(gray);
                }
                else
                {
                    Icons[1].Empty(false);
                }
            }
        }

        void OnDestroy()
        {
            // Clearing Data stops the Data-guarded paths (Refresh and the chest handler) from
            // using the old round if a request callback arrives after destruction.
            Data = null;
        }
        private void OnBtnbtn_playClicked(GameObject go)
        {
            // A replay is requested only for a finished round with a nonzero BattleID. The replay
            // plays only when ret_code is 0.
            if ((Data.Win || Data.Lose) )
            {
                if(Data.BattleID != 0)
                LadderManager.Instance.ReqBattleReplay(Data.BattleID, (MsgPb.RetLadderBattleReplay msg) =>
                {
                    if (msg.ret_code == 0)
                    {
                        LadderManager.Instance.Replay(msg.replay);
                    }
                });
            }
        }
        private void OnBtnbtn_shareClicked(GameObject go)
        {
        }
  
        /// <summary>
        /// A claim is sent only when Data exists and Rewarded is false, so clicking an already
        /// claimed chest does nothing.
        /// </summary>
        private void OnBoxClicked(GameObject go)
        {
            if (Data != null)
            {
                if (!Data.Rewarded)
                {
                    LadderManager.Instance.ReqAward(Data, (MsgPb.RetLadderGetAward msg) =>
                        {
                            if (msg.ret_code == 0)
                            {
                                // Refresh redraws from Data as it stands when the response
                                // arrives, before the goods panel opens.
                                Refresh();

                                //获取道具
                                List<ItemData> list = new List<ItemData>();

                                // Merges award entries that share an item id while keeping their
                                // order of first appearance. For example, (5,2), (7,1), (5,3)
                                // becomes (5,5), (7,1). This works because the dictionary and the
                                // list hold the same ItemData objects.
                                if ( msg.award != null && msg.award.item_awards!=null)
                                {
                                    Dictionary<int, ItemData> dic = new Dictionary<int, ItemData>();

                                    Award award = msg.award;
                                    for (int j = 0; j < award.item_awards.Count; j++)
                                    {
                                        int id = award.item_awards[j].item_id;
                                        int num = award.item_awards[j].num;
                                        if (dic.ContainsKey(id))
                                        {
                                            dic[id].num += num;
                                        }
                                        else
                                        {
                                            ItemData tmpItemData = new ItemData(id, num);
                                            dic.Add(id, tmpItemData);
                                            list.Add(tmpItemData);
                                        }

                                    }
                                }

                                // The goods panel opens whenever ret_code is 0, with an empty list
                                // if the award has no item entries.
                                UIAcquireGoodsModel uimodel = new UIAcquireGoodsModel();
                                uimodel.itemList = list;
                                uimodel.dataType = DataType.ITEM;
                                jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, uimodel);
                            }
                        });
                }
            }

        }

        /// <summary>
        /// The sound plays on every head click, before any checks.
        /// </summary>
        private void OnHeadClicked(bool mySide)
        {
            SoundPlay.Instance.PlayEffectByID(35);
            if (mySide)
            {
                // The player's own lineup needs both Data and MySide. On ret_code 0, the response
                // is wrapped in a LadderPanelModel and the lineup panel opens.
                if (Data != null && Data.MySide != null)
                LadderManager.Instance.ReqFormatDetail(Data.MySide.user_id, Data.MySide.is_robot, Data.Round, (MsgPb.RetLadderFormatDetail msg) =>
                {
                    if (msg.ret_code == 0)
                    {
                        LadderPanelModel data = new LadderPanelModel();
                        data.FormatDetail = msg;
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.ladderLineUp, data);
                    }
                },false);
            }
            else if (Data.OtherSide != null && Data.OtherSide.user_id!=0)
            {
                // The opponent's lineup is requested only when that side exists and has a nonzero
                // user_id. It uses the same round and the same panel as the player's side.
                LadderManager.Instance.ReqFormatDetail(Data.OtherSide.user_id, Data.OtherSide.is_robot, Data.Round, (MsgPb.RetLadderFormatDetail msg) =>
                {
                    if (msg.ret_code == 0)
                    {
                        LadderPanelModel data = new LadderPanelModel();
                        data.FormatDetail = msg;
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.ladderLineUp, data);
                    }
                }, false);
            }			
        }   
    }
}
