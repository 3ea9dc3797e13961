/*
 * Manages the battle roles held in RoleDic, keyed by slot: slots 0–5 are the owner side and 6–11
 * the opponent side. Roles are built from BattleRoleDataManager or TournamentManager data through
 * RoleFactory, then placed by AddRole or TournamentAddRole, which set the slot's position and
 * rotation, mirror opponents, and parent each role to the hero layer. Removal normally disposes
 * the role, but during the demonstration guide, heroes listed in _demonstrationIds are kept and
 * their slots queued in _demonstrationDie until RemoveDemonstrationRole runs. Entry and exit
 * movement runs through a 1.25-second SuperTween from 0 to 1 tagged "Battle_tag", with the
 * caller's callback run at the end. Init must be called first, because it creates RoleDic.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using game.common.manager;
using game.modules.firststart;
using UnityEngine;
using Assets.Scripts.lib.superFunction;
using game.common.config;
using game.common.roleFactory;
using game.common;
using game.modules.battle.Tournament;
using game.common.data;
using game.modules.battle.tournament.view;
using game.data;

namespace game.modules.battle
{
    public class BattleRoleController
    {
        /// <summary>
        /// The loops in this class use the literals 6 and 12 rather than this constant.
        /// </summary>
        public const int MAX_ROLE_COUNT = 12; // 6 slots a side; enemy slots start at 6
        /// <summary>
        /// Maps slot index to role and stays null until Init. AddRole and TournamentAddRole refuse
        /// an occupied slot, so each key holds one role.
        /// </summary>
        public Dictionary<int, BattleRole> RoleDic;
        /// <summary>
        /// Scratch map keyed by hero ID, used only by OppEmbattleChs. It holds opponents lifted off
        /// their slots until each is either reused or disposed.
        /// </summary>
        private Dictionary<int, BattleRole> _tempBattleRoles;

        public Vector3 Left = new Vector3(-10, 0, 0); //进场往左边偏移距离
        public Vector3 Right = new Vector3(10, 0, 0); //进场往右边偏移距离
        /// <summary>
        /// DwaLeft and DwaRight replace Left and Right when BattleType is Ladder, which shortens
        /// the slide from 10 units to 3.
        /// </summary>
        public Vector3 DwaLeft = new Vector3(-3, 0, 0);
        public Vector3 DwaRight = new Vector3(3, 0, 0);

        public Vector3 OwnerRotation = new Vector3(0, 90, 0); //主人方角色朝向
        public Vector3 OppRotation = new Vector3(0, 270, 0); //敌人方角色朝向
        /// <summary>
        /// The x of -1 mirrors opponent models. AddRole multiplies it by ModelScale, so a
        /// ModelScale of 1.5 gives (-1.5, 1.5, 1.5).
        /// </summary>
        public Vector3 OppScale = new Vector3(-1, 1, 1);

        //演示关的ID list
        private List<int> _demonstrationDie = new List<int>();
        /// <summary>
        /// Compared with DataRole.ID in RemoveRole. While GuideDemonstration.isStart is set, roles
        /// with these IDs are not disposed there.
        /// </summary>
        private List<int> _demonstrationIds = new List<int>()
        {
            10281000, 10091000
        };

        public BattleRoleController()
        {
            
        }

        /// <summary>
        /// Replaces RoleDic with an empty dictionary without disposing any roles it held before,
        /// then builds the owner side.
        /// </summary>
        public void Init()
        {
            RoleDic = new Dictionary<int, BattleRole>();
            CreateRole();
        }

        /**创建出场角色**/
        private void CreateRole()
        {
            // Empty owner slots are skipped. For each filled one, initBattleData runs first, the
            // model comes from the factory, and the slot is appended to the name (slot 3 gives
            // "..._3").
            for (int i = 0; i < 6; i++)
            {
                BaseRoleData battleRole = BattleRoleDataManager.Instance.getRoleData(i);
                if (battleRole != null)
                {
                    battleRole.initBattleData();
                    GameObject role = RoleFactory.Instance.GetRole<BattleRole>(battleRole.ModelObj, AnimationClipType.attack);
                    BattleRole br = role.GetComponent<BattleRole>();
                    br.name = br.name + "_" + i;
                    // Placement happens before br.Init, and both receive the same slot and data.
                    AddRole(i, br, true, battleRole);//角色在之前的位置加载
                    br.Init(true, i, battleRole);
                }
            }
            //如果是演示关 就给怒气值
            if (DemonstrationBattleManager.Instance.IsDemonstration)
            {
                for (int i = 0; i < 6; i++)
                {
                    // Reads through BattleManager's controller, not this instance, and gives anger
                    // 999 to every owner role that exists.
                    BattleRole br = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if(br != null)
                        br.DataRole.CurrentAnger = 999;
                }
            }
        }

        //创建演示时候的角色
        public void ChangeDemonstrationOwner(int type)
        {
            // This loop disposes roles directly instead of calling RemoveRole, so demonstration
            // heroes are not postponed here.
            for (int i = 0; i < 6; i++)
            {
                BattleRoleDataManager.Instance.RemoveOwnerData(i);
                if (RoleDic.ContainsKey(i))
                {
                    BattleRole br = RoleDic[i];
                    RoleDic.Remove(i);
                    br.Dispose();
                }
            }
            switch (type)
            {
                case 2 :
                    CreateRoleDemonstration(DemonstrationBattleManager.Instance.HeroList[10101000],1,1000);
                    break;
                case 3:
                    CreateRoleDemonstration(DemonstrationBattleManager.Instance.HeroList[10021000], 0, 0);
                    // Two of the four heroes are built as new GuideHeroData from their IDs, while
                    // the others are taken from HeroList.
                    CreateRoleDemonstration(new GuideHeroData(10091000), 1, 0);
                    CreateRoleDemonstration(DemonstrationBattleManager.Instance.HeroList[10161000], 3, 0);
                    CreateRoleDemonstration(new GuideHeroData(10281000), 4, 0);
                    break;
            }
            BattleManager.Instance.battleView.RefreshHeadToDemonstration();
        }
        /// <summary>
        /// Registers the data under the slot key in both MyRoleDataDic and RoleDataDic before
        /// building the role; ChangeDemonstrationOwner calls RemoveOwnerData for slots 0–5 first.
        /// The anger value is written after Init, so it is the last write to it here.
        /// </summary>
        private void CreateRoleDemonstration(BaseRoleData ownerData,int owner,int value)
        {
            ownerData.initBattleData();
            ownerData.source = owner;
            BattleRoleDataManager.Instance.MyRoleDataDic.Add(owner,ownerData);
            BattleRoleDataManager.Instance.RoleDataDic.Add(owner,ownerData);
            GameObject role = RoleFactory.Instance.GetRole<BattleRole>(ownerData.ModelObj, AnimationClipType.attack);
            BattleRole br = role.GetComponent<BattleRole>();
            br.name = br.name + "_" + owner;
            AddRole(owner, br, true, ownerData);//角色在之前的位置加载
            br.Init(true, owner, ownerData);
            br.DataRole.CurrentAnger = value;
        }
        /**创建魔神角色**/
        public void CreateMaveRole(int type)
        {
            RemoveDemonstrationRole();
            Dictionary<int, BaseRoleData> roleData = null;
            switch (type)
            {
                case 1:
                    roleData = BattleRoleDataManager.Instance.RoleMave1;
                    break;
                case 2:
                    roleData = BattleRoleDataManager.Instance.RoleMave2;
                    break;
                case 3:
                    roleData = BattleRoleDataManager.Instance.RoleMave3;
                    break;
            }
            //创建出场角色
            for (int i = 6; i < 12; i++)
            {
                BaseRoleData battleRole = null;
                // If RemoveRole postpones a demonstration hero, the slot stays occupied, and
                // AddRole below only logs instead of placing the new role.
                RemoveRole(i);//如果这个位置已经有角色了,就把它删除

                if (roleData.ContainsKey(i))
                {
                    battleRole = roleData[i];
                    battleRole.initBattleData();
                    GameObject role = RoleFactory.Instance.GetRole<BattleRole>(battleRole.ModelObj, AnimationClipType.attack);
                    BattleRole br = role.GetComponent<BattleRole>();
                    br.name = br.name + "_" + i;
                    AddRole(i, br, false, battleRole);//角色在之前的位置加载
                    br.Init(false, i, battleRole);
                }
                // Passes null for slots the line-up leaves empty, so the data dictionary follows
                // the new line-up slot by slot.
                BattleRoleDataManager.Instance.ChangeMonsterData(battleRole, i);//修改数据字典
            }
            // In demonstration mode, every enemy on the field gets anger 1000.
            if (DemonstrationBattleManager.Instance.IsDemonstration)
            {
                for (int i = 6; i < 12; i++)
                {
                    BattleRole br = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if (br != null)
                        br.DataRole.CurrentAnger = 1000;
                }
            }
        }
        /**添加角色**/
        public void AddRole(int index, BattleRole role, bool isOwner, BaseRoleData baseRoleData)
        {
            if (!RoleDic.ContainsKey(index))
            {
                GameObject place = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(index);
                RoleDic.Add(index, role);
                role.PlaceIndex = index;
                if (isOwner)
                {
                    role.SetRotation(OwnerRotation);
                    role.SetPosition(place.transform.localPosition);
                }
                else
                {
                    role.SetRotation(OppRotation);
                    role.SetPosition(place.transform.localPosition);
                    role.SetScale(OppScale * baseRoleData.ModelScale);
                }
                // worldPositionStays is false, so the local position copied from the place is kept
                // as the offset under HeroLayer.
                role.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
            }
            else
            {
                SuperDebug.Log("这个位置上已经有角色了,请检查布阵信息是否正确!!!!");
            }
        }
        //删除演示关需要的角色
        public void RemoveDemonstrationRole()
        {
            for (var i = 0; i < _demonstrationDie.Count; i++)
            {
                BattleRole br = RoleDic[_demonstrationDie[i]];
                RoleDic.Remove(_demonstrationDie[i]);
                br.Dispose();
            }
            _demonstrationDie.Clear();
        }
        /**删除角色**/
        public void RemoveRole(int index)
        {
            if (RoleDic.ContainsKey(index))
            {
                BattleRole br = RoleDic[index];
                //如果是演示状态 删除规定英雄 不在布阵中
                if (GuideDemonstration.isStart && _demonstrationIds.IndexOf(br.DataRole.ID) != -1)
                {
                    _demonstrationDie.Add(index);
                }
                else
                {
                    RoleDic.Remove(index);
                    br.Dispose();
                }
            }
        }
        /**根据位置获取角色**/
        public BattleRole GetRoleByIndex(int index)
        {
            if (RoleDic.ContainsKey(index))
            {
                return RoleDic[index];
            }
            else
            {
                return null;
            }
        }
        /**角色入场**/
        public void EnterArena(Action callBack)
        {
            for (int i = 0; i < 12; i++)
            {
                if (RoleDic.ContainsKey(i))
                {
                    BattleRole br = RoleDic[i];
                    br.PlayAnim("standby");
                    br.heroObjConfigId = br.DataRole.ID;
                    br.initMyselfEffect();
                }
            }

            if (callBack != null)
            {
                callBack();
            }
        }
        /**角色出场**/
        public void OutArena(Action callBack)
        {
            RemoveDemonstrationRole();
            Action<float> update = delegate(float value)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (RoleDic.ContainsKey(i))
                    {
                        BattleRole br = RoleDic[i];
                        Vector3 endPos = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(i).transform.position;
                        // Moves in world space through transform.position, while AddRole placed
                        // roles by local position.
                        br.transform.position = endPos + (BattleManager.Instance.BattleType != EBattleType.Ladder ? Right : DwaRight) * value;
                    }
                }
            };
            Action complete = delegate
            {
                RemoveDemonstrationRole();
                for (int i = 0; i < 6; i++)
                {
                    if (RoleDic.ContainsKey(i))
                    {
                        BattleRole br = RoleDic[i];
                        br.CrossFade("standby");
                    }
                }
                if (callBack != null)
                {
                    callBack();
                }
            };
            for (int i = 0; i < 6; i++)
            {
                if (RoleDic.ContainsKey(i))
                {
                    BattleRole br = RoleDic[i];
                    br.PlayAnim("open");
                }
            }
            // The tag lets battle tweens be found as a group by "Battle_tag".
            int twId = SuperTween.Instance.To(0.0f, 1.0f, 1.25f, update, complete);
            SuperTween.Instance.SetTag(twId, "Battle_tag");
        }

        /**角色在入场完成后,再回到原本的位置**/
        public void AtkPostion()
        {
            for (int i = 0; i < 6; i++)
            {
                if (RoleDic.ContainsKey(i))
                {
                    BattleRole br = RoleDic[i];
                    br.SetPosition( BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(i).transform.position);
                    br.CrossFade("standby");
                }
            }
        }
        /**销毁**/
        public void Destroy()
        {
            foreach (BattleRole br in RoleDic.Values)
            {
                br.Dispose();
            }
            RoleDic.Clear();
        }
        /*守擂切换为攻*/
        public void DwaChangeAttack()
        {
            for (int i = 0; i < 6; i++)
            {
                BaseRoleData battleRole = BattleRoleDataManager.Instance.getRoleData(i);
                if (battleRole != null)
                {
                    battleRole.initBattleData();
                    GameObject role = RoleFactory.Instance.GetRole<BattleRole>(battleRole.ModelObj, AnimationClipType.attack);
                    BattleRole br = role.GetComponent<BattleRole>();
                    br.name = br.name + "_" + i;
                    RemoveRole(i);
                    AddRole(i, br, true, battleRole);//角色在之前的位置加载
                    br.Init(true, i, battleRole);
                }
            }
        }
        /*守擂切换为守*/
        public void DwaChangeDef()
        {
            for (int i = 6; i < 12; i++)
            {
                BaseRoleData battleRole = null;
                RemoveRole(i);//如果这个位置已经有角色了,就把它删除
                if (BattleRoleDataManager.Instance.RoleMave1.ContainsKey(i))
                {
                    battleRole = BattleRoleDataManager.Instance.RoleMave1[i];
                    battleRole.initBattleData();
                    GameObject role = RoleFactory.Instance.GetRole<BattleRole>(battleRole.ModelObj, AnimationClipType.attack);
                    BattleRole br = role.GetComponent<BattleRole>();
                    br.name = br.name + "_" + i;
                    RemoveRole(i);
                    AddRole(i, br, false, battleRole);//角色在之前的位置加载
                    br.Init(false, i, battleRole);
                }
                BattleRoleDataManager.Instance.ChangeMonsterData(battleRole, i);//修改数据字典
            }
        }
        /*演练入场*/
        public void DwaEnterArena(bool isLeft, Action callBack)
        {
            var start = isLeft ? 0 : 6;
            var end = isLeft ? 6 : 12;
            Action<float> update = delegate (float value)
            {
                for (int i = start; i < end; i++)
                {
                    if (i < 6)
                    {
                        if (RoleDic.ContainsKey(i))
                        {
                            BattleRole br = RoleDic[i];
                            Vector3 staPos = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(i).transform.position + (BattleManager.Instance.BattleType != EBattleType.Ladder ? Left : DwaLeft);
                            br.transform.position = staPos + (BattleManager.Instance.BattleType != EBattleType.Ladder ? Right : DwaRight) * value;
                        }
                    }
                    else
                    {
                        if (RoleDic.ContainsKey(i))
                        {
                            BattleRole br = RoleDic[i];
                            Vector3 staPos = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(i).transform.position + (BattleManager.Instance.BattleType != EBattleType.Ladder ? Right : DwaRight);
                            // Right + Left and DwaRight + DwaLeft both cancel to zero. So a model
                            // with model_type > 0 sits exactly on its place on every frame instead
                            // of sliding in.
                            if (br.DataRole.ModelObj.model_type > 0)//怪物模型大 位置不同
                            {
                                br.transform.position = staPos + (BattleManager.Instance.BattleType != EBattleType.Ladder ? Left : DwaLeft);
                            }
                            else
                            {
                                br.transform.position = staPos + (BattleManager.Instance.BattleType != EBattleType.Ladder ? Left : DwaLeft) * value;
                            }
                        }
                    }
                }
            };
            Action complete = delegate
            {
                // A one-element array gives the closures a shared mutable counter. It starts at 1
                // as a guard, each posing role adds 1, and the final stopComplete(null) drops the
                // guard. With two posing roles: 1 → 3, the guard call gives 2, and two "pose_stop"
                // events bring it to 0, which runs standby and the callback once.
                int[] poseNum = new int[] {1};
                Action<SuperEvent> stopComplete = delegate(SuperEvent e)
                {
                    poseNum[0]--;
                    // The guard call passes null because it has no listener to remove. Each real
                    // event unregisters its own target.
                    if (e != null) SuperFunction.Instance.RemoveEventListener(e.target, "pose_stop");
                    if (poseNum[0] == 0)
                    {
                        for (int i = start; i < end; i++)
                        {
                            if (RoleDic.ContainsKey(i))
                            {
                                BattleRole br = RoleDic[i];
                                br.CrossFade("standby");
                            }
                        }
                        if (callBack != null)
                        {
                            callBack();
                        }
                    }
                };
                for (int i = start; i < end; i++)
                {
                    if (RoleDic.ContainsKey(i))
                    {

                        // Roles with no enter_arena animation go straight to standby and are not
                        // counted.
                        if (!string.IsNullOrEmpty(RoleDic[i].DataRole.ModelObj.enter_arena))
                        {
                            poseNum[0]++;
                            SuperFunction.Instance.AddEventListener(RoleDic[i].gameObject, "pose_stop", stopComplete);
                            RoleDic[i].PlayAnim(RoleDic[i].DataRole.ModelObj.enter_arena);
                        }
                        else
                        {
                            RoleDic[i].CrossFade("standby");
                        }

                    }
                }
                stopComplete(null);
            };

            // Before the tween starts, each role on the side plays "open", has its config ID set,
            // and gets its own effects set up.
            for (int i = start; i < end; i++)
            {
                if (RoleDic.ContainsKey(i))
                {
                    BattleRole br = RoleDic[i];
                    br.PlayAnim("open");
                    br.heroObjConfigId = br.DataRole.ID;
                    br.initMyselfEffect();
                }
            }
            int twId = SuperTween.Instance.To(0.0f, 1.0f, 1.25f, update, complete);
            SuperTween.Instance.SetTag(twId, "Battle_tag");
        }
        #region 布阵战斗
        /*删除布阵战斗某个位置上的角色*/
        public void TournamentDelRole(int index)
        {
            if (RoleDic.ContainsKey(index))
            {
                if (index < 6)
                {
                    TournamentManager.Instance.TournamentDelRole(RoleDic[index].DataRole as MatchHeroData);
                }
                RoleDic.Remove(index);
            }
            else
            {
                SuperDebug.LogError("这个位置上没有角色了,请检查布阵信息是否正确!!!!");
            }
        }
        /*添加布阵战斗角色:1布阵之前 2战斗之前*/
        public void TournamentAddRole(int index, BattleRole role, bool isOwner)
        {
            if (!RoleDic.ContainsKey(index))
            {
                GameObject place = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(index);
                RoleDic.Add(index, role);
                role.name = role.name + "_" + index;
                role.PlaceIndex = index;
                if (isOwner)
                {
                    TournamentManager.Instance.TournamentAddRole(role.DataRole as MatchHeroData);
                    role.SetRotation(OwnerRotation);
                    role.SetPosition(place.transform.localPosition);
                }
                else
                {
                    role.SetRotation(OppRotation);
                    role.SetPosition(place.transform.localPosition);
                    role.SetScale(OppScale * role.DataRole.ModelScale);
                }
                role.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
            }
            else
            {
                SuperDebug.LogError("这个位置上已经有角色了,请检查布阵信息是否正确!!!!");
            }
        }

        /// <summary>
        /// Rearranges the enemy side to match ids, where ids[i] fills slot i + 6; the list needs at
        /// least six entries, and a value of 0 or less leaves that slot empty. Current enemies are
        /// lifted out by hero ID and reused if their ID appears; other IDs get new
        /// TournamentBattleRole objects.
        /// </summary>
        public void OppEmbattleChs(List<int> ids)
        {
            if (_tempBattleRoles == null) _tempBattleRoles = new Dictionary<int, BattleRole>();
            _tempBattleRoles.Clear();
            for (int i = 6; i < 12; i++)
            {
                if (RoleDic.ContainsKey(i))
                {
                    BattleRole br = RoleDic[i];
                    //移除场上位置信息
                    TournamentDelRole(i);
                    // Keyed by hero ID, so two enemies sharing an ID would collide on this Add.
                    _tempBattleRoles.Add(br.DataRole.ID, br);
                }
            }
            for (var i = 0; i < 6; i++)
            {
                int index = i + 6;
                if (ids[i] > 0)
                {
                    if (_tempBattleRoles.ContainsKey(ids[i]))//在备战的敌人当中
                    {
                        TournamentAddRole(index, _tempBattleRoles[ids[i]], false);
                    }
                    else//不是本来布阵中的数据 重新新建
                    {
                        MatchHeroData ownerHeroData = TournamentManager.Instance.GetOppHeroDataById(ids[i]);
                        GameObject role = RoleFactory.Instance.GetRole<TournamentBattleRole>(ownerHeroData.ModelObj, AnimationClipType.attack);
                        TournamentBattleRole br = role.GetComponent<TournamentBattleRole>();
                        // Init with the hero data runs before TournamentAddRole, which reads
                        // role.DataRole for the scale.
                        br.Init(true, -1, ownerHeroData);
                        br.PlayAnim("standby");
                        TournamentAddRole(index, br, false);
                    }
                }
            }
            // Lifted roles that did not get a slot back are disposed rather than left outside
            // RoleDic.
            foreach (BattleRole oldRole in _tempBattleRoles.Values)
            {
                if (!RoleDic.ContainsValue(oldRole)) oldRole.Dispose();
            }
        }
        //布阵直接战斗 创建敌人角色
        public void StartFightCreateOppRole(List<int> ids)
        {
            for (var i = 0; i < 6; i++)
            {
                int index = i + 6;
                if (ids[i] > 0)
                {
                    MatchHeroData ownerHeroData = TournamentManager.Instance.GetOppHeroDataById(ids[i]);
                    GameObject role = RoleFactory.Instance.GetRole<TournamentBattleRole>(ownerHeroData.ModelObj, AnimationClipType.attack);
                    TournamentBattleRole br = role.GetComponent<TournamentBattleRole>();
                    br.Init(true, -1, ownerHeroData);
                    br.PlayAnim("standby");
                    TournamentAddRole(index, br, false);
                }
            }
        }

        /// <summary>
        /// Expects every role in RoleDic to carry MatchHeroData. Roles not yet marked IsAttack get
        /// initBattleData and, unless isFirst, anger 1000; they are then flagged so later calls
        /// skip them.
        /// </summary>
        public void ChangeHeroDataStatus(bool isFirst)
        {
            foreach (var item in RoleDic.Values)
            {
                MatchHeroData matchHeroData = item.DataRole as MatchHeroData;
                if (!matchHeroData.IsProcess)
                    matchHeroData.IsProcess = false;
                if (!matchHeroData.IsAttack)
                {
                    matchHeroData.initBattleData();
                    if (!isFirst)
                        matchHeroData.CurrentAnger = 1000;//重置怒气值
                    matchHeroData.IsAttack = true;
                }
            }
            // Reads OwnerHeroDatas and OppHeroDatas at indices 0–5, so both need six entries.
            // Every entry not in process gets anger 1000, whatever isFirst is.
            for (int i = 0; i < 6; i++)
            {
                if (!TournamentManager.Instance.OwnerHeroDatas[i].IsProcess)
                {
                    TournamentManager.Instance.OwnerHeroDatas[i].CurrentAnger = 1000;//重置怒气值
                }
                if (!TournamentManager.Instance.OppHeroDatas[i].IsProcess)
                {
                    TournamentManager.Instance.OppHeroDatas[i].CurrentAnger = 1000;//重置怒气值
                }

            }
        }

        #endregion

        //检查是否有角色死亡
        public bool CheckListHasDie()
        {
            foreach (var br in RoleDic.Values)
            {
                if (br.DataRole.IsDead)
                {
                    return true;
                }
            }
            return false;
        }

        //是否是双攻技能
        public bool IsDoubleSkill(FlowData flowData)
        {
            if (flowData.SkillObjData.double_skill > 0)
            {
                SkillDoubleObj skillDoubleObj = StaticData.GetData<SkillDoubleObj>(flowData.SkillObjData.double_skill);
                int startindex = 0;
                int endindex = 0;
                if (flowData.isOwner)
                {
                    startindex = 0;
                    endindex = 6;
                }
                else
                {
                    startindex = 6;
                    endindex = 12;
                }
                for (var i = startindex; i < endindex; i++)
                {
                    BattleRole doubleRole = GetRoleByIndex(i);
                    if (doubleRole != null && !doubleRole.DataRole.IsDead && !doubleRole.DataRole.hasNoHp && doubleRole.DataRole.ID == skillDoubleObj.hero_id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        //获取双攻技能 角色
        public BattleRole GetDoubleRole(FlowData flowData)
        {
            if (flowData.SkillObjData.double_skill > 0)
            {
                SkillDoubleObj skillDoubleObj = StaticData.GetData<SkillDoubleObj>(flowData.SkillObjData.double_skill);
                int startindex = 0;
                int endindex = 0;
                if (flowData.isOwner)
                {
                    startindex = 0;
                    endindex = 6;
                }
                else
                {
                    startindex = 6;
                    endindex = 12;
                }
                for (var i = startindex; i < endindex; i++)
                {
                    BattleRole doubleRole = GetRoleByIndex(i);
                    if (doubleRole != null && doubleRole.DataRole.ID == skillDoubleObj.hero_id)
                    {
                        return doubleRole;
                    }
                }
            }
            return null;
        }
    }
}
