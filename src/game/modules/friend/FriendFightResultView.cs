/*
 * Shows the outcome of a friend sparring match, with the winner on one side and the loser on the
 * other, each with name, level, power and up to six hero heads. All match data comes from
 * PvpManager, which FriendFightView fills before the battle starts. Open splits attackerDetail and
 * defencerDetail into winner and loser by IsWin. On a first viewing after a win, it sends a
 * private notice to the defender. The share button appears only on that first viewing, when world
 * chat allows sending; it asks the server for a report id and then posts a world message naming
 * both fighters.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.battle.pvp;
using MsgPb;
using game.common;
using game.common.manager;
using game.modules.chat;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;

namespace game.modules.friend
{
    public class FriendFightResultView : ViewBase
    {
        [UIChild("Text_winner_name")] private Text Text_winner_name;
        [UIChild("Text_winner_lv_num")] private Text Text_winner_lv_num;
        [UIChild("Text_winner_zl_num")] private Text Text_winner_zl_num;
        [UIChild("Text_lose_name")] private Text Text_lose_name;
        [UIChild("Text_lose_lv_num")] private Text Text_lose_lv_num;
        [UIChild("Text_lose_zl_num")] private Text Text_lose_zl_num;
        [UIChild("Btn_fx")] private GameObject Btn_fx;
        [UIChild("Btn_zkyb")] private GameObject Btn_zkyb;
        [UIChild("Btn_tc")] private GameObject Btn_tcbz;
        
        private heromation _attackerDetail;
        private heromation _defencerDetail;          
        private heromation _winnerDetail;
        private heromation _loserDetail;
        
        /// <summary>
        /// The factory callbacks in Awake fill both lists, and Open indexes each of them from 0 to
        /// 5.
        /// </summary>
        private List<UIArenaHeroHead> _winnerHeroHeadList = new List<UIArenaHeroHead>();
        private List<UIArenaHeroHead> _loseHeroHeadList = new List<UIArenaHeroHead>();

        void Awake()
        {
            this.InitAllChildren();
            for (int i = 1; i < 7; i++)
            {
                // idx is a copy made for each pass of the loop, so each callback sees its own slot
                // number instead of the loop's final value.
                int idx = i;
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", (go) =>
                {
                    UIArenaHeroHead arenaHeroHead = go.AddComponent<UIArenaHeroHead>();
                    go.transform.SetParent(PublicTools.FindChild(gameObject, "Image_winner_hero" + idx).transform, false);
                    go.transform.localScale = Vector3.one;
                    // Heads start hidden; Open shows only those that have hero data.
                    go.SetActive(false);
                    _winnerHeroHeadList.Add(arenaHeroHead);
                }, true);
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", (go) =>
                {
                    UIArenaHeroHead arenaHeroHead = go.AddComponent<UIArenaHeroHead>();
                    // Loser slots run in reverse: idx 1 goes under Image_lose_hero6 and idx 6
                    // under Image_lose_hero1.
                    go.transform.SetParent(PublicTools.FindChild(gameObject, "Image_lose_hero" + (7 - idx)).transform, false);
                    go.transform.localScale = Vector3.one;
                    go.SetActive(false);
                    _loseHeroHeadList.Add(arenaHeroHead);
                }, true);
            }
            UIEventListener.Get(this.Btn_fx).onClick = onClickShareBtn;
            UIEventListener.Get(this.Btn_zkyb).onClick = onClickSeeAgainBtn;
            UIEventListener.Get(this.Btn_tcbz).onClick = onClickExitBtn;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _attackerDetail = PvpManager.Instance.attackerDetail;
            _defencerDetail = PvpManager.Instance.defencerDetail;

            // When IsWin is true the attacker is the winner; otherwise the defender is.
            if (PvpManager.Instance.IsWin())
            {
                _winnerDetail = _attackerDetail;
                _loserDetail = _defencerDetail;
                // Only a win viewed for the first time sends the defender a private notice; a loss
                // sends nothing.
                if (PvpManager.Instance.isFirstSee == true)
                {
                    ChatIndexMessage chatIndexMessage = new ChatIndexMessage(ChatModelType.FriendFightWinPrivateInform_TextMode, null, null, null);
                    ChatInterface.SendIndexMessage(chatIndexMessage, ChatChannelType.CHAT_CHANNEL_PRIVATE, _defencerDetail.userid, null);
                }
            }
            else
            {
                _winnerDetail = _defencerDetail;
                _loserDetail = _attackerDetail;
            }
            
            Text_winner_name.text = _winnerDetail.name;
            Text_winner_lv_num.text = _winnerDetail.lv.ToString();
            Text_winner_zl_num.text = _winnerDetail.power.ToString();

            Text_lose_name.text = _loserDetail.name;
            Text_lose_lv_num.text = _loserDetail.lv.ToString();
            Text_lose_zl_num.text = _loserDetail.power.ToString();
            // There are six slots per side. For example, a winner with 4 entries in pvp_data shows
            // heads 0 to 3 and hides heads 4 and 5. All six heads must already be in each list
            // when Open runs.
            for (int i = 0; i < 6; i++)
            {
                if (i < _winnerDetail.pvp_data.Count)
                {
                    _winnerHeroHeadList[i].gameObject.SetActive(true);
                    _winnerHeroHeadList[i].SetHeroDetailData(_winnerDetail.pvp_data[i]);
                }
                else
                {
                    _winnerHeroHeadList[i].gameObject.SetActive(false);
                }

                if (i < _loserDetail.pvp_data.Count)
                {
                    _loseHeroHeadList[i].gameObject.SetActive(true);
                    _loseHeroHeadList[i].SetHeroDetailData(_loserDetail.pvp_data[i]);
                }
                else
                {
                    _loseHeroHeadList[i].gameObject.SetActive(false);
                }
            }

            // Sharing is offered only on the first viewing, and only when the world channel
            // currently allows sending.
            if (PvpManager.Instance.isFirstSee == true)
            {
                Btn_fx.SetActive(ChatDataManager.Instance.CheckIsCanSend(ChatChannelType.CHAT_CHANNEL_WORLD, 0) == true);
            }
            else
            {
                Btn_fx.SetActive(false);
            }
        }

        void onClickShareBtn(GameObject go)
        {
            // The button is hidden right away, so the share can't be requested a second time from
            // this view.
            Btn_fx.SetActive(false);
            RequestSocialFightShareReport requestSocialFightShareReport=new RequestSocialFightShareReport();
            DOAService.Instance.CallRemote<RequestSocialFightShareReport>(Command.REQUEST_SOCIAL_FIGHT_SHARE_REPORT, requestSocialFightShareReport, Command.RESPONSE_SOCIAL_FIGHT_SHARE_REPORT, ShareCallBack);
        }

        private void ShareCallBack(byte[] msg)
        {
            ResponseSocialFightShareReport responseSocialFightShareReport =
                ProtobufHelper.DeSerialize<ResponseSocialFightShareReport>(msg);
            uint reportId = responseSocialFightShareReport.id;
            
            // Names go in attacker-then-defender order, and the params hold attackerId, defencerId
            // and the report id in that order, whoever won.
            string[] fightName = new string[] {this._attackerDetail.name, this._defencerDetail.name };
            string[] params1 = new string[] {PvpManager.Instance.attackerId.ToString(),PvpManager.Instance.defencerId.ToString(), reportId.ToString()};
            ChatIndexMessage chatIndexMessage = new ChatIndexMessage(ChatModelType.FriendFightWorldShare_TextMode, fightName, null , params1);
            ChatInterface.SendIndexMessage(chatIndexMessage,ChatChannelType.CHAT_CHANNEL_WORLD, 0, null);
            AlertPup.Instance().AlertOfTextID("Tips_friend_shareSuccess");
        }

        void onClickSeeAgainBtn(GameObject go)
        {

        }

        void onClickExitBtn(GameObject go)
        {
            closePanel();
        }

        private void closePanel()
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.friendFightResultView);
            // The result panel is closed first, then the manager's BackPanel is called.
            DOAUIPanelManager.Instance.BackPanel();
        }
    }
}
