/*
 * Base view for battle screens. Open sets BattleStage to 1, registers a reconnect handler for PVT
 * battles and initialises BattleManager with this view and its model; Close removes that handler,
 * restores the main-scene music when allowed and disposes the manager. OnApplicationPause pauses
 * and resumes a PVE battle process and may open the OutGame panel. Most other members are empty
 * virtual hooks or return zero or null, so a derived view implements only the parts it shows.
 */
using UnityEngine;
using System;
using game.common.manager;
using game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.eventBus;
using game.modules.guide;
using game.common.timer;
using game.modules.fashion;

namespace game.modules.battle
{
    public class BattleViewBase : jalvonia.game.common.ui.ViewBase
    {
        /// <summary>
        /// Assigned in AwakeUi from the child named "content".
        /// </summary>
        public GameObject Conetent;//屏蔽内容

        /// <summary>
        /// Set when the application was paused while TimerManager was already paused, so that
        /// resuming leaves the battle process paused as it was.
        /// </summary>
        public bool IsPause;

        /// <summary>
        /// Not Unity's Awake: a derived view has to call it for Conetent to be assigned.
        /// </summary>
        protected virtual void AwakeUi()
        {
            Conetent = PublicTools.FindChild(gameObject, "content");
        }

        //Update
        protected virtual void UpdateUi()
        {
            BattleHpBarTool.Instance.Update();
            BattleBuffHintTool.Instance.Update();
            BattleDamageNumNewTool.Instance.ShowCacheDamageNum();
        }

        //开启界面
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            // Only PVT battles listen for RECONNECT_SUCCESS, though Close removes the handler for
            // every battle type.
            if (BattleManager.Instance.BattleType == EBattleType.PVT)
            {
                EventBus.Instance.Add("RECONNECT_SUCCESS", ReconnectSuccess);
            }
            // The stage is set before base.Open and before BattleManager.Init runs.
            BattleManager.BattleStage = 1;
            base.Open(model);
            // The as cast passes null to Init when the model is not a BattlePanelModel.
            BattleManager.Instance.Init(this, model as BattlePanelModel);
        }

        /// <summary>
        /// After a reconnect, stops the tournament heartbeat, resets RoomId to 0 and returns to the
        /// main panel.
        /// </summary>
        private void ReconnectSuccess(SimpleEvent obj)
        {
            global::game.modules.battle.tournament.view.TournamentManager.Instance.StartOrStopHeart(false);
            global::game.modules.battle.tournament.view.TournamentManager.Instance.RoomId = 0ul;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
        }

        /// <summary>
        /// Unity message. If pause arrives while TimerManager is already paused, only IsPause is
        /// set and the later resume just clears it. If the timer was running,
        /// PauseBattleProcess(true) runs on pause and PauseBattleProcess(false) on resume.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            if (BattleManager.Instance.battleProcessController != null && BattleManager.Instance.battleProcessController is BattlePveProcessController)
            {
                if (pause)
                {
                    if (TimerManager.Instance.IsPause)
                    {
                        this.IsPause = true;
                    }
                    else
                    {
                        (BattleManager.Instance.battleProcessController as BattlePveProcessController).PauseBattleProcess(pause);
                    }
                }
                else if (this.IsPause)
                {
                    this.IsPause = false;
                }
                else
                {
                    (BattleManager.Instance.battleProcessController as BattlePveProcessController).PauseBattleProcess(pause);
                }
            }

