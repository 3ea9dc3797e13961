/*
 * Drives a battle wave by wave, with Mave as the 1-based current wave. StartAttack loads wave 1
 * through ChangeMave and, except in PVT, plays the opening and the role entrance. The entrance
 * callback either starts the process controller at once for server-driven types, or runs an
 * optional plot, a boss warning and a boss introduction that end in BeginPveBattleProcess. When
 * fighting stops, MaveStop either moves to the next wave (exit, tagged delay calls, ChangeMave,
 * re-entry) or ends the fight and restores the time scale. Apart from Mave, all state lives in
 * BattleManager.Instance and static level data.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.effect;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using game.modules.battle.battleview;
using game.modules.battle.plot;
using game.modules.fashion;
using game.modules.firststart;
using UnityEngine;

namespace game.modules.battle
{
    public class BattleMaveController
    {
        /// <summary>
        /// Current wave, 1-based; Mave - 1 indexes scene_place, level_boss_id and avg_wave1_id.
        /// </summary>
        public int Mave;

        public BattleMaveController()
        {
            
        }

        /// <summary>
        /// Called by BattleManager.Init once every controller it uses exists.
        /// </summary>
        public void StartAttack()
        {
            BattleManager.Instance.battleView.OpenOnlyAuto();
            BattleManager.Instance.battleView.ClearUI();

            ChangeMave(1);

            // Demonstration battles use a fixed music ID instead of the level's sound_id.
            if (DemonstrationBattleManager.Instance.IsDemonstration)
            {
                SoundPlay.Instance.PlayMusicByID(2110000);
            }
            else
            {
                SoundPlay.Instance.PlayMusicByID(BattleManager.Instance.battlePanelModel.levelObj.sound_id);
            }

            // PVT skips the opening and the entrance callback and starts its process controller
            // directly; other types show the opening with EnterArenaOk as its callback while the
            // roles enter.
            if (BattleManager.Instance.BattleType == EBattleType.PVT)
            {
                BeginPveBattleProcess();
            }
            else
            {
                BattleManager.Instance.battleView.ShowKaiChang(Mave, EnterArenaOk);
                BattleManager.Instance.battleRoleController.EnterArena(null);
            }
        }

        /// <summary>
        /// Removes per-wave hero buffs, then plays the exit; OutEndCall continues the transition
        /// once the roles have left.
        /// </summary>
        private void ActionNextMave()
        {
            BattleManager.Instance.battleView.OpenOnlyAuto();
            BattleManager.Instance.battleView.HideHeroHeadList();

            RemoveHeroBuff();

            BattleManager.Instance.battleRoleController.OutArena(OutEndCall);
        }

        /// <summary>
        /// Callback for wave 1; unlike MaveEnterOk, it adds no wave energy.
        /// </summary>
        private void EnterArenaOk()
        {
            if (StartAutoAttack())
            {
                ShowHeroIntroView();
            }
        }

        /// <summary>
        /// True once the current wave reaches level_wave_index. With 3 waves, Mave 2 gives false
        /// and Mave 3 gives true.
        /// </summary>
        public bool IsMaveEnd()
        {
            return Mave >= BattleManager.Instance.battlePanelModel.levelObj.level_wave_index;
        }

        /// <summary>
        /// When waves remain, AttackStop 1 moves to the next wave, 2 or 3 stop the fight, and any
        /// other value does nothing. After the last wave the fight always stops. Guide battles, and
        /// PVT after the last wave, also show the process-stop view.
        /// </summary>
        public void MaveStop()
        {
            if (!IsMaveEnd())
            {
                switch (BattleManager.Instance.battleProcessController.AttackStop)
                {
                    case 1:
                        ActionNextMave();
                        break;
                    case 2:
                        AttackEntirelyStop();
                        if (BattleManager.Instance.BattleType == EBattleType.Guide)
                        {
                            BattleManager.Instance.battleView.ShowProcessStop();
                        }
                        break;
                    case 3:
                        AttackEntirelyStop();
                        if (BattleManager.Instance.BattleType == EBattleType.Guide)
                        {
                            BattleManager.Instance.battleView.ShowProcessStop();
                        }
                        break;
                }
            }
            else
            {
                AttackEntirelyStop();
                if (BattleManager.Instance.BattleType == EBattleType.Guide || BattleManager.Instance.BattleType == EBattleType.PVT)
                {
                    BattleManager.Instance.battleView.ShowProcessStop();
                }
            }
        }

        /**
     * 改变波段
     */

        private void ChangeMave(int value)
        {
            BattleManager.BattleStage = 5;
            // Sets BandNum from the wave's round count; only waves 1 to 3 are mapped, and any
            // other value leaves BandNum unchanged.
            switch (value)
            {
                case 1:
                    BattleProcessControllerBase.BandNum = BattleManager.Instance.battlePanelModel.levelObj.round_num_wave1;
                    break;
                case 2:
                    BattleProcessControllerBase.BandNum = BattleManager.Instance.battlePanelModel.levelObj.round_num_wave2;
                    break;
                case 3:
                    BattleProcessControllerBase.BandNum = BattleManager.Instance.battlePanelModel.levelObj.round_num_wave3;
                    break;
            }

            // Mave is updated before ChangeScenePlace and CreateMaveRole because both read it.
            Mave = value;
            BattleManager.Instance.battleView.UpdateMave(Mave, BattleManager.Instance.battlePanelModel.levelObj.level_wave_index);

            ChangeScenePlace();

            if (GuideDemonstration.isStart && value > 1)
            {
                BattleManager.Instance.battleRoleController.ChangeDemonstrationOwner(value);
            }

            // Roles are created before total HP is shown and target selection is reset, since both
            // work on the new wave's roles.
            BattleManager.Instance.battleRoleController.CreateMaveRole(Mave);

            BattleManager.Instance.battleView.ShowTotalHp();

            BattleManager.Instance.battleSelectTargetController.InitSelectTargetEnemy();

            if (DemonstrationBattleManager.Instance.IsDemonstration && value == 3)
            {
                Handheld.PlayFullScreenMovie("cg_bef_2210001.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
            }
        }

        private void ChangeScenePlace()
        {
            // scene_place needs one entry per wave, indexed by Mave - 1.
            BattleManager.Instance.battleScene.SetPlace(BattleManager.Instance.battlePanelModel.levelObj.scene_place[Mave - 1]);
        }

        /// <summary>
        /// Server-driven types (PVP, PVT, GuildBattle, SSAttackReport, WorldBoss) start the process
        /// controller here and return false, which skips the plot and boss introduction; every
        /// other type returns true.
        /// </summary>
        private bool StartAutoAttack()
        {
            if (BattleManager.Instance.BattleType == EBattleType.PVP ||
                BattleManager.Instance.BattleType == EBattleType.PVT ||
                BattleManager.Instance.BattleType == EBattleType.GuildBattle ||
                BattleManager.Instance.BattleType == EBattleType.SSAttackReport ||
                BattleManager.Instance.BattleType == EBattleType.WorldBoss)
            {
                BattleManager.Instance.battleProcessController.Init();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The interim screen shows Mave + 1 while Mave still holds the old wave. After 0.5 s the
        /// roles are repositioned and ChangeMave advances the wave; after 1 s the interim hides,
        /// the heads refresh and the roles enter with MaveEnterOk. Both delays carry BATTLE_TAG, so
        /// BattleManager.Dispose cancels them.
        /// </summary>
        private void OutEndCall()
        {
            BattleManager.Instance.battleView.ClearUI();

            BattleManager.Instance.battleView.ShowInterim(true, Mave + 1);

            int tag = SuperTween.Instance.DelayCall(0.5f, () =>
            {
                BattleManager.Instance.battleRoleController.AtkPostion();

                ChangeMave(Mave + 1);
            });
            SuperTween.Instance.SetTag(tag, BattleManager.BATTLE_TAG);

            int tag2 = SuperTween.Instance.DelayCall(1, () =>
            {
                BattleManager.Instance.battleView.ShowInterim(false, 0);

                BattleManager.Instance.battleView.InitHead(); // 已经包含了刷新波次数算式psp及算式rate

                BattleManager.Instance.battleRoleController.EnterArena(MaveEnterOk);
            });
            SuperTween.Instance.SetTag(tag2, BattleManager.BATTLE_TAG);
        }


        private void RemoveHeroBuff()
        {
            foreach (var heroRoleData in BattleRoleDataManager.Instance.MyRoleDataDic.Values)
            {
                heroRoleData.removeBuffPerBo();
            }
        }

        /// <summary>
        /// Gives each living hero wave_change_energy from common data; this runs only on entry to
        /// waves after the first.
        /// </summary>
        private void AddAngerEveryBo()
        {
            foreach (var heroRoleData in BattleRoleDataManager.Instance.MyRoleDataDic.Values)
            {
                if (!heroRoleData.hasNoHp)
                {
                    heroRoleData.changeAngerNum(StaticData.GetData<CommonObj>(1).wave_change_energy, true, true);
                }
            }
        }

        private void MaveEnterOk()
        {
            if (StartAutoAttack())
            {
                AddAngerEveryBo();

                ShowHeroIntroView();
            }
        }

        /// <summary>
        /// A plot runs first only when avg_wave1_id has an entry for this wave, that entry is
        /// non-zero, and CampaignDataManager has no info for the level. For example, Mave 2 with an
        /// avg_wave1_id of length 1 skips it. Either way, endAction then opens the boss warning if
        /// this wave's level_boss_id is positive, or else starts the fight.
        /// </summary>
        private void ShowHeroIntroView()
        {
            BattleManager.BattleStage = 6;
            var endAction = new System.Action(() =>
            {
                // Checks the model because BattleManager.Dispose nulls it, possibly while a plot
                // is still open.
                if (BattleManager.Instance.battlePanelModel != null)
                {
                    int bossID = BattleManager.Instance.battlePanelModel.levelObj.level_boss_id[Mave - 1];

                    if (bossID > 0)
                    {
                        //boss
                        OpenWarning();
                    }
                    else
                    {
                        BeginPveBattleProcess();
                    }
                }
            });
            if (BattleManager.Instance.battlePanelModel.levelObj.avg_wave1_id.Length >= Mave &&
            BattleManager.Instance.battlePanelModel.levelObj.avg_wave1_id[Mave - 1] != 0 &&
            CampaignDataManager.Instance.GetLevelInfoById(BattleManager.Instance.battlePanelModel.levelObj.ID) == null)
            {
                BattlePlotModel battlePlotModel = new BattlePlotModel();
                battlePlotModel.avgId = BattleManager.Instance.battlePanelModel.levelObj.avg_wave1_id[Mave - 1];
                battlePlotModel.StartAction = () =>
                {
                    BattleManager.Instance.battleView.CloseOnlyAuto();
                };
                battlePlotModel.EndAction = () =>
                {
                    BattleManager.Instance.battleView.OpenOnlyAuto();

                    endAction.Invoke();
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.battlePlotView, battlePlotModel);
            }
            else
            {
                endAction.Invoke();
            }
        }

        private void OpenWarning()
        {
            BattleManager.BattleStage = 7;
            BattleManager.Instance.battleView.ShowBossWaning(WarningStop);
        }

        /// <summary>
        /// The boss close-up plays only when CampaignDataManager has no info for this level;
        /// otherwise the fight starts right away.
        /// </summary>
        private void WarningStop()
        {
            BattleManager.BattleStage = 8;
            if (CampaignDataManager.Instance.GetLevelInfoById(BattleManager.Instance.battlePanelModel.levelObj.ID) == null)
            {
                BattleManager.Instance.IsInBossIntroduce = true;
                DOALayerManager.Instance.HideUI(false);

                int bossID = BattleManager.Instance.battlePanelModel.levelObj.level_boss_id[Mave - 1];
                BattleRole bossRole = null;

                // Non-boss roles are moved to y 100000 to keep them out of the boss shot;
                // HideHeroIntroView later puts every role back at y 0.
                foreach (var role in BattleManager.Instance.battleRoleController.RoleDic.Values)
                {
                    if (role.DataRole.ID != bossID)
                    {
                        role.SetPosition(new Vector3(role.transform.position.x, 100000, role.transform.position.z));
                    }
                    else
                    {
                        bossRole = role;
                    }
                }

                bossRole.transform.localScale = Vector3.one;

                bossRole.PlayAnim("victory");
                BattleManager.Instance.battleScene.SceneLight.enabled = false;
                // The boss's pose_stop event leads to BossPoseStop, which opens the boss info
                // panel.
                SuperFunction.Instance.AddEventListener(bossRole.gameObject, "pose_stop", BossPoseStop);
                CameraTool.BossWainingHeroCamera(bossRole.transform);

                // While the scene light is off, the hero info light takes the scene light's color
                // and intensities.
                BattleManager.Instance.battleView.GetHeroInfoLight().gameObject.SetActive(true);

                BattleManager.Instance.battleView.GetHeroInfoLight().color = BattleManager.Instance.battleScene.SceneLight.color;
                BattleManager.Instance.battleView.GetHeroInfoLight().intensity = BattleManager.Instance.battleScene.SceneLight.intensity;
                BattleManager.Instance.battleView.GetHeroInfoLight().bounceIntensity = BattleManager.Instance.battleScene.SceneLight.bounceIntensity;
            }
            else
            {
                BeginPveBattleProcess();
            }
        }

        private void BossPoseStop(SuperEvent se)
        {
            // The listener is removed first so the handler runs once per introduction.
            SuperFunction.Instance.RemoveEventListener(se.target, "pose_stop", BossPoseStop);
            OpenBossInfo();
        }

        private void OpenBossInfo()
        {
            var monsterId = BattleManager.Instance.battlePanelModel.levelObj.level_boss_id[Mave - 1];
            var data = new HeroIntroViewModel();
            data.monsterObj = StaticData.GetData<MonsterObj>(monsterId);
            data.CallBack = new System.Action(HideHeroIntroView);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.HeroIntro, data);

            // The entry sound comes from the hero tied to the monster's default fashion.
            var _fashionData = FashionTools.GetMonsterDefaultFashionFromConfig(monsterId);
            var obj = StaticData.GetData<HeroObj>(_fashionData.HeroId);
            SoundPlay.Instance.PlayEffectByID(obj.sound_entry_id);

            BattleManager.Instance.battleView.CloseOnlyAuto();
        }

        /// <summary>
        /// Panel callback: restores the lighting, camera parent and role heights, gives the boss
        /// OppScale and its standby animation, then starts the fight.
        /// </summary>
        private void HideHeroIntroView()
        {
            BattleManager.Instance.battleScene.SceneLight.enabled = true;
            BattleManager.Instance.IsInBossIntroduce = false;
            BattleManager.Instance.battleView.GetHeroInfoLight().gameObject.SetActive(false);
            Camera.main.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);

            var monsterId = BattleManager.Instance.battlePanelModel.levelObj.level_boss_id[Mave - 1];
            foreach (var role in BattleManager.Instance.battleRoleController.RoleDic.Values)
            {
                role.SetPosition(new Vector3(role.transform.position.x, 0, role.transform.position.z));
                if (role.DataRole.ID == monsterId)
                {
                    role.transform.localScale = BattleManager.Instance.battleRoleController.OppScale;
                    role.PlayAnim("standby");
                }
            }

            BattleManager.Instance.battleView.OpenOnlyAuto();

            BattleManager.Instance.battleScene.SetBattleSceneCamera();

            DOALayerManager.Instance.HideUI();
            BeginPveBattleProcess();
        }

        private void BeginPveBattleProcess()
        {

            // Three guide step indices re-dispatch RestartGuide on the Guide object before the
            // fight starts.
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10004 || Guide.Instance.nowIndex == 10104 || Guide.Instance.nowIndex == 10325)
                {
                    SuperEvent se = new SuperEvent("RestartGuide");
                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, se);
                }
            }
            BattleManager.BattleStage = 9;
            // Last step shared by the PVE, plot, boss and PVT paths: starts the process
            // controller.
            BattleManager.Instance.battleProcessController.Init();
        }

        /// <summary>
        /// Restores the time scale through BattleManager.SetBattleScaleReturn.
        /// </summary>
        public void AttackEntirelyStop()
        {
            BattleManager.Instance.SetBattleScaleReturn();
        }

        public void Destroy()
        {

        }
    }
}
