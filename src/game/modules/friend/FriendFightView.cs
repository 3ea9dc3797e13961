/*
 * Prepares a sparring match against a friend. On Open it asks the server for the details of both
 * the user and the friend, then shows each side's power, first_action value and up to six hero
 * heads. The spar button sends the fight request; from the response it stores both fighters' data
 * and ids in PvpManager, marks the result as first seen and starts the battle.
 * FriendFightResultView later reads those same PvpManager fields. The other button opens the
 * embattle view through WrapViewManager.
 */
using System.Collections.Generic;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.battle.pvp;
using MsgPb;
using game.common;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using Assets.Scripts.lib.publicTools;

namespace game.modules.friend
{
    public class FriendFightView : ViewBase
    {
        [UIChild("Text_zdl_num1")] private Text Text_zdl_num1;

        [UIChild("Text_xsz_num1")] private Text Text_xsz_num1;

        [UIChild("Text_zdl_num2")] private Text Text_zdl_num2;

        [UIChild("Text_xsz_num2")] private Text Text_xsz_num2;

        [UIChild("Btn_qc")] private GameObject btn_qc;
        [UIChild("Btn_bz")] private GameObject btn_bz;

        /// <summary>
        /// Set in Open and read again when the spar button is pressed, which needs friendUserId and
        /// myUserId.
        /// </summary>
        private FriendFightModel _friendFightModel;
        private retDetail _attackerDatail;
        private retDetail _defencerDetail;
        /// <summary>
        /// The factory callbacks in Awake fill these lists, and the detail callbacks index each of
        /// them from 0 to 5.
        /// </summary>
        private List<UIArenaHeroHead> _attackerHeroHeadList = new List<UIArenaHeroHead>();
        private List<UIArenaHeroHead> _defencerHeroHeadList = new List<UIArenaHeroHead>();

        void Awake()
        {
            this.InitAllChildren();

            // Slot names come from the counter i: "Image_icon_bk" + i for the user's side and 13 -
            // i for the friend's side, so i = 1 gives bk1 and bk12, and i = 6 gives bk6 and bk7.
            for (int i = 1; i < 7; i++)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", (go) =>
                {
                    UIArenaHeroHead arenaHeroHead = go.AddComponent<UIArenaHeroHead>();
                    go.transform.SetParent(PublicTools.FindChild(gameObject, "Image_icon_bk" + i).transform, false);
                    go.transform.localScale = Vector3.one;
                    go.SetActive(false);
                    _attackerHeroHeadList.Add(arenaHeroHead);
                }, true);
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", (go) =>
                {
                    UIArenaHeroHead arenaHeroHead = go.AddComponent<UIArenaHeroHead>();
                    go.transform.SetParent(PublicTools.FindChild(gameObject, "Image_icon_bk" + (13 - i)).transform,
                        false);
                    go.transform.localScale = Vector3.one;
                    go.SetActive(false);
                    _defencerHeroHeadList.Add(arenaHeroHead);
                }, true);
            }
            UIEventListener.Get(this.btn_bz).onClick = onClickBzBtn;
            UIEventListener.Get(this.btn_qc).onClick = onClickQcBtn;
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The model must be a FriendFightModel: with `as`, any other type gives null, and the
            // next line dereferences it.
            _friendFightModel = model as FriendFightModel;

            reqDetail reqDetailMy = new reqDetail();
            reqDetailMy.userid = _friendFightModel.myUserId;
            // Both detail requests use the same command pair but have separate callbacks. The
            // user's reply fills the num1 texts and the attacker list; the friend's reply fills
            // num2 and the defender list.
            DOAService.Instance.CallRemote<reqDetail>(Command.REQ_DETAIL, reqDetailMy, Command.RET_DETAIL, myDetailCallBack);

            reqDetail reqDetailFriend = new reqDetail();
            reqDetailFriend.userid = _friendFightModel.friendUserId;
            DOAService.Instance.CallRemote<reqDetail>(Command.REQ_DETAIL, reqDetailFriend, Command.RET_DETAIL, enemyDetailCallBack);
        }

        private void myDetailCallBack(byte[] msg)
        {
            this._attackerDatail = ProtobufHelper.DeSerialize<retDetail>(msg);
            Text_zdl_num1.text = this._attackerDatail.power.ToString();
            Text_xsz_num1.text = this._attackerDatail.first_action.ToString();
            // There are six slots per side. For example, 2 heroes show heads 0 and 1 and hide
            // heads 2 to 5.
            for (int i = 0; i < 6; i++)
            {
                if (i < this._attackerDatail.heros.Count)
                {
                    this._attackerHeroHeadList[i].gameObject.SetActive(true);
                    this._attackerHeroHeadList[i].SetHeroDetailData(_attackerDatail.heros[i]);
                }
                else
                {
                    this._attackerHeroHeadList[i].gameObject.SetActive(false);
                }
            }
        }

        private void enemyDetailCallBack(byte[] msg)
        {
            this._defencerDetail = ProtobufHelper.DeSerialize<retDetail>(msg);
            Text_zdl_num2.text = this._defencerDetail.power.ToString();
            Text_xsz_num2.text = this._defencerDetail.first_action.ToString();
            for (int i = 0; i < 6; i++)
            {
                if (i < this._defencerDetail.heros.Count)
                {
                    this._defencerHeroHeadList[i].gameObject.SetActive(true);
                    this._defencerHeroHeadList[i].SetHeroDetailData(_defencerDetail.heros[i]);
                }
                else
                {
                    this._defencerHeroHeadList[i].gameObject.SetActive(false);
                }
            }
        }

        private void onClickBzBtn(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // This opens the embattle view through WrapViewManager with the values given here.
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JEmbattle, EmbattleType.PVEEMBATTLE, true);
        }


        public void onClickQcBtn(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            RequestSocialFight requestSocialFight = new RequestSocialFight();
            requestSocialFight.id = _friendFightModel.friendUserId;

            // The loading indicator goes up before the request, and the response callback takes it
            // down first.
            CommonUITool.ShowFlower(true);

            DOAService.Instance.CallRemote<RequestSocialFight>(Command.REQUEST_SOCIAL_FIGHT, requestSocialFight,
                Command.RESPONSE_SOCIAL_FIGHT, (msg) =>
                {
                    CommonUITool.ShowFlower(false);
                    ResponseSocialFight ResponseSocialFight =
                        ProtobufHelper.DeSerialize<ResponseSocialFight>(msg);

                    // AnalyzePvpData gets the whole seq along with the user's id. Then mt1 is
                    // stored as attacker and mt2 as defender, together with their user ids, for
                    // the result view to read.
                    PvpManager.Instance.AnalyzePvpData(ResponseSocialFight.seq, _friendFightModel.myUserId);

                    PvpManager.Instance.attackerDetail =  ResponseSocialFight.seq.mt1;
                    PvpManager.Instance.defencerDetail =  ResponseSocialFight.seq.mt2;
                    PvpManager.Instance.attackerId = ResponseSocialFight.seq.mt1.userid;
                    PvpManager.Instance.defencerId = ResponseSocialFight.seq.mt2.userid;
                    // isFirstSee is set to true so the result view can send the win notice and
                    // offer sharing.
                    PvpManager.Instance.isFirstSee = true;
                    PvpManager.Instance.StartPvp(EBattleType.FriendFight, UIRandomLoadingTools.LoadingSituation.CommonBattle, 4000001, true);
                });
        }
    }
}
