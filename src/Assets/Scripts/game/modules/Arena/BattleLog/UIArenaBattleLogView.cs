/*
 * Shows the arena battle-log window. Open runs RetLog, and so does a RefreshLogView event received
 * while the window is open. RetLog reads the log from ArenaDataManager, fills in robot opponents'
 * first-strike and power from arena config by rank, and binds the entries to the list. It then
 * saves the log's max_beattack_id locally, clears the pending-log flag and dispatches
 * UpdateArenaRedDot so red-dot listeners can refresh.
 */
using System;
using Assets.Scripts.game.modules.Arena.BattleLog;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.arena;
using MsgPb;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.publicTools;


namespace Assets.Scripts.game.modules.Arena.BattleLog
{
    public class UIArenaBattleLogView : ViewBase
    {
        #region Fiele
        private SuperList _superList;
        GameObject noLogTxt;
        ret_btreport logData;

        #endregion

        private void Awake()
        {
            _superList = PublicTools.FindChild(gameObject, "ScrollView").GetComponent<SuperList>();
            // Subscribed once in Awake. RefreshLogView ignores the event unless the battleLog
            // module state is Opend.
            EventBus.Instance.Add(ArenaEvent.RefreshLogView, RefreshLogView);
            
           
            noLogTxt = PublicTools.FindChild(gameObject, "Text_no_log");
            GameObject closeBtn = PublicTools.FindChild(gameObject, "btn_close");
            UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;
        }

        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }
        /*********************************   初始化    *******************/
        public override void Open(PanelModelBase model) {
            RetLog();
            base.Open(model);
        }

        private void RefreshLogView(SimpleEvent se) {
            if (ModuleVoAssemble.battleLog.State == ModuleState.Opend) {
                RetLog();
            }
        }

        public override void Close()
        { 
           _superList.Clear();
            base.Close();
        }

        private void RetLog() {
            logData = ArenaDataManager.Instance.LogData;
            for (int i = 0; i < logData.items.Count; i++) {
                AreaObj area = ArenaData.GetAreaDataByRank(logData.items[i].rank_npc);
                // Type 1 entries have their xvalue and power overwritten from the arena config for
                // their rank_npc. This edits the shared LogData items in place.
                if (logData.items[i].type == 1) {
                    logData.items[i].xvalue = area.robot_first_attack;
                    logData.items[i].power = ArenaData.GetNpcPowerByRank(logData.items[i].rank_npc);
                } 
            }
            InitView();
            // Runs after the list is shown: the id is stored under "arena_new_fight", hasBattleLog
            // is cleared, and listeners are told to re-evaluate the red dot.
            LocalAccountData.SetInt("arena_new_fight", ArenaDataManager.Instance.LogData.max_beattack_id);
            ArenaDataManager.Instance.hasBattleLog = false;
            EventBus.Instance.Dispatch(ArenaEvent.UpdateArenaRedDot);
        }
        private void InitView() {
            // The empty-log text shows only when there are no entries. The list still receives the
            // data and is scrolled to the top.
            noLogTxt.SetActive(logData.items.Count <= 0);

            _superList.SetData<reportitem>(logData.items);
            _superList.DisplayIndex(0);
        }
    
        private void OnCloseBtnClick(GameObject go) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }
    }
}
