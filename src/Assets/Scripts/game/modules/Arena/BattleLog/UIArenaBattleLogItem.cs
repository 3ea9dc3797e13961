/*
 * Renders one arena battle-log entry in a SuperList and lets the player replay that fight. SetData
 * stores the reportitem, and InitView rebuilds the whole cell: the win or lose section with the
 * rank change, the opponent's head icon, name, power and first-strike value, and the time since
 * the fight. The replay button asks the server for the stored fight report by its id. RePlayLog
 * deserializes the response, hands its sequence to PvpManager together with the local character
 * id, and starts a PVP battle.
 */
using MsgPb;
using jalvonia.game.common.network;
using jalvonia.game.modules.battle.pvp;
using game.common;
using game.common.timer;
using game.modules;
using game.modules.arena;
using game.common.info.data;
using game.modules.vip;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;
using utils;
using Assets.Scripts.lib.publicTools;

namespace Assets.Scripts.game.modules.Arena.BattleLog
{
    public class UIArenaBattleLogItem : SuperListCell {

        #region Field
        private GameObject _winRoot;
        private GameObject _loseRoot;
        private GameObject _heroImage;
        private Text _name;
        private Text _power;
        private Text _xianshou;
        private Text _powerText;
        private Text _xianshouText;
        private Text _time;
        private Text _winRank;
        private Text _loseRank;
        private GameObject _greenBg;
        private GameObject _redBg;
        
        private GameObject _rePlayerBtn;
        private GameObject _shareBtn;
        private MsgPb.reportitem _data;

        #endregion

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            _winRoot = PublicTools.FindChild(gameObject, "win");
            _loseRoot = PublicTools.FindChild(gameObject, "lose");
            _heroImage = PublicTools.FindChild(gameObject, "Image_battlelog_1_hero");
            _name = PublicTools.FindChild(gameObject, "Text_battlelog_1_name").GetComponent<Text>();
            _power = PublicTools.FindChild(gameObject, "Text_battlelog_1_zdl_num").GetComponent<Text>();
            _xianshou = PublicTools.FindChild(gameObject, "Text_battlelog_1_xsz_num").GetComponent<Text>();
           
            _time = PublicTools.FindChild(gameObject, "Text_battlelog_1_time").GetComponent<Text>();
            _winRank = PublicTools.FindChild(gameObject, "Text_battlelog_1_arrows_green_num").GetComponent<Text>();
            _loseRank = PublicTools.FindChild(gameObject, "Text_battlelog_2_arrows_red_num").GetComponent<Text>();
            
            _redBg = PublicTools.FindChild(gameObject, "Image_battlelog_2_arrows_red_bg");
            _greenBg = PublicTools.FindChild(gameObject, "Image_battlelog_1_arrows_green_bg");
            
          
            _rePlayerBtn = PublicTools.FindChild(gameObject, "btn_battlelog_1_hf");
            _shareBtn = PublicTools.FindChild(gameObject, "btn_battlelog_1_fx");
            _shareBtn.SetActive(false);
            UIEventListener.Get(_rePlayerBtn).onClick = OnRePlayBtnClick;
            // Sets the gray-mask material on the red arrow background once at load, before any
            // report data is applied.
            UiUtils.SetGaryMaskMaterial(_redBg, false);
            UiUtils.SetGaryMask(_redBg, 1);

        }
        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        public override bool SetData(object data)
        {
            _data = data as reportitem;
            InitView();
            return base.SetData(data);
        }

        private void InitView()
        {
            // Cells are reused by the list, so each SetData reactivates the object and rebuilds
            // every widget from the new report.
            gameObject.SetActive(true);
           
            //清空上一帧图标
            for (int i = 0; i < _heroImage.transform.childCount; i++) {
                Destroy(_heroImage.transform.GetChild(i).gameObject);
            }

            // A won fight shows its rank change with a leading '+' in the win section. A loss
            // shows the stored value unchanged in the lose section.
            if (_data.sucess) {
                _winRoot.SetActive(true);
                _loseRoot.SetActive(false);
                _winRank.text = "+" + _data.rank_chg;
            }
            else {
                _winRoot.SetActive(false);
                _loseRoot.SetActive(true);
                _loseRank.text = _data.rank_chg.ToString();
            }
            // With no rank change, both arrow backgrounds and both rank texts are hidden.
            // Otherwise all four are enabled together.
            if (_data.rank_chg == 0) {
                _redBg.SetActive(false);
                _greenBg.SetActive(false);
                _winRank.gameObject.SetActive(false);
                _loseRank.gameObject.SetActive(false);
                
            }
            else {
                _loseRank.gameObject.SetActive(true);
                _winRank.gameObject.SetActive(true);
                _redBg.SetActive(true);
                _greenBg.SetActive(true);
            }
            // A positive icon id is a player head from the UserHeadObj config. Otherwise the
            // opponent is treated as an NPC and shows the default fashion head of the first hero
            // configured for its rank_npc.
            if (_data.icon > 0) {
                TextureUtil.SetImageWithPng(_heroImage, StaticData.GetData<UserHeadObj>(_data.icon).user_head_icon, GameUIPath.GoodsIcon);
            }
            else {
                int npcHero=ArenaData.GetAreaDataByRank(_data.rank_npc).npc_hero_id[0];
                TextureUtil.SetImageWithPng(_heroImage, global::game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig(npcHero).HeadIcon, GameUIPath.GoodsIcon);
            }
            _name.text = _data.name;
            _power.text = _data.power.ToString();
            _xianshou.text = _data.xvalue.ToString();
            _time.text = GetLastTimeFormat(_data.time);
        }
        /// <summary>
        /// Formats elapsed seconds since the fight against server time, using integer division.
        /// Under 60 seconds uses the first text; under an hour shows whole minutes (150 s gives 2);
        /// anything longer shows whole hours (7300 s gives 2).
        /// </summary>
        private string GetLastTimeFormat(int time) {
            int lastTime = ServerTime.Instance.GetTime() - time;
            string lastTimeStr = string.Empty;
            if (lastTime < 60) {
                lastTimeStr = TextCsv.Load("UI_pvp_leavetime1");
            }
            else if (lastTime < 1 * 60 * 60) {
                lastTimeStr = TextCsv.Load("UI_pvp_leavetime2", lastTime / 60);
            }
            else {
                lastTimeStr = TextCsv.Load("UI_pvp_leavetime3", lastTime / 3600);
            }
            return lastTimeStr;
        }
        private void OnRePlayBtnClick(GameObject go) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            RequestSocialFightReportData rsfrd = new RequestSocialFightReportData();
            // The report id is cast to uint to fit the request field.
            rsfrd.id = (uint)_data.reportid;
            DOAService.Instance.CallRemote(Command.REQUEST_SOCIAL_FIGHT_REPORT_DATA, rsfrd, Command.RESPONSE_SOCIAL_FIGHT, RePlayLog);
        }
       
        private void RePlayLog(byte[] msg) {
          
            // Order matters: the fight sequence is analyzed with the local character id before
            // StartPvp launches the battle with the Arena loading screen.
            ResponseSocialFight pvpData = ProtobufHelper.DeSerialize<ResponseSocialFight>(msg);

            PvpManager.Instance.AnalyzePvpData(pvpData.seq, UserManager.Instance.UserInfo.charid);

            PvpManager.Instance.StartPvp(EBattleType.PVP, UIRandomLoadingTools.LoadingSituation.Arena, 4000001,true);

        }

        private void OnShareBtnClick(GameObject go) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

    }
}
