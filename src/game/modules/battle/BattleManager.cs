/*
 * Lazily created singleton that sets up and tears down one battle at a time. Init takes the view
 * and level model, restores the saved speed and the auto-attack choice remembered for the level
 * group, and builds the scene, the floor, the target selector, a process controller picked by
 * BattleType and the role controller. It then creates BattleMaveController, whose StartAttack
 * begins wave 1, and bumps the static BattleStage as setup advances. Other battle classes reach
 * the current controllers through Instance. Dispose destroys and nulls each controller, resets the
 * camera and time scale, and cancels every tween tagged BATTLE_TAG.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using game.common;
using game.common.effect;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.superTween;
using game.modules.battle.battleview;
using game.modules.battle.buff;
using game.modules.battle.progresscontroller;
using game.modules.battle.tip;
using game.modules.battle.tools;
using game.modules.firststart;
using game.modules.guild;
using UnityEngine;

namespace game.modules.battle
{
    /**
     * 战斗类
     */
    public class BattleManager
    {
        /// <summary>
        /// Tag set on battle delay calls, such as the wave transition in
        /// BattleMaveController.OutEndCall, so Dispose can cancel them all with one RemoveWithTag
        /// call.
        /// </summary>
        public const string BATTLE_TAG = "Battle_tag";
        public const string AUTO_BTN_TAG = "auto_btn_tag";
        /// <summary>
        /// Tolerance for matching the saved speed float against the scale constants below, since an
        /// exact float comparison could miss a stored 1.15.
        /// </summary>
        public const float ERROR_RANGE = 0.01f;
        /// <summary>
        /// Selectable battle speed multipliers; Init restores one of them from the saved
        /// BATTLE_SPEED value and falls back to BATTLE_10_SCALE.
        /// </summary>
        public const float BATTLE_08_SCALE = 0.85f;
        public const float BATTLE_10_SCALE = 1f;
        public const float BATTLE_15_SCALE = 1.15f;
        public const float BATTLE_20_SCALE = 1.3f;

        public const float PoseTimeScale = 0.5f;

        /// <summary>
        /// Local save key for the player's chosen speed multiplier, read in Init with a default of
        /// 1.
        /// </summary>
        public const string BATTLE_SPEED = "Battle_Speed";

        /// <summary>
        /// Static progress marker: Init writes 2 to 4, BattleMaveController writes 5 to 9 as a wave
        /// advances, and Dispose writes 11.
        /// </summary>
        public static int BattleStage;

        //战斗类型
        private EBattleType m_battleType;

        public EBattleType BattleType
        {
            get { return m_battleType; }
            set { m_battleType = value; }
        }
        //战斗主窗口
        public BattleViewBase battleView;
        //战斗数据
        public BattlePanelModel battlePanelModel;
        //战斗场景（是其他看不见的角色播放动画的地方）
        public BattleScene battleScene;
        //战斗地板表现
        public BattlePlace BattlePlaceIns = null;
        //角色控制器
        public BattleRoleController battleRoleController;
        //战斗过程控制器
        public BattleProcessControllerBase battleProcessController;
        //战斗选择角色控制器
        public BattleSelectTargetController battleSelectTargetController;
        //战斗波次控制器
        public BattleMaveController battleMaveController;
        //驻防控制器
        public game.modules.battle.Tournament.BattleEmbattleController battleEmbattleController;
        //战斗是否开始攻击
        public bool IsStartAttack;

        //是否自动攻击
        private bool _isAutoAttack;

        /// <summary>
        /// Setting this stores the choice in _autoDictionary under the current level group, so the
        /// next battle of the same group starts with it; turning it on also dispatches
        /// HIDE_SELECT_CIRCLE. The setter reads battlePanelModel.levelObj through GetAutoKey, so it
        /// needs a model already assigned by Init.
        /// </summary>
        public bool IsAutoAttack
        {
            get { return _isAutoAttack; }
            set
            {
                _isAutoAttack = value;
                var key = GetAutoKey();
                if (_autoDictionary.ContainsKey(key))
                {
                    _autoDictionary[key] = _isAutoAttack;
                }
                else
                {
                    _autoDictionary.Add(key, _isAutoAttack);
                }

                if (_isAutoAttack)
                {
                    EventBus.Instance.Dispatch("HIDE_SELECT_CIRCLE");
                }
            }
        }

        /// <summary>
        /// Remembered auto-attack flag per level-group key from GetAutoKey; it survives between
        /// battles and is emptied only by AutoSwitchAccount.
        /// </summary>
        private readonly Dictionary<int, bool> _autoDictionary = new Dictionary<int, bool>();

        /// <summary>
        /// Maps level_type to a group: 1, 2 or 3 give key 1, 11 gives key 2, anything else gives 0.
        /// For example, level_type 2 and level_type 3 share one remembered auto setting.
        /// </summary>
        private int GetAutoKey()
        {
            int key = 0;
            if (battlePanelModel.levelObj.level_type == 1 || battlePanelModel.levelObj.level_type == 2 || battlePanelModel.levelObj.level_type == 3)
            {
                key = 1;
            }
            if (battlePanelModel.levelObj.level_type == 11)
            {
                key = 2;
            }

            return key;
        }

        //战斗一上一下角色小技能数
        public int preLeftSideLittleSkillNum = 0;
        public int preRightSideLittleSkillNum = 0;
        public int currentLeftSideLittleSkillNum = 0;
        public int currentRightSideLittleSkillNum = 0;
        public Dictionary<string, AnimationClip> SkillCameraAnimationClips = new Dictionary<string, AnimationClip>();
        //总注入能量
        public int TotalBandNum = 0;

        //跳过剧情动画
        public bool IsSkipPose = false;

        //战场召唤信息
        public BattleInfoMode battleInfoMode;

        public bool isInBigSkillPose = false;

        public bool IsInWinCamera = false;

        public bool IsInBossIntroduce = false;

        public int PerfectNum = 0;

        public int ComboNum = 0;

        /// <summary>
        /// Private, so the only instance is the one Instance creates on first access; its fields
        /// carry over between battles, which is why Init resets the counters.
        /// </summary>
        private BattleManager()
        {

        }

        private static BattleManager _instance;

        public static BattleManager Instance
        {
            get { return _instance ?? (_instance = new BattleManager()); }
        }

        /// <summary>
        /// Forgets every remembered auto setting and turns auto off through the field rather than
        /// the setter, so nothing is stored and no event is dispatched.
        /// </summary>
        public void AutoSwitchAccount()
        {
            _autoDictionary.Clear();

            _isAutoAttack = false;
        }

        /// <summary>
        /// Player speed factor. BattlePowerScale is a second factor that Init and Dispose reset to
        /// 1, and SetBattleLastScale multiplies the two.
        /// </summary>
        public float BattleScale = 1f;
        public float BattlePowerScale = 1f;

        /// <summary>
        /// Must run before any wave logic: BattleMaveController.StartAttack at the end reads
        /// battleView, battlePanelModel, battleScene, battleRoleController and
        /// battleSelectTargetController, so all of them are built first.
        /// </summary>
        public void Init(BattleViewBase view, BattlePanelModel model)
        {
            PerfectNum = 0;
            ComboNum = 0;
            TotalBandNum = 0;

            preLeftSideLittleSkillNum = 0;
            preRightSideLittleSkillNum = 0;
            currentLeftSideLittleSkillNum = 0;
            currentRightSideLittleSkillNum = 0;

            SetBattleScalePower(1f);

            // Snaps the stored speed to a known scale within ERROR_RANGE. For example, 1.149
            // becomes 1.15, while 1.2 or the default 1 fall through to BATTLE_10_SCALE.
            var speed = LocalAccountServerData.GetFloat(BATTLE_SPEED, 1);

            if (Math.Abs(speed - BATTLE_08_SCALE) < ERROR_RANGE)
            {
                Instance.SetBattleScale(BATTLE_08_SCALE);
            }
            else if (Math.Abs(speed - BATTLE_15_SCALE) < ERROR_RANGE)
            {
                Instance.SetBattleScale(BATTLE_15_SCALE);
            }
            else if (Math.Abs(speed - BATTLE_20_SCALE) < ERROR_RANGE)
            {
                Instance.SetBattleScale(BATTLE_20_SCALE);
            }
            else
            {
                Instance.SetBattleScale(BATTLE_10_SCALE);
            }

            // PVT battles ignore the saved speed and always run at 1.3.
            if (BattleType == EBattleType.PVT)
            {
                Instance.SetBattleScale(BATTLE_20_SCALE);
            }

            battleView = view;
            battleView.ChangeGameSpeedInit();
            battleView.UpdateAutoBtn(false, false);
            battlePanelModel = model;

            BattleStage = 2;

            // For either of these two level IDs, when CampaignDataManager has no info for that
            // level, auto is switched off through the setter, which also records false for the
            // level group.
            if (CampaignDataManager.Instance.GetLevelInfoById(2210803) == null && Instance.battlePanelModel.levelObj.ID == 2210803 ||
                CampaignDataManager.Instance.GetLevelInfoById(2210104) == null && Instance.battlePanelModel.levelObj.ID == 2210104)
            {
                IsAutoAttack = false;
            }

            // Restores the remembered flag for this level group, or false if none exists; it is
            // assigned to the field directly, so nothing is stored again.
            var autoKey = GetAutoKey();
            if (_autoDictionary.ContainsKey(autoKey))
            {
                _isAutoAttack = _autoDictionary[autoKey];
            }
            else
            {
                _isAutoAttack = false;
            }

            // Every battle type except Guide and PVT then has auto forced on, overriding the
            // remembered value; this write is not stored in _autoDictionary.
            if (BattleType != EBattleType.Guide && BattleType != EBattleType.PVT)
            {
                _isAutoAttack = true;
            }
            
            battleView.UpdateAutoBtn(false, false);

            //伤害飘字
            BattleDamageNumNewTool.Instance.Init();
            // These tool singletons are started here and disposed again at the end of Dispose.
            UIBattleBuffHintTool.Instance.Init();
            UIBattleHpBarTool.Instance.Init();
            BuffManager.Instance.initBuffListener();

            //战斗场景
            battleScene = new BattleScene();
            battleScene.Init();
            // Camera drag starts disabled for every battle.
            Instance.battleScene.OpenOrCloseCameraDrag(false);

            //战斗地板表现
            BattlePlaceIns = new BattlePlace();
            BattlePlaceIns.Init();

            //战斗选择角色控制器
            battleSelectTargetController = new BattleSelectTargetController();
            battleSelectTargetController.Init();

            BattleStage = 3;

            //选择战斗类型
            switch (BattleType)
            {
                case EBattleType.PVP:
                    battleProcessController = new BattlePvpProcessController();
                    break;
                case EBattleType.Treasure:
                    battleProcessController = new BattleTreasureProgressController();
                    break;
                case EBattleType.FriendFight:
                    battleProcessController = new BattleFriendFightProcessController();
                    break;
                case EBattleType.Ladder:
                    battleProcessController = new BattleLadderProgressController();
                    break;
                case EBattleType.GuildBattle:
                    battleProcessController = new BattleGuildBattleProcessController();
                    break;
                case EBattleType.SSAttackReport:
                    battleProcessController = new BattleSSAttackReportController();
                    break;
                case EBattleType.PVT:
                    battleProcessController = new BattleTournamentProgressController();
                    break;
                case EBattleType.WorldBoss:
                    battleProcessController = new BattleWorldBossProcessController();
                    break;
                default:
                    battleProcessController = new BattlePveProcessController();
                    break;
            }
            //角色控制器
            battleRoleController = new BattleRoleController();
            battleRoleController.Init();

            BattleStage = 4;

            if (BattleType == EBattleType.Guide)
            {
                BuffManager.Instance.initBuffEffect();
            }

            battleView.BattleStartRefreshHeadList();

            // Only PVT gets an embattle controller; Dispose destroys it when one exists.
            if (BattleType == EBattleType.PVT)
            {
                battleEmbattleController = new game.modules.battle.Tournament.BattleEmbattleController();
                battleEmbattleController.Init();
            } 
            //波次控制器 开始进行战斗
            battleMaveController = new BattleMaveController();
            // Starts wave 1 at once, so everything that wave reads has to exist above this line.
            battleMaveController.StartAttack();


            if (battlePanelModel != null)
            {
                if (battlePanelModel.BattleType == game.common.BattleType.Pve)
                {
                    BattleEnemyTipController.Instance.Init();
                }
                else if (battlePanelModel.BattleType == game.common.BattleType.GuildBoss)
                {
                    if (GuildManager.Instance.IsGuildBossBattling && GuildManager.Instance.GuildBossBattleData != null)
                    {
                        // ResetTimes picks a buff from society_revert_buff, clamped to the last
                        // entry. With an array of length 3, ResetTimes 2 uses index 1 and
                        // ResetTimes 5 uses index 2; a value of 0 applies no buff.
                        var totalIndex = GuildManager.Instance.GuildBossBattleData.ResetTimes;
                        if (totalIndex > 0)//没有复活则跳过
                        {
                            var buffCommonObj = StaticData.GetData<SocietyBossCommonObj>(1);

                            int buffValue;
                            if (totalIndex - 1 >= buffCommonObj.society_revert_buff.Length)
                            {
                                var length = buffCommonObj.society_revert_buff.Length;
                                buffValue = buffCommonObj.society_revert_buff[length - 1];
                            }
                            else
                            {
                                buffValue = buffCommonObj.society_revert_buff[totalIndex - 1];
                            }
                            BuffManager.Instance.InitGuideBossBuffEffect(buffValue);
                        }
                    }
                }
            }

            // PVT always uses Dirty; other battles read PlayerPrefs key battle_info_mode, default
            // 1, and cast it to BattleInfoMode.
            if (BattleType == EBattleType.PVT)
            {
                battleInfoMode = BattleInfoMode.Dirty;
            }
            else
            {
                battleInfoMode = (BattleInfoMode)PlayerPrefs.GetInt("battle_info_mode", 1);
            }
            
            // Presentation flags are cleared so a true value left from a previous battle does not
            // carry into this one.
            isInBigSkillPose = false;
            IsInWinCamera = false;
            IsInBossIntroduce = false;

            battleView.GuideInit();
        }

        /// <summary>
        /// Stores the speed factor and reapplies the combined Time.timeScale.
        /// </summary>
        public void SetBattleScale(float value)
        {
            BattleScale = value;
            SetBattleLastScale();
        }

        public float GetBattleScale()
        {
            return BattleScale;
        }

        /// <summary>
        /// Same as SetBattleScale, but for the second factor.
        /// </summary>
        public void SetBattleScalePower(float value)
        {
            BattlePowerScale = value;
            SetBattleLastScale();
        }

        /// <summary>
        /// Sets both factors to GlobalData.GameTimeScale and sets Time.timeScale to that value
        /// directly rather than to the product; BattleMaveController.AttackEntirelyStop calls this
        /// when fighting ends.
        /// </summary>
        public void SetBattleScaleReturn()
        {
            BattlePowerScale = GlobalData.GameTimeScale;
            BattleScale = GlobalData.GameTimeScale;

            Time.timeScale = GlobalData.GameTimeScale;
        }

        /// <summary>
        /// Example: GameTimeScale 1, BattleScale 1.3 and BattlePowerScale 1 give a Time.timeScale
        /// of 1.3.
        /// </summary>
        public void SetBattleLastScale()
        {
            Time.timeScale = GlobalData.GameTimeScale * BattleScale * BattlePowerScale;
        }

        /// <summary>
        /// Guide and PVT return true and the listed server-driven types return false; any other
        /// type logs an error and also returns false.
        /// </summary>
        public bool IsClientBattle()
        {
            if (BattleType == EBattleType.Guide || BattleType == EBattleType.PVT)
            {
                return true;
            }

            if (BattleType == EBattleType.PVP ||
                BattleType == EBattleType.Treasure ||
                Instance.BattleType == EBattleType.PVT ||
                BattleType == EBattleType.FriendFight ||
                BattleType == EBattleType.Ladder ||
                BattleType == EBattleType.GuildBattle ||
                BattleType == EBattleType.SSAttackReport ||
                BattleType == EBattleType.WorldBoss)
            {
                return false;
            }
                
            SuperDebug.LogError("没有设置战斗类型！！！ ： " + Instance.BattleType);
            return false;
        }

        /**
         * 清除战斗过程
         * 成功战斗结果之后
         */
        public void Dispose()
        {
            // Teardown after a battle, marked by BattleStage 11. Each controller is destroyed and
            // nulled only if present, so a second call skips them.
            BattleStage = 11;

            //我自己打自己，战斗处理时会阻卡战斗流程，所以做此特殊处理
            Instance.IsStartAttack = false;

            DemonstrationBattleManager.Instance.IsDemonstration = false;
            // Stops camera playback and puts the main camera back under the root container with
            // the camera layer zeroed.
            AssemblyCSharp.CameraTool.PlayCameraStop();
            Camera.main.transform.SetParent(DOALayerManager.Instance.RootContainerLayer.transform, false);
            DOALayerManager.Instance.CameraLayer.transform.position = Vector3.zero;
            DOALayerManager.Instance.CameraLayer.transform.eulerAngles = Vector3.zero;

            //清空全部特效
            EffectManager.Instance.ClearAll();

            DOALayerManager.Instance.CameraLayer.transform.position = Vector3.zero;
            DOALayerManager.Instance.CameraLayer.transform.localEulerAngles = Vector3.zero;

            Camera.main.transform.SetParent(DOALayerManager.Instance.RootContainerLayer.transform, false);

            // The model is read for type-specific cleanup and then nulled; endAction in
            // BattleMaveController.ShowHeroIntroView checks for that null.
            if (battlePanelModel != null)
            {
                if (Instance.battlePanelModel.BattleType == game.common.BattleType.DailyGold || Instance.battlePanelModel.BattleType == game.common.BattleType.DailyExp)
                {
                    EventBus.Instance.Dispatch("ClearDebirs");
                }

                if (battlePanelModel.BattleType == game.common.BattleType.Pve)
                {
                    BattleEnemyTipController.Instance.Dispose();
                }
                battlePanelModel = null;
            }

            if (battleView != null)
            {
                DOALayerManager.Instance.HideUI();

                battleView.HideClickComboPanel(ComboType.Miss);
            }

            if (battleScene != null)
            {
                battleScene.Destroy();
                battleScene = null;
            }

            if (BattlePlaceIns != null)
            {
                BattlePlaceIns.Destroy();
                BattlePlaceIns = null;
            }

            if(battleRoleController != null)
            {
                battleRoleController.Destroy();
                battleRoleController = null;
            }

            if(battleProcessController != null)
            {
                battleProcessController.Destroy();
                battleProcessController = null;
            }

            if(battleSelectTargetController != null)
            {
                battleSelectTargetController.Destroy();
                battleSelectTargetController = null;
            }

            if (battleMaveController != null)
            {
                battleMaveController.Destroy();
                battleMaveController = null;
            }

            if (battleEmbattleController != null)
            {
                battleEmbattleController.Destroy();
                battleEmbattleController = null;
            }

            // Both factors return to 1, and Time.timeScale is forced to 1 rather than to
            // GlobalData.GameTimeScale.
            SetBattleScale(1);
            SetBattleScalePower(1);
            Time.timeScale = 1;

            // Cancels pending delay calls tagged BATTLE_TAG, such as the wave transition in
            // BattleMaveController.OutEndCall, so they do not run after the controllers are
            // nulled.
            SuperTween.Instance.RemoveWithTag(BATTLE_TAG);

            BattleUniqueSkillEffectController.Instance.Dispose();

            BattleDamageNumNewTool.Instance.Dispose();
            UIBattleBuffHintTool.Instance.Dispose();
            UIBattleHpBarTool.Instance.Dispose();
            UIBattleHpBarBuffUnitPool.Instance.Dispose();
        }
    }
}
