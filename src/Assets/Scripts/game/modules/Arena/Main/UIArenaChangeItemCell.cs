/*
 * Shows one selectable hero head in the arena icon list. SetData receives an ArenaChangeHeadData
 * row built by UIArenaChangeInfoView and loads its PNG into the head image. A click asks the
 * server to switch the player's arena icon. On a zero retcode the new icon id goes out as an
 * ArenaEvent.ChangeHero event, a success tip appears and the whole change-info popup closes.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.modules;
using game.modules.gamemain.settingsinfo.userinfo;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.game.modules.Arena.Main
{
    public class UIArenaChangeItemCell : SuperListCell
    {
        private GameObject _heroHeadImage;

        private ArenaChangeHeadData _heroData;
        void Awake()
        {
            _heroHeadImage = PublicTools.FindChild(gameObject, "Image_hero_head");
        }

        void Start()
        {

        }

        void Update()
        {

        }

        public override bool SetData(object _data)
        {
            // The row is stored before InitView, which reads IconName from it.
            _heroData = _data as ArenaChangeHeadData;
            InitView();
            return base.SetData(_data);
        }

        void InitView()
        {
            TextureUtil.SetImageWithPng(_heroHeadImage, _heroData.IconName, GameUIPath.GoodsIcon);
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            OnHeadClick();
            base.OnPointerClick(eventData);
        }
        private void OnHeadClick()
        {
            SoundPlay.Instance.PlayEffectByID(35);
            // Clicking the icon already in use returns after the sound, so no request is sent.
            if (_heroData.selectIconId == _heroData.curIconIcon)
            {
                return;
            }
            MsgPb.req_modicon iconReq = new MsgPb.req_modicon();
            iconReq.icon = _heroData.selectIconId;
            DOAService.Instance.CallRemote(Command.REQ_AREA_ICON, iconReq, Command.RET_AREA_ICON, RetChangeIcon);
        }

        private void RetChangeIcon(byte[] msg)
        {
            MsgPb.ret_modicon ret = ProtobufHelper.DeSerialize<MsgPb.ret_modicon>(msg);
            if (ret.retcode == 0)
            {
                SimpleEvent evt = new SimpleEvent(ArenaEvent.ChangeHero);
                evt.data = new object[1];
                // Listeners get the chosen icon id in data[0].
                evt.data[0] = _heroData.selectIconId;
                EventBus.Instance.Dispatch(evt);
                AlertPup.Instance().AlertOfTextID("Tips_success_head2");
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.arenaChangeInfo);
            }
            else
            {
                // On failure the popup stays open and only a log line is written.
                SuperDebug.Log("更换失败");
            }
        }
    }
}
