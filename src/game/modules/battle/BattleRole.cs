/*
 * Drives one battle character in the scene. It links the character's data record to an HP bar,
 * buff effects and icons, camera moves, hero sounds and click selection. Init must run first: it
 * adds an extra controller for model types 1 and 2, finds the buff bone and box collider, creates
 * the HP bar and subscribes handlers on the battle view and the collider to named events. After
 * that, RefreshHp turns changes in current HP into bar updates and model animations, and Update
 * keeps buff effects following the role every frame. The skill-circle methods pick circle states
 * from the attack types and the attacking side, AddCommand runs one command at a time, and Dispose
 * tears everything down and destroys the component and its GameObject.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.effect;
using game.common.roleFactory;
using game.data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.battle
{
    public class BattleRole : RoleController
    {
        /// <summary>
        /// The command currently running. AddCommand breaks any previous one before storing the new
        /// one, so at most one is held at a time.
        /// </summary>
        private CommandBase _command;

        private UIBattleHpBarUnit _uiHpBarUnit;

        private GoldRoleController _goldRole;

        private ExpRoleController _expRole;

        public bool IsOwner { get; set; }

        public int PlaceIndex { get; set; }

        public BaseRoleData DataRole { get; set; }

        /// <summary>
        /// Live buff effect for each buff type. Update repositions every entry each frame, and
        /// DestroyBuffEffect and Dispose delete them through EffectManager.
        /// </summary>
        public Dictionary<BuffSubType, EffectUnit> buffEffectUnitDic = new Dictionary<BuffSubType, EffectUnit>();


        /// <summary>
        /// Cleared together with buffEffectUnitDic in Init, DestroyBuffEffect and Dispose, so both
        /// maps start empty at the same points.
        /// </summary>
        public Dictionary<BuffSubType, bool> buffEffectUnitDataDic = new Dictionary<BuffSubType, bool>();

        public GameObject buff_bone;//挂buff特效的节点

        private EffectUnit paralysedEffectUnit;//麻痹特效

        private EffectUnit selectArrow;//选中角色时显示绿色箭头

        private int _changeAngerNumEventIndex = -999;

        private int _curModelIndex = -1;

        /// <summary>
        /// HP value from the last RefreshHp call. The value -1 means it has not been seeded yet, so
        /// the next refresh measures damage from total HP.
        /// </summary>
        private float _preHitHp = -1;

        private BoxCollider box;

        private static readonly Vector3 OutV3 = new Vector3(0, 100000, 0f);

        /// <summary>
        /// Scratch vector that Update overwrites for each buff position before assigning it.
        /// </summary>
        private Vector3 v3 = Vector3.one;

        private HeroCameraObj _heroCameraObj;

        private ModelActiveObj _modelActiveObj;

        private Animator _modleAnimator;

        

        /// <summary>
        /// Prepares the role for battle. It stores identity and data, attaches the model-specific
        /// controller, finds the nodes the rest of the class depends on, creates the HP bar and
        /// registers event handlers.
        /// </summary>
        public void Init(bool isOwner, int placeIndex, BaseRoleData roleData)
        {
            // Resetting the HP sentinel and clearing all three dictionaries means that calling
            // Init again starts from empty buff and damage state.
            _preHitHp = -1;
            buffEffectUnitDic.Clear();
            buffEffectUnitDataDic.Clear();
            _buffIconDic.Clear();
            IsOwner = isOwner;
            PlaceIndex = placeIndex;
            DataRole = roleData;

            // Model type 1 gets a GoldRoleController driven by the Animator on child "zackgold",
            // and type 2 gets an ExpRoleController on "M_machine_01". Any other type adds neither.
            // RefreshHp calls these controllers only for the same two types.
            if (DataRole.ModelObj.model_type == 1) //DO金币
            {
                _goldRole = this.gameObject.AddComponent<GoldRoleController>();
                _modelActiveObj = StaticData.GetData<ModelActiveObj>(DataRole.ModelObj.ID);
                _modleAnimator = PublicTools.FindChild(gameObject, "zackgold").GetComponent<Animator>();
                _goldRole.Init(_modelActiveObj, _modleAnimator);
            }
            else if (DataRole.ModelObj.model_type == 2) //DO经验
            {
                _expRole = this.gameObject.AddComponent<ExpRoleController>();
                _modelActiveObj = StaticData.GetData<ModelActiveObj>(DataRole.ModelObj.ID);
                _modleAnimator = PublicTools.FindChild(gameObject, "M_machine_01").GetComponent<Animator>();
                _expRole.Init(_modelActiveObj, _modleAnimator);
            }

            // Update and the buff effects position themselves against this bone, so the model must
            // contain a child with exactly this name.
            buff_bone = PublicTools.FindChild(gameObject, "Bip001 Spine1");

            // The collider must exist, because the three listeners below are registered on its
            // GameObject.
            box = this.gameObject.GetComponent<BoxCollider>();

            // Must run after DataRole is assigned, because AddHpBar calls RefreshHp, which reads
            // total and current HP.
            AddHpBar();


            // Only this listener's index is kept, and Dispose removes the listener by that index.
            _changeAngerNumEventIndex = SuperFunction.Instance.AddEventListener(BattleManager.Instance.battleView.gameObject, "CHANGE_ANGER_NUM", refreshSkillCircle);

            SuperFunction.Instance.AddEventListener(box.gameObject, "GetMouseButtonDown", clickRole);
            SuperFunction.Instance.AddEventListener(box.gameObject, "change_camera_pos", changeCameraPos);

            SuperFunction.Instance.AddEventListener(box.gameObject, "play_hero_sound", PlayHeroSound);
        }

        private void poseFucusIn(SuperEvent e)
        {
            if (DataRole.teamType == TeamType.mine) 
            {
                Vector3 pos = new Vector3();
                pos.x = this.gameObject.transform.position.x + 11;
                pos.y = this.gameObject.transform.position.y + 4;
                pos.z = this.gameObject.transform.position.z - 5;
                Camera.main.transform.position = pos;
                Camera.main.transform.LookAt(buff_bone.transform);

                Vector3 map_pos = new Vector3();
                map_pos.x = this.gameObject.transform.position.x + 11;
                map_pos.y = this.gameObject.transform.position.y + 2.5f;
                map_pos.z = this.gameObject.transform.position.z - 2.5f;
                var angle = Camera.main.fieldOfView;
                var dir_pos = buff_bone.transform.position;
                var map_rot = new Vector3(dir_pos.x, buff_bone.transform.position.y, buff_bone.transform.position.z);
                var time = float.Parse((string)e.data[0]);
                BattleManager.Instance.battleScene.CameraMoveRotation(time,map_pos, map_rot,angle - 5f);

                this.gameObject.transform.SetParent(DOALayerManager.Instance.MainLayer.transform,false);
                DOALayerManager.Instance.HeroLayer.transform.position = OutV3;
                
                var time2 = time - 0.8f <= 0 ? 0 : time - 1f;
                var info = SuperTween.Instance.DelayCall(time2, () =>
               {
                   if (!string.IsNullOrEmpty(DataRole.Skill_Big_obj.skill_bopian))
                   {
                       var model = new BattleBoPianModel();
                       model.roleImg = DataRole.Skill_Big_obj.skill_bopian;
                       model.nameImg = DataRole.Skill_Big_obj.bopian_name;
                       DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BoPian, model);
                   }
               });
                SuperTween.Instance.SetTag(info, "Battle_tag");

            }
        }

        public void showSelectArrow(bool isShow)
        {
          
        }


        /// <summary>
        /// Applies a camera preset for roles on the mine team only. Extra data entries then chain
        /// timed camera moves through moveToNextCamera.
        /// </summary>
        private void changeCameraPos(SuperEvent e)
        {
            if (DataRole.teamType == TeamType.mine)
            {
                // Every entry must be a string, because the casts throw on any other type. The
                // layout is [cameraId, time1, index1, time2, index2, ...].
                var cameraId = int.Parse((string)e.data[0]);

                SetMainCamera(cameraId);

                if (e.data.Length > 1)
                {
                    // The event data is kept and the pair cursor reset, so moveToNextCamera can
                    // walk the pairs across callbacks.
                    _curCameraData = e.data;
                    _curCameraIndex = 0;
                    moveToNextCamera();
                }
            }
        }

        /// <summary>
        /// Treats every data entry as a sound id and plays them in order. Ids of zero or below are
        /// skipped, so for data ["12", "0", "15"] sounds 12 and 15 play.
        /// </summary>
        private void PlayHeroSound(SuperEvent se)
        {
            var soundId = 0;
            for (var i = 0; i < se.data.Length; i++)
            {
                soundId = Convert.ToInt32(se.data[i]);

                if (soundId > 0)
                {
                    SoundPlay.Instance.PlayEffectByID((int)soundId);
                }
            }
        }

        private object[] _curCameraData;

        private int _curCameraIndex;

        /// <summary>
        /// Reads pair number _curCameraIndex from the stored data: time at 2i+1 and data index at
        /// 2i+2. It passes itself as the completion callback, so each finished move starts the
        /// next. For data of length 5, pairs 0 and 1 run; at i=2 the check 6 &lt; 5 fails and the
        /// chain ends.
        /// </summary>
        private void moveToNextCamera()
        {
            if (_curCameraIndex * 2 + 2 < _curCameraData.Length)
            {
                var time = float.Parse((string)_curCameraData[_curCameraIndex * 2 + 1]);
                var dataIndex = int.Parse((string)_curCameraData[_curCameraIndex * 2 + 2]);
                CameraTool.CameraMoveRotation(Camera.main, time, dataIndex, moveToNextCamera);
            }

            // The cursor advances after the move is started, so the callback reads the following
            // pair.
            _curCameraIndex++;
        }

        /// <summary>
        /// Cancels running camera tweens and snaps the main camera to preset cameraId from
        /// CommonObj record 1. It does nothing when there is no main camera.
        /// </summary>
        private void SetMainCamera(int cameraId)//播放相机动作
        {
            if (Camera.main != null)
            {
                SuperDebug.Log("SetMainCamera + " + cameraId + ";");
                CameraTool.RemoveAllTween();

                int[] list = StaticData.GetData<CommonObj>(1).getCameraByIndex(cameraId);
                // Preset values are stored as thousandths. For example, 2500 becomes 2.5 units;
                // entries 0–2 give position, 3–5 give Euler angles and 9 gives the field of view.
                Camera.main.transform.position = new Vector3(list[0] / 1000f, list[1] / 1000f, list[2] / 1000f);
                Camera.main.transform.eulerAngles = new Vector3(list[3] / 1000f, list[4] / 1000f, list[5] / 1000f);
               CameraTool.SetCameraFieldOfView(Camera.main, list[9] / 1000f);
            }
        }

        /// <summary>
        /// Forwards a click to target selection only while the process controller allows hero
        /// selection and the second data entry is 0. The role's source object is what gets passed.
        /// </summary>
        private void clickRole(SuperEvent e)
        {
            var b = (int)e.data[1];
            SuperDebug.Log("canSelectHero : "+ BattleManager.Instance.battleProcessController.CanSelectHero);
            if (BattleManager.Instance.battleProcessController.CanSelectHero && b == 0)
            {
                BattleManager.Instance.battleSelectTargetController.ClickSelectTarget(this.DataRole.source);
            }
        }

        private void AddHpBar()
        {
            // The bar starts hidden. RefreshHp then seeds the max and current values and the
            // sentinel HP.
            _uiHpBarUnit = UIBattleHpBarTool.Instance.GetHpbar(IsOwner, gameObject);
            _uiHpBarUnit.HpActive = false;
            RefreshHp();
        }

        /// <summary>
        /// Pushes total and current HP to the bar and derives the damage taken since the last call
        /// from _preHitHp. It does nothing before the bar exists.
        /// </summary>
        public void RefreshHp()//刷新HP值
        {
            var hitDamage = 0f;
            if (_uiHpBarUnit != null)
            {
                // On the first call the baseline is total HP, so a role that starts injured
                // reports that gap as damage.
                if (_preHitHp.Equals(-1))
                {
                    _preHitHp = (float) DataRole.getTotalHp();
                }

                // Example: total 1000 and current 1000 give 0; a later call with current 700 gives
                // 300, and the baseline becomes 700. Healing gives a negative value.
                hitDamage = _preHitHp - DataRole.CurrentHp;
                _preHitHp = DataRole.CurrentHp;

                _uiHpBarUnit.MaxHp = (float)DataRole.getTotalHp();
                _uiHpBarUnit.Hp = DataRole.CurrentHp;
                  _uiHpBarUnit.UpdateHpValue();

                // The gold model animates only on positive damage. The experience model is called
                // on every refresh, including zero or negative values.
                if (DataRole.ModelObj.model_type == 1 && hitDamage>0)//DO金币
                {
                    _goldRole.ModelAnimator(DataRole, _uiHpBarUnit.Hp, _uiHpBarUnit.MaxHp, PlaceIndex, hitDamage);
                }
                else if (DataRole.ModelObj.model_type == 2)//DO经验
                {
                    _expRole.ModelAnimator(DataRole, _uiHpBarUnit.Hp, _uiHpBarUnit.MaxHp, PlaceIndex, hitDamage);
                }
            }
        }

        private void DailyModelDebris()
        {
          
        }

        public void refreshSkillCircle(SuperEvent e)
        {
            var angerIndex = (int) e.data[0];
        }

        /// <summary>
        /// Handle of the pending hide timer, with -9999 meaning none is pending.
        /// </summary>
        private int hideRoleHpDelayCall = -9999;

        /// <summary>
        /// Shows the bar only for model type 0 and (re)starts a 1.5 second timer that hides it.
        /// Repeated calls keep the bar up until 1.5 s after the last call.
        /// </summary>
        public void showRoleHp()
        {
            if (this._uiHpBarUnit == null)
                return;

            if(this.DataRole.ModelObj.model_type == 0)
                this._uiHpBarUnit.HpActive = true;

            // Removing the old timer first prevents an earlier call from hiding the bar before the
            // new 1.5 s run out.
            if (hideRoleHpDelayCall != -9999)
            {
                SuperTween.Instance.Remove(hideRoleHpDelayCall);
                hideRoleHpDelayCall = -9999;
            }
            hideRoleHpDelayCall = SuperTween.Instance.DelayCall(1.5f, hideRoleHp);
            SuperTween.Instance.SetTag(hideRoleHpDelayCall, "Battle_tag");
        }

        public void hideRoleHp()
        {
            if (this._uiHpBarUnit == null)
                return;
            this._uiHpBarUnit.HpActive = false;
        }

        /// <summary>
        /// Same visibility rule as showRoleHp but without starting a timer. A hide timer already
        /// pending from showRoleHp still fires.
        /// </summary>
        public void showRoleHpNow()
        {
            if (this._uiHpBarUnit == null)
                return;
            if (this.DataRole.ModelObj.model_type == 0)
                this._uiHpBarUnit.HpActive = true;
        }

        /// <summary>
        /// Chooses circle states from preAttackType and backAttackType. Types 2 and 4 show the big
        /// circle, and when the process state is 2 they hide it again and pick the small circle
        /// from backAttackType. Types 3, 1 and 0 hide the big circle, and the small circle shows
        /// only for backAttackType 3. Unlisted values change nothing.
        /// </summary>
        private void refreshSkillEffectCircle()//刷新光圈和光晕
        {
            if (DataRole.preAttackType == 2)
            {
                //大绝技
                showBigSkillCircle(true);
                // In state 2, backAttackType 3 shows the small circle, 1 hides it, and 0 hides
                // both circles.
                if (BattleManager.Instance.battleProcessController.State == 2)
                {
                    showBigSkillCircle(false);

                    if (DataRole.backAttackType == 3)
                    {
                        ShowSmallSkillCircle(true);
                    }
                    else if (DataRole.backAttackType == 1)
                    {
                        ShowSmallSkillCircle(false);
                    }
                    else if (DataRole.backAttackType == 0)
                    {
                        showBigSkillCircle(false);
                        ShowSmallSkillCircle(false);
                    }
                }
            }
            else if (DataRole.preAttackType == 4)
            {
                //强化绝技
                showBigSkillCircle(true);
                if (BattleManager.Instance.battleProcessController.State == 2)
                {
                    showBigSkillCircle(false);

                    if (DataRole.backAttackType == 3)
                    {
                        ShowSmallSkillCircle(true);
                    }
                    else if (DataRole.backAttackType == 1)
                    {
                        ShowSmallSkillCircle(false);
                    }
                    else if (DataRole.backAttackType == 0)
                    {
                        showBigSkillCircle(false);
                        ShowSmallSkillCircle(false);
                    }
                }
            }
            else if (DataRole.preAttackType == 3)
            {
                //觉醒小绝技
                showBigSkillCircle(false);

                if (DataRole.backAttackType == 3)
                {
                    ShowSmallSkillCircle(true);
                }
                else if (DataRole.backAttackType == 1)
                {
                    ShowSmallSkillCircle(false);
                }
                else if (DataRole.backAttackType == 0)
                {
                    ShowSmallSkillCircle(false);
                }
            }
            else if (DataRole.preAttackType == 1)
            {
                //初始小绝技
                showBigSkillCircle(false);

                if (DataRole.backAttackType == 3)
                {
                    ShowSmallSkillCircle(true);
                }
                else if (DataRole.backAttackType == 1)
                {
                    ShowSmallSkillCircle(false);
                }
                else if (DataRole.backAttackType == 0)
                {
                    ShowSmallSkillCircle(false);
                }
            }
            else if (DataRole.preAttackType == 0)
            {
                //通常攻击
                showBigSkillCircle(false);

                if (DataRole.backAttackType == 3)
                {
                    ShowSmallSkillCircle(true);
                }
                else if (DataRole.backAttackType == 1)
                {
                    ShowSmallSkillCircle(false);
                }
                else if (DataRole.backAttackType == 0)
                {
                    ShowSmallSkillCircle(false);
                }
            }
        }

        /// <summary>
        /// Initial circle state: for the mine team, types 2 and 4 show the big circle and types 3
        /// and 1 hide it and set the small circle from backAttackType. Any other team hides both
        /// circles. Mine-team roles with type 0 or unlisted types are left unchanged.
        /// </summary>
        public void RefreshSkillEffectCircleFirst()
        {
            if (DataRole.teamType == TeamType.mine)
            {
                if (DataRole.preAttackType == 2)
                {
                    showBigSkillCircle(true);
                }
                else if (DataRole.preAttackType == 4)
                {
                    showBigSkillCircle(true);
                }
                else if (DataRole.preAttackType == 3)
                {
                    showBigSkillCircle(false);

                    if (DataRole.backAttackType == 3)
                    {
                        ShowSmallSkillCircle(true);
                    }
                    else if (DataRole.backAttackType == 1)
                    {
                        ShowSmallSkillCircle(false);
                    }
                    else if (DataRole.backAttackType == 0)
                    {
                        ShowSmallSkillCircle(false);
                    }
                }
                else if (DataRole.preAttackType == 1)
                {
                    showBigSkillCircle(false);

                    if (DataRole.backAttackType == 3)
                    {
                        ShowSmallSkillCircle(true);
                    }
                    else if (DataRole.backAttackType == 1)
                    {
                        ShowSmallSkillCircle(false);
                    }
                    else if (DataRole.backAttackType == 0)
                    {
                        ShowSmallSkillCircle(false);
                    }
                }
            }
            else
            {
                showBigSkillCircle(false);
                ShowSmallSkillCircle(false);
            }
        }

        /// <summary>
        /// When SideAttack is 0, mine-team roles get the full refresh and others hide both circles.
        /// For any other SideAttack value the roles are reversed, so only the attacking side shows
        /// circles.
        /// </summary>
        public void RefreshSkillEffectCircle()//刷新光环
        {
            if (BattleManager.Instance.battleProcessController.SideAttack == 0)
            {
                if (DataRole.teamType == TeamType.mine)
                {
                    refreshSkillEffectCircle();
                }
                else
                {
                    showBigSkillCircle(false);
                    ShowSmallSkillCircle(false);
                }
            }
            else
            {
                if (this.DataRole.teamType == TeamType.mine)
                {
                    showBigSkillCircle(false);
                    ShowSmallSkillCircle(false);
                }
                else
                {
                    refreshSkillEffectCircle();
                }
            }
        }

        public void ShowSmallSkillCircle(bool isShow)
        {
           
        }

        public void showBigSkillCircle(bool isShow)
        {
          
        }

        /// <summary>
        /// Every frame, moves each active buff effect so that it follows the role horizontally at a
        /// height taken from buff_bone. Buff types not listed here are not moved.
        /// </summary>
        protected override void Update()
        {
            base.Update();

            foreach (var item in buffEffectUnitDic)
            {
                if (item.Key == BuffSubType.dizzy)
                {
                    // Roles with IDs in these two ranges use a higher offset, 0.7 above the bone
                    // instead of 0.5.
                    if ((7101001 <= DataRole.ID && DataRole.ID <= 7101007) ||
                        (8101001 <= DataRole.ID && DataRole.ID <= 8101007))//码农
                    {
                        v3.Set(this.gameObject.transform.position.x, buff_bone.transform.position.y+0.7f, this.gameObject.transform.position.z);
                    }
                    else
                    {
                        v3.Set(this.gameObject.transform.position.x, buff_bone.transform.position.y+0.5f, this.gameObject.transform.position.z);
                    }
                    item.Value.EffectObj.transform.position = v3;
                }
                else if (item.Key == BuffSubType.silent)
                {
                    v3.Set(this.gameObject.transform.position.x, buff_bone.transform.position.y + 0.8f, this.gameObject.transform.position.z);
                    item.Value.EffectObj.transform.position = v3;
                }
                else if (item.Key == BuffSubType.absorbDamage)
                {
                    v3.Set(this.gameObject.transform.position.x, buff_bone.transform.position.y, this.gameObject.transform.position.z);
                    item.Value.EffectObj.transform.position = v3;
                }else if (item.Key == BuffSubType.paralysed)
                {
                    v3.Set(this.gameObject.transform.position.x, buff_bone.transform.position.y, this.gameObject.transform.position.z);
                    item.Value.EffectObj.transform.position = v3;
                }else if (item.Key == BuffSubType.ghost)//鬼火
                {
                    // Unlike the other buffs, this one takes x and z from the bone as well, so it
                    // sits exactly on buff_bone.
                    v3.Set(this.buff_bone.transform.position.x, this.buff_bone.transform.position.y, this.buff_bone.transform.position.z);
                    item.Value.EffectObj.transform.position = v3;
                }else if(item.Key == BuffSubType.seal)
                {
                    // Silent and seal use the same 0.8 offset above the bone.
                    v3.Set(this.gameObject.transform.position.x, buff_bone.transform.position.y + 0.8f, this.gameObject.transform.position.z);
                    item.Value.EffectObj.transform.position = v3;
                }else if(item.Key == BuffSubType.soulFire)//魂火
                {
                    v3.Set(this.gameObject.transform.position.x, buff_bone.transform.position.y, this.gameObject.transform.position.z);
                    item.Value.EffectObj.transform.position = v3;
                }
            }
        }

        //---------------------------物体相关---------------------------
        public void SetPosition(Vector3 pos)
        {
            this.transform.position = pos;
        }

        public void SetRotation(Vector3 rot)
        {
            this.transform.eulerAngles = rot;
        }

        public void SetScale(Vector3 scale)
        {
            this.transform.localScale = scale;
        }



        //---------------------------指令相关---------------------------
        public void AddCommand(CommandBase hit)
        {
            // Breaks and clears the running command first, so two commands never overlap. Passing
            // null just ends the current one.
            EndCommand();

            _command = hit;
            if (hit != null)
            {
                hit.ExecuteComand();
            }
        }

        /// <summary>
        /// Interrupts the running command through BreakComand before dropping it. RemoveCommand, by
        /// contrast, drops it without interrupting.
        /// </summary>
        public void EndCommand()
        {
            if (_command != null)
            {
                _command.BreakComand();
            }
            RemoveCommand();
        }

        public void RemoveCommand()
        {
            _command = null;
        }

        public bool HasHitCommand()
        {
            return _command != null;
        }

        //---------------------------buff相关---------------------------
        private Dictionary<string, int> _buffIconDic = new Dictionary<string, int>();

        /// <summary>
        /// Reference-counts icons by name. Only the first add creates an icon on the bar, so adding
        /// "x" twice leaves one icon with a count of 2. Requires the HP bar to exist.
        /// </summary>
        public void AddBuffIcon(string buffIconName)
        {
            if (_buffIconDic.ContainsKey(buffIconName))
            {
                _buffIconDic[buffIconName]++;
            }
            else
            {
                _buffIconDic.Add(buffIconName, 1);

                this._uiHpBarUnit.AddOneBuffIcon(buffIconName);
            }
        }

        /// <summary>
        /// Decrements the count and removes the bar icon when the count reaches 0. With count 2,
        /// the first remove keeps the icon and the second removes it. Unknown names are ignored.
        /// </summary>
        public void RemoveBuffIcon(string buffIconName)
        {
            if (_buffIconDic.ContainsKey(buffIconName))
            {
                _buffIconDic[buffIconName]--;

                if (_buffIconDic[buffIconName] <= 0)
                {
                    _buffIconDic.Remove(buffIconName);
                    this._uiHpBarUnit.RemoveOneBuffIcon(buffIconName);
                }
                   
            }
        }

        /// <summary>
        /// Removes every counted icon from the bar whatever its count.
        /// </summary>
        public void RemoveAllBuffIcon()
        {
            foreach (var key in _buffIconDic.Keys)
            {
                this._uiHpBarUnit.RemoveOneBuffIcon(key);
            }

            // Cleared only after the loop, because changing the dictionary while enumerating its
            // keys would throw.
            _buffIconDic.Clear();
        }

        //---------------------------死亡----------------------------------
        public virtual void Die()
        {
            // Hands removal to the battle role controller using this role's place index. The
            // method is virtual, so subclasses can add death behaviour.
            BattleManager.Instance.battleRoleController.RemoveRole(this.PlaceIndex);

        }


        /// <summary>
        /// Deletes every buff effect and empties both buff maps. Buff icons on the HP bar are left
        /// as they are.
        /// </summary>
        public void DestroyBuffEffect()
        {

            foreach (var item in buffEffectUnitDic.Values)
            {
                EffectManager.Instance.DeleteEffect(item);
            }
            buffEffectUnitDic.Clear();
            buffEffectUnitDataDic.Clear();
        }


        /// <summary>
        /// Full teardown. It detaches effect-trigger children before base.Dispose, then deletes
        /// buff effects and the selection arrow, removes the anger listener, returns the HP bar to
        /// its pool tool and drops references.
        /// </summary>
        public override void Dispose()
        {
            /*删除子物体上挂载的特效脚本，不然会导致删除子物体的挂载特效脚本上的实体特效出现异常。常见报错为Check is playing目前已知：一波接一波有超时空爪的敌人，会导致该问题*/
            var childTransform = this.GetComponentsInChildren<EffectTrigger>(true);
            // Parenting to null with worldPositionStays false keeps those children out of the
            // destruction of this hierarchy below.
            for (int i=0;i<childTransform.Length;i++)
            {
                SuperDebug.LogWarning(childTransform[i].transform + "该特效子物体会导致一些恶性的报错");
                childTransform[i].transform.SetParent(null, false);
            }
            base.Dispose();

            foreach (var item in buffEffectUnitDic.Values)
            {
                EffectManager.Instance.DeleteEffect(item);
            }
            buffEffectUnitDic.Clear();
            buffEffectUnitDataDic.Clear();
            _buffIconDic.Clear();

            if (selectArrow != null)
            {
                EffectManager.Instance.DeleteEffect(selectArrow);
                selectArrow = null;
            }

            // Uses the index saved in Init. If Init never ran, the field still holds its initial
            // -999.
            SuperFunction.Instance.RemoveEventListener(_changeAngerNumEventIndex);

            _command = null;
            DataRole = null;
            if (_uiHpBarUnit != null)
            {
                UIBattleHpBarTool.Instance.DeleHpBar(_uiHpBarUnit);
            }
            _uiHpBarUnit = null;

            _goldRole = null;
            
            // Unity performs both destroys at the end of the current frame, so code after this
            // line still runs this frame.
            UnityEngine.Object.Destroy(this);
            UnityEngine.Object.Destroy(this.gameObject);
            SuperDebug.Log("销毁脚本---------------------------------------------------------------------");
        }
    }
}
