/*
 * Fills one row of the tournament settlement list from a SettlementInfo and, when the row is the
 * local player's loss, offers a paid score recovery. SetData writes the fail reason, avatar, name,
 * rank title and its colours, the score line and the kill count. It finds the rank in the
 * RoomSettlementObj table by level and small level. For the local user's defeat with lost points,
 * it builds a UITournamentPopUpModel; RecoverHandler passes that model to the recover panel, and
 * RecoverScoreBack is set as its callback. RecoverScoreBack then rewrites the score line from
 * TournamentManager's current score, so SetData must run before either handler.
 */
using game.common.ui.events;
using DG.Tweening;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules.battle.tournament.view;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.Tournament.element 
{
    public class TournamentResultItemView : MonoBehaviour 
    {
        [UIChildAttribute("Text_zdrs")]
        private Text Text_zdrs = null;
        [UIChildAttribute("Image_hero")]
        private Image Image_hero = null;
        [UIChildAttribute("Text_name")]
        private Text Text_name = null;
        [UIChildAttribute("Text_dw")]
        private Text Text_dw = null;
        /// <summary>
        /// Text_dw, Text_dw_g and Text_dw_o all name the same child, so the rank title's text,
        /// gradient and outline come from one object.
        /// </summary>
        [UIChildAttribute("Text_dw")]
        private Assets.Scripts.lib.effect.Gradient Text_dw_g = null;
        [UIChildAttribute("Text_dw")]
        private Outline Text_dw_o = null;
        [UIChildAttribute("Text_jf_num")]
        private Text Text_jf_num = null;
        [UIChildAttribute("btn_hfjf")]
        private GameObject btn_hfjf = null;
        [UIChildAttribute("Text_cost")]
        private Text Text_cost = null;
        [UIChildAttribute("Text_kill_num")]
        private Text Text_kill_num = null;
        [UIChildAttribute("Panel_hfjf")]
        private GameObject Panel_hfjf = null;

        /// <summary>
        /// Recovery model, assigned in SetData only for the local player's loss with a negative
        /// chgScore; for any other row it is not assigned.
        /// </summary>
        private UITournamentPopUpModel pm;

        /// <summary>
        /// The row data is kept so RecoverScoreBack can rebuild the score from before the loss.
        /// </summary>
        private SettlementInfo _info;

        public TournamentResultItemView() 
        {
        }

        void Awake() {
            this.InitAllChildren();
            // The click binding comes after InitAllChildren, because btn_hfjf holds only its null
            // initializer before that call.
            UIEventListener.Get(this.btn_hfjf).onClick = this.RecoverHandler;
        }
        private void RecoverHandler(GameObject obj) 
        {

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Opens the recover panel with the model from SetData. pm carries the lost points, the
            // recovery percentage, the points recovered, the diamond cost and RecoverScoreBack.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentRecoverScore, pm);

        }

        public void SetData(MsgPb.SettlementInfo si) 
        {
            _info = si;
            // The reason line shows only for a loss (isWin 0) with failReason 1 or 2, the two
            // codes that get text below; any other reason leaves it hidden.
            this.Text_zdrs.gameObject.SetActive(_info.isWin == 0 && (_info.failReason == 1 || _info.failReason == 2));
            if (_info.failReason == 1)
            {
                this.Text_zdrs.text = TextCsv.Load("UI_room_44");
            }
            else if (_info.failReason == 2)
            {
                this.Text_zdrs.text = TextCsv.Load("UI_room_45");
            }
            UserHeadObj s = StaticData.GetData<UserHeadObj>((int)_info.icon);
            TextureUtil.SetImageWithPng(Image_hero.gameObject, s.user_head_icon, GameUIPath.GoodsIcon);
            this.Text_name.text = _info.name;
            RoomSettlementObj roomData = null;
            var list = StaticData.GetList<RoomSettlementObj>();
            // Linear search for the first table row that matches both level and smallLevel;
            // roomData stays null when no row matches.
            foreach (var obj in list)
            {
                if (obj.level == this._info.level && obj.small_level == this._info.smallLevel)
                {
                    roomData = obj;
                    break;
                }
            }
            this.Text_dw.text = TextCsv.Load(roomData.name);
            this.Text_dw_g.bottomColor = StringUtil.HexToColor(roomData.bottom_color);
            this.Text_dw_o.effectColor = StringUtil.HexToColor(roomData.outline_color);
            // Denominator of the score line. A row with level_max 1 uses its own base_score; any
            // other row uses the base_score of the row whose ID is one higher.
            int base_score = 0;
            if (roomData.level_max == 1)
            {
                base_score = roomData.base_score;
            }
            else
            {
                RoomSettlementObj next = StaticData.GetData<RoomSettlementObj>(roomData.ID + 1);
                base_score = next.base_score;
            }
            // A change of zero falls to the red branch. For example, score 470, denominator 600
            // and chgScore -30 give "470/600 (-30)" in red.
            if (_info.chgScore > 0) // 积分增加
            {
                Text_jf_num.text = _info.score + "/" + base_score + "<color=#00ff00>(+" + _info.chgScore + ")</color>";
            }
            else
            {
                Text_jf_num.text = _info.score + "/" + base_score + " <color=#ff4646>(" + _info.chgScore + ")</color>";
            }
            // 如果是本人且本人失败
            if (_info.userId == UserManager.Instance.UserInfo.charid && _info.isWin == 0)
            {
                // Panel_hfjf is only touched for the local user's defeat; every other row leaves
                // it in its current state.
                if (_info.chgScore < 0)
                {
                    pm = new UITournamentPopUpModel();
                    long v = _info.score - _info.chgScore; // score 是减分后的值，要加上该值才是减分之前的值

                    // Walks the table in order and keeps the last row whose base_score is at or
                    // below the pre-loss score v, so the table must be sorted by base_score in
                    // ascending order. For example, score 470 with chgScore -30 gives v 500, and
                    // thresholds 0, 300 and 600 then pick the 300 row.
                    RoomSettlementObj temp = null;
                    for (int a = 0; a < list.Count; a++)
                    {
                        if (v >= list[a].base_score)
                        {
                            temp = list[a];
                        }
                        else
                        {
                            break;
                        }
                    }
                    // A v below the first threshold leaves temp null; the case is logged and the
                    // first row is used instead.
                    if (temp == null)
                    {
                        SuperDebug.LogError("失败之后结算的算之前的段位没有");
                        temp = list[0];
                    }
                    if (temp.fail_recover_rate > 0)
                    {
                        
                        Panel_hfjf.SetActive(true);
                        pm.ChgScore = _info.chgScore;
                        pm.Percentage = temp.fail_recover_rate;
                        // Points recovered are the lost points times fail_recover_rate percent;
                        // for example, chgScore -30 at rate 50 gives 15. The diamond cost is that
                        // number times recover_need_diamond from RoomCommonObj 1.
                        pm.recover = (int)Math.Ceiling(Math.Abs(_info.chgScore) * temp.fail_recover_rate / 100);
                        pm.Cost = pm.recover * StaticData.GetData<RoomCommonObj>(1).recover_need_diamond;
                        pm.CallBack = RecoverScoreBack;

                        Text_cost.text = pm.Cost.ToString();
                    }
                    else
                    {
                        Panel_hfjf.SetActive(false);
                    }
                }
                else
                {
                    Panel_hfjf.SetActive(false);
                }
            }
            // The kill count is written for every row, won or lost.
            Text_kill_num.text = _info.killNum + "";
        }

        /// <summary>
        /// Stored in pm.CallBack. It hides the recovery offer and redraws the score line from
        /// TournamentManager's current rank and score instead of the settlement data.
        /// </summary>
        private void RecoverScoreBack()
        {
            Panel_hfjf.SetActive(false);

            int base_score = 0;
            if (TournamentManager.Instance.GetRoomSettlement().level_max == 1)
            {
                base_score = TournamentManager.Instance.GetRoomSettlement().base_score;
            }
            else
            {
                RoomSettlementObj next = StaticData.GetData<RoomSettlementObj>(TournamentManager.Instance.GetRoomSettlement().ID + 1);
                base_score = next.base_score;
            }
            // The net change is the current score minus the pre-loss score. For example, pre-loss
            // 500 and current 485 give -15 in red, and a full recovery to 500 gives 0, also shown
            // in red.
            long score = TournamentManager.Instance.TournamentInfo.score - (_info.score - _info.chgScore);
            if (score > 0) // 积分增加
            {
                Text_jf_num.text = TournamentManager.Instance.TournamentInfo.score + "/" + base_score + "<color=#00ff00>(+" + score + ")</color>";
            }
            else
            {
                Text_jf_num.text = TournamentManager.Instance.TournamentInfo.score + "/" + base_score + " <color=#ff4646>(" + score + ")</color>";
            }
        }
    }
}