            // This applies to any process controller, not only PVE: on pause, outside the guide
            // and demonstration mode, OutGame opens when the pause view's State is 0 and OutGame
            // exists.
            if (BattleManager.Instance.battleProcessController != null)
            {
                if (pause && !Guide.isStart && !global::game.modules.firststart.DemonstrationBattleManager.Instance.IsDemonstration )
                {
                    if (ModuleVoAssemble.battlePauseView.State == 0 && jalvonia.game.common.manager.DOALayerManager.Instance.OutGame != null)
                    {
                        DOALayerManager.Instance.OutGame.Open();
                    }
                }
            }
        }

        //关闭界面
        public override void Close()
        {
            base.Close();

            EventBus.Instance.Remove("RECONNECT_SUCCESS", ReconnectSuccess);

            if (!GameRoot.HaveLoginBattle)
            {
                SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
            }
            BattleManager.Instance.Dispose();
        }

        //清空UI
        public virtual void ClearUI()
        {

        }

        //BOSS显示
        public virtual void ShowBossWaning(Action CallBack)
        {


        }

        public virtual void Destroy()
        {

        }

        /// <summary>
        /// Defaults to null; callers have to handle null unless a derived view overrides this.
        /// </summary>
        public virtual UnityEngine.Light GetHeroInfoLight()
        {
            return null;
        }
        public virtual void SetDwaHead()
        {
            
        }
        public virtual void SetAngerBar()
        {
            
        }
        public virtual void RefreshData()
        {

        }

        public virtual GameObject GetCamaraPanel()
        {
            return null;
        }
        public virtual void SetName()
        {

        }
        public virtual void SetMyFirstNum(int value)
        {


        }
        public virtual void SetEnemyFirstNum(int value)
        {


        }
        public virtual void RefreshBand(string str)
        {

        }

        public virtual void RefreshTime(int value)
        {


        }

        public virtual void ShowSelectArrow(BattleRole battleRole)
        {

        }

        public virtual void HideSelectArrow()
        {

        }

        public virtual void UpdateMave(int mave, int value)
        {

        }

        public virtual void ShowInterim(bool value, int mave)
        {

        }

        public virtual void StartOrStopEmbattle(bool value)
        {

        }


        public virtual void ShowBattleHint(int type)
        {

        }

        public virtual void ShowAttacker(bool isOwner)
        {

        }



        //显示总血条血量
        public virtual void ShowTotalHp()
        {


        }


        /// <summary>
        /// The four hp values default to 0; the battle result code reads CurrentEnemyHp and
        /// User2TotalHp through battleView, so a view that does not override them reports zeros
        /// there.
        /// </summary>
        public virtual double User1TotalHp
        {
            get { return 0; }
        }

        public virtual double User2TotalHp
        {
            get { return 0; }
        }

        public virtual double CurrentMyHp
        {
            get { return 0; }
        }

        public virtual double CurrentEnemyHp
        {
            get { return 0; }
        }


        //显示连击数
        public virtual void ShowHitNum(int hitNum)
        {


        }

        //显示总伤害
        public virtual void ShowTotalDamage(int damage)
        {

        }

        public virtual void HideTotalDamage()
        {

        }

        public virtual void ShowProcessStop()
        {

        }

        public virtual void ShowAttackStopAnimation()
        {

        }


        public virtual void ShowKaiChang(int mave, Action callBack)
        {
        }

        public virtual void ShowKaiChangToDwa(Action callBack)
        {
        }

        public virtual void UpdateAutoBtn(bool istemp, bool value = true)
        {

        }

        //游戏加速初始化
        public virtual void ChangeGameSpeedInit()
        {

        }

        public virtual void OpenOnlyAuto()
        {

        }

        public virtual GameObject GetGuideEffect()
        {
            return null;
        }
        public virtual void GuideButton(int type)
        {

        }

        public virtual void GuideInit()
        {

        }

        public virtual void CloseOnlyAuto()
        {

        }

        public virtual void ShowTalking(MsgPb.RetRoomPlayerDialogBcast pd)
        {
        }

        public virtual void RefreshHead(int source)
        {

        }

        public virtual void RefreshProtectHp(int source)
        {

        }

        public virtual void RefreshHeadAction()
        {

        }

        public virtual void ResetClick()
        {

        }

        public virtual void HeadMouseTemp(bool value)
        {

        }


        public virtual void roleClickHandler(int source)
        {

        }
        public virtual void ComboDown(GameObject go)
        {

        }

        public virtual void GuideCombo()
        {

        }

        public virtual void HideClickComboPanel(ComboType comboType)
        {

        }

        public virtual void SetComboCefficient(float cefficient)
        {

        }

        public virtual void SetComboNum(int num)
        {

        }

        public virtual void ShowClickComboPanel(Vector2 v2,SkillObj skillObj, int num)
        {

        }


        public virtual void BattleStartRefreshHeadList()
        {
            
        }

        public virtual void HideHeroHeadList()
        {
            
        }

        public virtual void InitHead()
        {
            
        }

        public virtual void EmbattleStopToBattle () {
        }

        public virtual void RefreshHeadToDemonstration() {
        }

        public virtual void RefreshTournamentHead(int index){
				
        }
    }
}
