/*
 * Popup that lets the player pay to clear the arena fight cooldown. Open takes an ArenaFightNum,
 * looks up the PvpChallengeTimesObj row keyed by its fightNum, and shows that row's
 * challenge_cd_cost. Confirm compares the player's ticket balance with that cost and either opens
 * the charge view or sends the clear request. A zero retcode reports the spend to PhpCountManager,
 * dispatches ArenaEvent.ShowFightBtn and closes the popup.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.modules.phpcount;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Main
{
    public class UIArenaClearFightCD : ViewBase
    {
        private Text _isCastText;
        private Text _clearTime;
        private Text _diamondNum;
        private GameObject _closeBtn;
        private GameObject _cancelBtn;
        private GameObject _confirmBtn;

        private ArenaFightNum numData;
        /// <summary>
        /// Cost in tickets, set by InitView and read by OnConfirmClick and RetRemoveCD, so Open
        /// must run before either.
        /// </summary>
        private int needNum = 0;


        private void Awake()
        {
            _isCastText = PublicTools.FindChild(gameObject, "Text_caption2").GetComponent<Text>();
            _clearTime = PublicTools.FindChild(gameObject, "Text_caption1").GetComponent<Text>();
            _diamondNum = PublicTools.FindChild(gameObject, "Text_diamond_num").GetComponent<Text>();
            _closeBtn = PublicTools.FindChild(gameObject, "Btn_close");
            _cancelBtn = PublicTools.FindChild(gameObject, "btn_qx");
            UIEventListener.Get(_cancelBtn).onClick = OnCloseBtnClick;
            UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
            _confirmBtn = PublicTools.FindChild(gameObject, "btn_qd");
            UIEventListener.Get(_confirmBtn).onClick = OnConfirmClick;
        }


        void Start()
        {

        }

        void Update()
        {

        }

        public override void Open(PanelModelBase model)
        {
            numData = model as ArenaFightNum;
            InitView();
            base.Open(model);
        }

        public override void Close()
        {
            base.Close();
        }

        void InitView()
        {
            // fightNum is the table key, so the cost depends on how many fights have been made;
            // each fightNum picks its own row.
            needNum = StaticData.GetData<PvpChallengeTimesObj>(numData.fightNum).challenge_cd_cost;


            _diamondNum.text = needNum.ToString();
        }

        private void OnCloseBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.arenaClearFightCd);
        }
        private void OnConfirmClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // With too few tickets, for example 40 held and 50 needed, the charge view opens
            // instead and no request is sent.
            if (UserManager.Instance.UserInfo.ticket < needNum)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                return;
            } 
            // The request carries no fields; RetRemoveCD handles the reply.
            MsgPb.rq_cl_cd req = new MsgPb.rq_cl_cd();
            DOAService.Instance.CallRemote(Command.REQ_AREA_CLCD, req, Command.RET_AREA_CLCD, RetRemoveCD);
        }

        void RetRemoveCD(byte[] msg)
        {
            MsgPb.ret_cl_cd ret = ProtobufHelper.DeSerialize<MsgPb.ret_cl_cd>(msg);
            if (ret.retcode == 0)
            {
                // needNum is the cost shown to the player, and it is reported both as a diamond
                // spend and as a pvp refresh.
                PhpCountManager.Instance.DiamondCost((int)LogEnum.AreanToken, needNum);
                EventBus.Instance.Dispatch(ArenaEvent.ShowFightBtn);
                PhpCountManager.Instance.PvpFightRefresh(needNum);
                OnCloseBtnClick(gameObject);
            }
        }
    }
}
