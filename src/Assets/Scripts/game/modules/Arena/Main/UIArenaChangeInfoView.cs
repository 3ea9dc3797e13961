/*
 * Builds the arena profile-edit popup from an ArenaChangeInfoModel. On Open it turns the hero
 * icons from ArenaDataManager into ArenaChangeHeadData rows for the SuperList and fills the sign
 * input with the current sign. Every row carries the icon id the player currently uses, so each
 * cell can tell whether it is already selected. The sign sub-panel is shown and hidden by its own
 * buttons. Confirming it sends the input text to the server and broadcasts it through EventBus.
 * Awake must run before Open because it finds every child object the other methods touch.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.modules;
using game.modules.arena;
using game.modules.gamemain.settingsinfo.userinfo;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Main
{
    public class UIArenaChangeInfoView : ViewBase
    {

        private SuperList _suprList;
        private GameObject _changeSignBtn;
        private GameObject _closeBtn;
        /// <summary>
        /// Icon list from ArenaDataManager.InitHeroIcon, rebuilt on each Open and emptied on Close.
        /// </summary>
        private List<UIHeadIconData> heroIconDataList;
        private List<ArenaChangeHeadData> _headDataList;
        /// <summary>
        /// Static table rows read once in Awake; GetIconIdByHeroId searches them in order.
        /// </summary>
        private List<UserHeadObj> userHeadObjs;
        private ArenaChangeInfoModel _model;
        private GameObject _bgClickObj;

        private GameObject _messageObj;
        private GameObject _signBgObj;
        private GameObject _signClose;

        private InputField _signInputField;
        private GameObject _confirmBtn;

        private void Awake()
        {
            userHeadObjs = StaticData.GetList<UserHeadObj>();
            _suprList = PublicTools.FindChild(gameObject, "SuperList").GetComponent<SuperList>();
            _changeSignBtn = PublicTools.FindChild(gameObject, "btn_xgqm");
            UIEventListener.Get(_changeSignBtn).onClick = OnChangeSignClick;
            _closeBtn = PublicTools.FindChild(gameObject, "btn_close");
            UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
            _messageObj = PublicTools.FindChild(gameObject, "panel_wdly");
            _signBgObj = PublicTools.FindChild(gameObject, "Image_wdly_shade");
            _signClose = PublicTools.FindChild(gameObject, "Image_frame_closed");
            // Both the shade behind the sign panel and its frame close button hide the sign panel.
            UIEventListener.Get(_signBgObj).onClick = OnCloseChangeSignClick;
            UIEventListener.Get(_signClose).onClick = OnCloseChangeSignClick;
            _signInputField = PublicTools.FindChild(gameObject, "Panel_wdly_bg").GetComponent<InputField>();
            _confirmBtn = PublicTools.FindChild(gameObject, "btn_wdly_qd");
            UIEventListener.Get(_confirmBtn).onClick = OnSignSignConfirmClick;
        }


        void Start()
        {

        }

        void Update()
        {

        }

        public override void Open(PanelModelBase model)
        {
            // InitView reads curIconId and curPvpSign from this model, so it must be assigned
            // before InitView runs.
            _model = model as ArenaChangeInfoModel;
           
            InitView();
            base.Open(model);
        }

        public override void Close()
        {
            // Both lists are emptied here, and InitView creates fresh ones on the next Open.
            heroIconDataList.Clear();
            _headDataList.Clear();
            base.Close();
        }

        void InitView()
        {
            // The sign sub-panel starts hidden on every open, even if it was still showing when
            // the popup last closed.
            _messageObj.SetActive(false);
            heroIconDataList = ArenaDataManager.Instance.InitHeroIcon();
            _headDataList = new List<ArenaChangeHeadData>();
            for (int i = 0; i < heroIconDataList.Count; i++)
            {
                ArenaChangeHeadData data = new ArenaChangeHeadData();
                data.IconName = heroIconDataList[i].IconName;
                data.selectIconId = heroIconDataList[i].ID;
                // Every row gets the same current icon id, and the cell compares it with
                // selectIconId to skip a request for the icon already in use. For example, with
                // curIconId 3, clicking the row whose ID is 3 sends nothing.
                data.curIconIcon = _model.curIconId;
                _headDataList.Add(data);
            }

            // Pre-filling the current sign means confirming without editing resends the same text.
            _signInputField.text = _model.curPvpSign;
            _suprList.SetData<ArenaChangeHeadData>(_headDataList);
        }

        /// <summary>
        /// Returns the ID of the first UserHeadObj whose head_hero_id matches; with no match it
        /// logs an error and returns 0, so 0 means not found.
        /// </summary>
        private int GetIconIdByHeroId(int heroID)
        {
            for (int i = 0; i < userHeadObjs.Count; i++)
            {
                if (userHeadObjs[i].head_hero_id == heroID)
                {
                    return userHeadObjs[i].ID;
                }
            }
            SuperDebug.LogError(heroID + "没有配表");
            return 0;
        }

        void OnChangeSignClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            _messageObj.SetActive(true);
        }

        void OnCloseChangeSignClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            _messageObj.SetActive(false);
        }

        void OnSignSignConfirmClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MsgPb.req_modsign req = new MsgPb.req_modsign();
            req.sign = _signInputField.text;
            // The callback runs when the RET_AREA_SIGN reply arrives; it captures req, so the sign
            // it dispatches is the text that was sent, not what the input holds later.
            DOAService.Instance.CallRemote(Command.REQ_AREA_SIGN, req, Command.RET_AREA_SIGN, (byte[] msg) =>
                {
                    MsgPb.ret_modsign ret = ProtobufHelper.DeSerialize<MsgPb.ret_modsign>(msg);
                    // Only the success tip depends on retcode; the ChangePvpSign event and hiding
                    // the sign panel happen for any retcode.
                    if (ret.retcode == 0)
                    {
                        AlertPup.Instance().AlertOfTextID("Tips_success_qianming");
                    }
                    // Listeners read the new sign string from data[0].
                    SimpleEvent evt = new SimpleEvent(ArenaEvent.ChangePvpSign);
                    evt.data = new object[1];
                    evt.data[0] = req.sign;
                    EventBus.Instance.Dispatch(evt);
                    OnCloseChangeSignClick(gameObject);
                });
        }

        void OnCloseBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // The popup is closed through the panel manager with its module key rather than by
            // calling Close directly.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.arenaChangeInfo);
        }
    }
}
