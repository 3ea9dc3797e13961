/*
 * Client-side state and network handling for a two-player room battle mode. It keeps the current
 * room, both players' records, the hero pick lists and the battle hero data, and it handles the
 * room's server broadcasts. A match moves through stages that share this state: the match
 * broadcast fills player and hero data, pick and confirm broadcasts move heroes through status 0,
 * 1 and 2, and the status-change broadcast ends picking. After that, embattle-confirm broadcasts
 * start or resume the fight, and the settlement broadcast closes it and updates local standing.
 * During the fight, the client whose record has isOwner equal to 1 turns attack orders and
 * half-round requests into results and sends them back, and every client plays the resulting
 * broadcasts. RegisterServerPush must run and RoomId must be set before broadcasts arrive, since
 * most handlers drop packets whose roomId differs.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using game.common;
using MsgPb;
using jalvonia.game.common.ui;
using game.common.timer;
using game.common.data;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using Assets.Scripts.lib.eventBus;
using System.Xml.Serialization;
using game.data;
using game.modules.battle.Tournament;
using game.modules.battle.Tournament.battleLogic;
using game.modules.phpcount;
using AssemblyCSharp;
using game.CsvObj;

namespace game.modules.battle.tournament.view
{
    /// <summary>
    /// One shared instance, reached through Instance. Throughout, Owner names the local player's
    /// side and Opp names the other side. This holds whichever one the server marks as room owner;
    /// IsHouseOwner reads that mark from OwnerInfo.
    /// </summary>
    public class TournamentManager
    {
        /// <summary>
        /// 有榜的人的数据
        /// </summary>
        public List<MatchHeroData> OwnerHeroDatas;
        /// <summary>
        /// 对家的数据
        /// </summary>
        public List<MatchHeroData> OppHeroDatas;

        /// <summary>
        /// The local player's standing: level, smallLevel, score, win and loss counts, vitality and
        /// claimed vitality ids. SetData and GmRoomInfoChg replace it as a whole, while the
        /// settlement broadcast edits its fields in place. GetRoomSettlement, MatchRoomBcast, the
        /// ranking and the reward helpers read it, so it must be set before they run.
        /// </summary>
        public roomBaseInfo TournamentInfo;

        /// <summary>
        /// 房间信息
        /// </summary>
        public roomplayerinfo OwnerInfo;
        /// <summary>
        /// 和房主对立人的信息
        /// </summary>
        public roomplayerinfo OppInfo;
        /// <summary>
        /// 匹配成功 随机出来的id 
        /// </summary>
        public List<roomHeroInfo> HeroIDs;
        /// <summary>
        /// 选择格斗家的左后时间，如果时间到的话，客户端需要停止心跳包
        /// </summary>
        public ulong SelectEndTime;
        /// <summary>
        /// 当前选择格斗家的人, 客户端在开始选择格斗家还要判断一下，是否当前房间只有两个人 如果是一个人进来的话，是没有房主的，那么轮到那个人，客户端就自动选择格斗家
        /// </summary>
        private ulong turnUserId;
        /// <summary>
        /// 当前这轮能够选择格斗家的个数
        /// </summary>
        private int selectHeroNum;
        /// <summary>
        /// 有榜的人，选择中的格斗家
        /// </summary>
        public List<roomHeroInfo> OwnerHeroList;

        /// <summary>
        /// 对家选择中的格斗家
        /// </summary>
        public List<roomHeroInfo> OppHeroList;

        /// <summary>
        /// 刚刚开始打第一次布阵结束时，设置成true
        /// </summary>
        public bool IsStartBattle;

        /// <summary>
        /// Set from the season reply in OpenTournament and from RetRoomGameTypeChg. In both cases
        /// the raw integer from the server is cast to the enum without a range check.
        /// </summary>
        public TournamentGameType tournamentGameType;

        /// <summary>
        /// 个人排名奖励
        /// </summary>
        private List<TournamentRankingData> _personalReward;

        /// <summary>
        /// 工会排名奖励
        /// </summary>
        private List<TournamentRankingData> _guildReward;

        /// <summary>
        /// 每次刷新数据都设置成false; 当服务器端开始广播布阵变化包的时候设置成true,在客户端刚开打布阵结束的时候设置成false，
        /// </summary>
        public bool IsRecreation;

        /// <summary>
        /// 上次竞技 时间  界面开始那里赋值 结束那里赋值
        /// </summary>
        public long LastBattleTime;
        /// <summary>
        /// 榜长信息
        /// </summary>
        public RetRoomPlayerSeasonInfo RoomPlayerSeasonInfo;
        /// <summary>
        /// 对战结算表数据
        /// </summary>
        private RoomSettlementObj _roomSettlementObj;

        /// <summary>
        /// 是否在结算做滑动动作，同时，在显示该段胜利失败时，该段不能开启
        /// </summary>
        public bool IsResult;

        /// <summary>
        /// 胜利失败的model
        /// </summary>
        public UITournamentFinishModel ResultModel;

        /// <summary>
        /// 房间roomid
        /// </summary>
        public UInt64 RoomId;

        /// <summary>
        /// 当选择完英雄后 选择完英雄这个标记才为false
        /// </summary>
        public bool IsSelectOver;

        /// <summary>
        /// 商店数据
        /// </summary>
        public ResponseCrossSvrShopItemList ShopData;


        #region  单例
        private static TournamentManager _instance;
        /// <summary>
        /// Private, so Instance is the way to get an object. The two pick lists are created here
        /// and this class never reassigns them afterwards; Clear and MatchRoomBcast only empty
        /// them.
        /// </summary>
        private TournamentManager()
        {
            OwnerHeroList = new List<roomHeroInfo>();
            OppHeroList = new List<roomHeroInfo>();
        }

        public static TournamentManager Instance
        {
            get
            {
                // Created on the first read of Instance and reused on every later read, since the
                // static field keeps it.
                return _instance ?? (_instance = new TournamentManager());
            }
            
        }
        #endregion

        public void SetData(roomBaseInfo info)
        {
            // Replaces the whole record. GetRoomSettlement compares its cache with the current
            // level on every call, so a new level here makes the next call look the row up again.
            TournamentInfo = info;
        }

        /// <summary>
        /// 获取RoomSettlement
        /// </summary>
        /// <returns>RoomSettlementObj.</returns>
        public RoomSettlementObj GetRoomSettlement()
        {
            // The cached row is reused only while it matches the current level and smallLevel.
            // Example: the cache holds the row for level 3, small level 2, and the player moves to
            // 3/3, so the table is scanned for the 3/3 row.
            if (_roomSettlementObj == null || _roomSettlementObj.level != TournamentInfo.level || _roomSettlementObj.small_level != TournamentInfo.smallLevel)
            {
                List<RoomSettlementObj> roomSettlementObjs = StaticData.GetList<RoomSettlementObj>();
                foreach (var obj in roomSettlementObjs)
                {
                    if (obj.level == TournamentInfo.level && obj.small_level == TournamentInfo.smallLevel)
                    {
                        // The first matching row wins. If no row matches, nothing is assigned, so
                        // the earlier cached object, or null on the first call, is returned.
                        _roomSettlementObj = obj;
                        break;
                    }
                }
            }
            return _roomSettlementObj;
        }

        /// <summary>
        /// 在开启TouramentView模块的时候 注册相应的逻辑 关闭的时候清除相应的逻辑
        /// </summary>
        public void RegisterServerPush()
        {
            // Sixteen commands, each mapped to a private handler that deserializes the raw bytes
            // itself. All but the GM and game-type handlers compare the packet's roomId with
            // RoomId, so RoomId should hold the current room before these broadcasts arrive.
            NetService.Instance().RegisterFeedback(Command.RET_MATCHROOMBCAST, MatchRoomBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMHEROACTIONBCAST, RetRoomHeroActionBcact);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMHEROCONFIRMBCAST, RetRoomHeroConfirmBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOM_STATUS_CHG, RetRoomStatusChs);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMHEROEMBATTLEBCAST, RetRoomHeroEmbattleBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMHEROEMBATTLECONFIRMBCAST, RetRoomHeroEmbattleConfirmBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMPLAYERPVTATTACKBCAST, RetRoomPlayerPvtAttackBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMPLAYERSKILLSEQBCAST, RetRoomPlayerSkillseqBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMBATTLEOVERBCAST, RetRoomBattleOverBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMSETTLEMENTINFOBCAST, RetRoomSettlementInfoBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMGAMETYPECHG, RetRoomGameTypeChg);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMPLAYERDIALOGBCAST, RoomPlayerDialogBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMPVTCHANGEROUNDBCAST, RoomPvtChangeRoundBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOMBTHALFSEQBCAST, RoomBtHalfSeqBcast);
            NetService.Instance().RegisterFeedback(Command.RET_ROOM_INFO_CHG, GmRoomInfoChg);
            NetService.Instance().RegisterFeedback(Command.RET_AUTOCANCELROOM, AutoCancelRoom);
        }

        /// <summary>
        /// 服务器通知取消房间
        /// </summary>
        /// <param name="msg"></param>
        private void AutoCancelRoom(byte[] msg)
        {
            RetAutoCancelRoom data = ProtobufHelper.DeSerialize<RetAutoCancelRoom>(msg);
            // Packets for other rooms are ignored. For the current room, one SimpleEvent named
            // AutoCancelRoom is dispatched with the payload array { 1 }, and listeners decide what
            // follows.
            if (data.roomId != RoomId)
            {
                return;
            }
            SimpleEvent eventData = new SimpleEvent("AutoCancelRoom");
            eventData.data = new object[] { 1 };
            EventBus.Instance.Dispatch(eventData);
        }

        /// <summary>
        /// 开启或关闭服务器心跳包
        /// </summary>
        public void StartOrStopHeart(bool value)
        {
            // true hands SendHeart to TimerManager through RegisterNotPause, and false removes it
            // through UnRegister with the same method group, so both calls refer to the same
            // callback. RetRoomStatusChs starts it when no pick countdown is running, and the
            // settlement broadcast stops it.
            if (value)
            {
                TimerManager.Instance.RegisterNotPause(SendHeart, 5, true, false);
            }
            else
            {
                TimerManager.Instance.UnRegister(SendHeart);
            }
        }

        /// <summary>
        /// 发送心跳包
        /// </summary>
        private void SendHeart()
        {
            // The request carries no fields. A non-zero retcode is only logged, so a failing
            // heartbeat does not stop the timer.
            RqRoomPlayerHeartBeat req = new RqRoomPlayerHeartBeat();
            DOAService.Instance.CallRemoteNoBlock<RqRoomPlayerHeartBeat>(Command.REQ_ROOMPLAYERHEARTBEAT, req, Command.RET_ROOMPLAYERHEARTBEAT, (msg) =>
            {
                RetRoomPlayerHeartBeat res = ProtobufHelper.DeSerialize<RetRoomPlayerHeartBeat>(msg);
                if (res.retcode != 0)
                {
                    SuperDebug.LogError("心跳包出错 SendHeart");
                }
            });
        }

        /// <summary>
        /// GM工具同步房间信息
        /// </summary>
        /// <param name="msg"></param>
        private void GmRoomInfoChg(byte[] msg)
        {
            RetRoomInfoChg res = ProtobufHelper.DeSerialize<RetRoomInfoChg>(msg);
            // On success, the whole room record from the GM tool replaces TournamentInfo. This
            // handler does not look at roomId.
            if (res.retcode == 0)
            {
                TournamentInfo = res.roominfo;
            }
            else
            {
                SuperDebug.LogError("GM工具报错 GmRoomInfoChg");
            }
        }

        /// <summary>
        /// GM工具返回对战状态
        /// </summary>
        /// <param name="msg"></param>
        private void RetRoomGameTypeChg(byte[] msg)
        {
            RetRoomGameTypeChg res = ProtobufHelper.DeSerialize<RetRoomGameTypeChg>(msg);
            // No retcode or roomId check: every packet of this command overwrites the game type.
            tournamentGameType = (TournamentGameType)res.gameType;
        }

        /// <summary>
        /// 清空上场数据
        /// </summary>
        public void Clear()
        {
            // Resets match-scoped state only. TournamentInfo, RoomId, season info, shop data,
            // LastBattleTime, ResultModel and the game type are kept. The pick lists are emptied
            // in place rather than replaced, so any other holder of those list references also
            // sees them empty.
            OwnerHeroDatas = null;
            OppHeroDatas = null;
            OwnerInfo = null;
            OppInfo = null;
            HeroIDs = null;
            SelectEndTime = 0;
            turnUserId = 0;
            selectHeroNum = 0;
            OwnerHeroList.Clear();
            OppHeroList.Clear();
            IsStartBattle = false;
            IsResult = false;
            IsRecreation = false;
            IsSelectOver = false;
        }

        /// <summary>
        /// 确认布阵的返回协议
        /// </summary>
        /// <param name="msg"></param>
        private void RetRoomHeroEmbattleConfirmBcast(byte[] msg)
        {
            RetRoomHeroEmbattleConfirmBcast data = ProtobufHelper.DeSerialize<RetRoomHeroEmbattleConfirmBcast>(msg);
            if (data.roomId != RoomId)
            {                
                return;
            }
            // A failing retcode is logged and no battle step runs.
            if (data.retcode == 0)
            {
                // The first-round case needs exactly two infos, both at status 5 with
                // curEmbattleStep 1; the fight then starts from scratch. Any other confirm that
                // arrives after IsStartBattle is set counts as a mid-battle re-embattle. Before
                // IsStartBattle is set, other confirms are ignored.
                if (data.infos.Count == 2 && data.infos[0].status == 5 && data.infos[0].curEmbattleStep == 1 && data.infos[1].status == 5&& data.infos[1].curEmbattleStep==1)
                {
                    // FirstRoundOver must run first: it creates the opponent's roles from their
                    // positions and sets IsStartBattle, so later confirms take the re-embattle
                    // branch.
                    FirstRoundOver(data);
                    EmbattleOverStartFight(true);
                }
                else if (IsStartBattle)
                {
                    EmbattleOverStartFight(false);
                }                
            }
            else
            {
                SuperDebug.LogError("确认布阵同步包 RetRoomHeroEmbattleBcast 没有回来");
            }
        }
        
        /// <summary>
        /// 布阵变化返回包
        /// </summary>
        /// <param name="msg"></param>
        private void RetRoomHeroEmbattleBcast(byte[] msg)
        {
            RetRoomHeroEmbattleBcast data = ProtobufHelper.DeSerialize<RetRoomHeroEmbattleBcast>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                // Only the other player's formation changes are applied to the field. A broadcast
                // that carries the local charid is ignored.
                if (data.userId != UserManager.Instance.UserInfo.charid)
                {
                    BattleManager.Instance.battleRoleController.OppEmbattleChs(data.pos);
                }
            }
            else
            {
                SuperDebug.LogError("布阵变化同步包 RetRoomHeroEmbattleBcast 没有回来");
            }
        }
        /// <summary>
        /// 选择格斗家结束同步包;在开打前端点开始按钮的时候需要设置成true
        /// 当两个人都选择玩格斗家的时候也设置成true
        /// </summary>
        /// <param name="msg"></param>
        private void RetRoomStatusChs(byte[] msg)
        {
            RetRoomStatusChg data = ProtobufHelper.DeSerialize<RetRoomStatusChg>(msg);
            if (data.roomId != RoomId)
            {   
                return;
            }
            if (data.retcode == 0)
            {
                //如果不是倒计时 那么直接开启心跳包
                if (Instance.SelectEndTime == 0)
                {
                    // SelectEndTime is 0 when the latest SetTurnUser call received a start time of
                    // 0 or less.
                    StartOrStopHeart(true);
                }                
                // IsSelectOver is raised before SelectOverEvent is dispatched, so listeners
                // already see it set.
                IsSelectOver = true;
                EventBus.Instance.Dispatch("SelectOverEvent");
            }
            else
            {
                SuperDebug.LogError("选择格斗家结束同步包 RetRoomStatusChs 没有回来");
            }            
        }

        /// <summary>
        /// 确认选择同步包 
        /// 如果某个格斗家的状态status 等于 1  的时候，要改成2；
        /// 设置当前选择的人是谁 该轮能选择的个数
        /// 派发更新Tournament UI的事件
        /// </summary>
        /// <param name="msg"></param>
        private void RetRoomHeroConfirmBcast(byte[] msg)
        {
            RetRoomHeroConfirmBcast data = ProtobufHelper.DeSerialize<RetRoomHeroConfirmBcast>(msg);
            if (data.roomId != RoomId)
            {                
                return;
            }
            if (data.retcode == 0)
            {
                // Confirms every pending pick by moving it from status 1 to 2. The pick lists hold
                // the same objects as HeroIDs, so their entries change too. The per-turn counters
                // count only status 1, so they drop back to zero for the next turn.
                foreach (var tempHero in HeroIDs)
                {
                    if (tempHero.status == 1)
                    {
                        tempHero.status = 2;
                    }
                }
                // The new turn holder, allowance and countdown all come from this packet.
                // SetTurnUser dispatches ChangeSelectEvent before SelectHeroEvent is dispatched
                // here.
                SetTurnUser(data.turnUserId, data.selectHeroNum,data.selectStartTime);
                EventBus.Instance.Dispatch("SelectHeroEvent");
            }
            else
            {
                SuperDebug.LogError("确认选择同步包 RetRoomHeroConfirmBcast 没有回来");
            }
        }

        /// <summary>
        /// 选择英雄返回包
        /// 取消英雄，选中英雄以后，需要判断是谁的操作，然后对应分别添加到
        /// </summary>
        /// <param name="msg"></param>
        private void RetRoomHeroActionBcact(byte[] msg)
        {
            RetRoomHeroActionBcast data = ProtobufHelper.DeSerialize<RetRoomHeroActionBcast>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                List<roomHeroInfo> selectheroinfo;
                // Picks go to a list by who made them. The local player's picks go to
                // OwnerHeroList; any other user id, a robot's included, goes to OppHeroList.
                if (data.userId == UserManager.Instance.UserInfo.charid)
                {
                    selectheroinfo = OwnerHeroList;                                   
                }
                else
                {
                    selectheroinfo = OppHeroList;
                }
                //取消英雄
                if (data.cancelHeroid > 0)
                {
                    // A cancel and a pick can arrive in one packet, and the cancel runs first. An
                    // id of 0 or below means no action of that kind. The Remove inside the foreach
                    // is followed at once by break, so the enumerator is never advanced over the
                    // changed list.
                    foreach (var selectedHero in selectheroinfo)
                    {
                        if (selectedHero.heroId == data.cancelHeroid)
                        {
                            selectedHero.status = 0;
                            selectheroinfo.Remove(selectedHero);
                            break;
                        }
                    }
                }
                //选择英雄
                if (data.selectHeroid > 0)
                {
                    // The picked hero is looked up in the shared pool HeroIDs, set to status 1 and
                    // added by reference. A later confirm that sets status 2 on the pool therefore
                    // shows in this list as well. An id missing from the pool changes nothing, but
                    // SelectHeroEvent is still dispatched.
                    foreach (var tempHero in HeroIDs)
                    {
                        if (tempHero.heroId == data.selectHeroid)
                        {
                            tempHero.status = 1;
                            selectheroinfo.Add(tempHero);
                            break;
                        }
                    }
                }
                EventBus.Instance.Dispatch("SelectHeroEvent");
            }
            else
            {
                SuperDebug.LogError("选择英雄同步包 RetRoomHeroActionBcact 没有回来");
            }
        }

        /// <summary>
        /// 房主发送布阵协议
        /// </summary>
        public void OwnerEmbattleChs()
        {
            // Sends the field's left half, slots 0 to 5, as userType 0. Unlike the userType 1 path
            // in SendEmbattleChs, no confirm follows automatically, so OwnerEmbattleConfrim is a
            // separate call.
            SendEmbattleChs(0, GetBattleArray(true));
        }

        /// <summary>
        /// 房主发送确认布阵协议
        /// </summary>
        public void OwnerEmbattleConfrim()
        {
            SendEmbattleConfirm(0);
        }

        /// <summary>
        /// 将界面上的英雄布阵传递给特定的数据，操作操作模式
        /// </summary>
        /// <param name="isLeft">Is left.</param>
        private List<int> GetBattleArray(bool isLeft)
        {
            // Reads six consecutive field slots: 0 to 5 for the left side, 6 to 11 for the right.
            // It returns one role id per slot and 0 for an empty slot, so the list always has six
            // entries in slot order. Example: roles only in slots 0, 2 and 3 give [a, 0, b, c, 0,
            // 0].
            int startIndex = 0;
            int endIndex = 0;
            if (isLeft)
            {
                startIndex = 0;
                endIndex = 6;
            }
            else
            {
                startIndex = 6;
                endIndex = 12;
            }
            List<int> roleIdList = new List<int>();
            for (var i=startIndex;i<endIndex;i++)
            {
                BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                //如果由角色 将roleid 列表列表
                if (battleRole != null)
                {
                    roleIdList.Add(battleRole.DataRole.ID);
                }
                //没有将roleid 设置成0
                else
                {
                    roleIdList.Add(0);
                }
            }
            return roleIdList;
        }

        //其中一方的布阵移动 类型 0 为房主 1 为对家  list 为 roleid
        public void SendEmbattleChs(int usertype, List<int> ids)
        {
            RqRoomHeroEmbattle req = new RqRoomHeroEmbattle();
            // Only the first six ids are sent, so ids needs at least six entries; GetBattleArray
            // supplies exactly six. For userType 1, a successful reply leads straight to
            // SendEmbattleConfirm(1), so that side's formation is confirmed in one step. userType
            // 0 needs its own confirm call.
            req.userType = usertype;
            //保存6个
            for (var i = 0; i < 6; i++)
            {
                req.pos.Add(ids[i]);
            }
            DOAService.Instance.CallRemote<RqRoomHeroEmbattle>(Command.REQ_ROOMHEROEMBATTLE, req, Command.RET_ROOMHEROEMBATTLE, (msg) =>
            {
                RetRoomHeroEmbattle res = ProtobufHelper.DeSerialize<RetRoomHeroEmbattle>(msg);
                if (res.retcode == 0)
                {
                    if (usertype == 1)
                    {
                        SendEmbattleConfirm(usertype);
                    }
                }
                else
                {
                    SuperDebug.LogError("布阵变化 SendEmbattleChs 没有回来");
                }
            });
        }

        /// <summary>
        /// 确认布阵结束的请求
        /// </summary>
        /// <param name="usertype">Usertype.</param>
        public void SendEmbattleConfirm(int usertype)
        {
            RqRoomHeroEmbattleConfirm req = new RqRoomHeroEmbattleConfirm();
            // A successful reply changes nothing locally. The state change is handled by
            // RetRoomHeroEmbattleConfirmBcast when that broadcast arrives; a failing retcode is
            // only logged.
            req.userType = usertype;
            DOAService.Instance.CallRemote<RqRoomHeroEmbattleConfirm>(Command.REQ_ROOMHEROEMBATTLECONFIRM, req, Command.RET_ROOMHEROEMBATTLECONFIRM, (msg) =>
            {
                RetRoomHeroEmbattleConfirm res = ProtobufHelper.DeSerialize<RetRoomHeroEmbattleConfirm>(msg);
                if (res.retcode == 0)
                {
                    
                }
                else
                {
                    SuperDebug.LogError("布阵确认 SendEmbattleConfirm 没有回来");
                }
            });
        }

        public roomHeroInfo GetFirstSelectTempHero()
        {
            // Returns the first of the local player's heroes still at status 1, meaning picked but
            // not yet moved to 2 by a confirm broadcast, or null if there is none.
            roomHeroInfo roomHeroInfo = null;
            foreach (var tempHero in OwnerHeroList)
            {
                if (tempHero.status == 1)
                {
                    roomHeroInfo = tempHero;
                    break;
                }
            }
            return roomHeroInfo;
        }
        /// <summary>
        /// 获得已选择的临时格斗家的个数
        /// </summary>
        public int GetSelectTempHeroNum()
        {
            // Counts the local player's picks still at status 1. Confirmed picks at status 2 are
            // left out, so the count starts again from zero each turn.
            int tempNum = 0;
            foreach (var tempHero in OwnerHeroList)
            {
                if (tempHero.status == 1)
                {
                    tempNum++;
                }
            }
            return tempNum;
        }

        /// <summary>
        /// 匹配成功的同步包
        /// </summary>
        /// <param name="msg"></param>
        private void MatchRoomBcast(byte[] msg)
        {
            RetMatchRoomBcast data = ProtobufHelper.DeSerialize<RetMatchRoomBcast>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                // Clear wipes the previous match before anything is filled in. This also resets
                // IsRecreation before it is worked out again below.
                Clear();
                OwnerHeroList.Clear();
                OppHeroList.Clear();
                // Only status 2 on the first player record counts as matched. Any other value
                // leaves the state cleared and dispatches nothing.
                long status = data.roomplayerinfos[0].status;
                //如果匹配上了
                if (status == 2)
                {
                    //如果场数到了，那么需要同步本地的属性
                    RoomCommonObj obj = StaticData.GetData<RoomCommonObj>(1);
                    // IsRecreation is set once the player's battle count reaches effective_score
                    // from the first RoomCommonObj row. Example: with effective_score 10, a
                    // curBattleCnt of 10 or more makes it true, and the settlement handler then
                    // skips updating local standing and reporting the score.
                    int effectScore = obj.effective_score;
                    if (effectScore <= TournamentInfo.curBattleCnt)
                    {
                        IsRecreation = true;
                    }
                    //先找出自己，作为房主记录下来
                    if (data.roomplayerinfos[0].userId == UserManager.Instance.UserInfo.charid)
                    {
                        // Owner is whichever record carries the local charid, whatever its isOwner
                        // flag says. Indices 0 and 1 are both read, so the broadcast must carry
                        // two records.
                        OwnerInfo = data.roomplayerinfos[0];
                        OppInfo = data.roomplayerinfos[1];
                    }
                    else
                    {
                        OwnerInfo = data.roomplayerinfos[1];
                        OppInfo = data.roomplayerinfos[0];
                    }
                    // Keeps the packet's list object itself. The pick and confirm handlers later
                    // write their status changes into these same entries.
                    HeroIDs = data.roomHeroInfos;
                    // The turn holder and countdown are set before MatchSuccEvent, so listeners
                    // see the first turn already in place.
                    SetTurnUser(data.turnUserId, data.selectHeroNum, data.selectStartTime);
                    EventBus.Instance.Dispatch("MatchSuccEvent");
                }
            }
            else
            {
                SuperDebug.LogError("[匹配成功的同步包 RetMatchRoom 没有回来");
            }
        }

        /// <summary>
        /// 开始战斗
        /// </summary>
        public void StartBattle()
        {
            // Builds both sides' battle data in pairs from the first six entries of each pick
            // list, so each list needs at least six heroes. A hero gets the player's power when
            // the player record lists it; otherwise it gets power 0 and playerHasThisHero false.
            // The player's score is copied onto every hero.
            OwnerHeroDatas = new List<MatchHeroData>();
            OppHeroDatas = new List<MatchHeroData>();
            for (var i = 0; i < 6; i++)
            {
                MatchHeroData ownerHeroData = new MatchHeroData(OwnerHeroList[i].heroId);
                roomPlayerHero roomPlayerHero = GetPlayerHero(true, ownerHeroData.ID);
                if (roomPlayerHero == null)
                {
                    ownerHeroData.playerHasThisHero = false;
                    ownerHeroData.heroFightPower = 0;
                }
                else
                {
                    ownerHeroData.playerHasThisHero = true;
                    ownerHeroData.heroFightPower = roomPlayerHero.power;
                }
                ownerHeroData.IsMonster = false;
                ownerHeroData.TourmamentScore = OwnerInfo.score;
                OwnerHeroDatas.Add(ownerHeroData);
                MatchHeroData oppHeroData = new MatchHeroData(OppHeroList[i].heroId);
                oppHeroData.TourmamentScore = OppInfo.score;
                roomPlayerHero = GetPlayerHero(false, oppHeroData.ID);
                if (roomPlayerHero == null)
                {
                    oppHeroData.playerHasThisHero = false;
                    oppHeroData.heroFightPower = 0;
                }
                else
                {
                    oppHeroData.playerHasThisHero = true;
                    oppHeroData.heroFightPower = roomPlayerHero.power;
                }
                // Only opponent heroes can be marked IsMonster, and only when the opponent's
                // userType makes OppIsRobot true.
                oppHeroData.IsMonster = OppIsRobot();
                OppHeroDatas.Add(oppHeroData);
            }

            // The loading model receives the two lists by reference, so later edits to their
            // entries, such as IsProcess, show through it as well. The level data is
            // CustomeLevelObj row 9000001.
            BattleTournamentLoadingModel battleLoadingModel = new BattleTournamentLoadingModel();
            battleLoadingModel.OwnerDatas = OwnerHeroDatas;
            battleLoadingModel.OppDatas = OppHeroDatas;
            battleLoadingModel.levelObj = StaticData.GetData<CustomeLevelObj>(9000001);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.PVTLoading, battleLoadingModel, false);
        }

        /// <summary>
        /// 推送战斗 开启战斗
        /// </summary>
        /// <param name="data"></param>
        private void FirstRoundOver(RetRoomHeroEmbattleConfirmBcast data)
        {
            // The opponent's info is the one whose userId is not the local charid. Its positions
            // are used to create the opponent's roles on the field.
            IsStartBattle = true;
            roomHeroEmbattleConfirmInfo info = null;
            //如果是对家发过来的数据
            if (data.infos[0].userId != UserManager.Instance.UserInfo.charid)
            {
                info = data.infos[0];
            }
            else
            {
                info = data.infos[1];
            }
            BattleManager.Instance.battleRoleController.StartFightCreateOppRole(info.pos);
        }

        /// <summary>
        /// 第一次布阵结束后开始打
        /// 当服务器端发布显示布阵结束同步包的时候开始战斗
        /// </summary>
        /// <param name="isFirst"></param>
        public void EmbattleOverStartFight(bool isFirst)
        {
            // A fixed sequence runs on BattleManager and is shared by both paths. isFirst changes
            // only the argument to ChangeHeroDataStatus and the final step: StartProcess for the
            // first formation, MidwayChangeEmbattleEnd for a re-embattle.
            BattleManager.Instance.battleView.ShowBattleHint(0);
            //赋值数据
            BattleRoleDataManager.Instance.SetPvtRoleData();
            //阵营整体血量UI刷新
            BattleManager.Instance.battleView.ShowTotalHp();
            //开始选人
            BattleManager.Instance.battleRoleController.ChangeHeroDataStatus(isFirst);
            //关闭选人界面
            BattleManager.Instance.battleView.EmbattleStopToBattle();
            //刷新头像列表
            BattleManager.Instance.battleView.BattleStartRefreshHeadList();
            //如果是第一次 设置开始流程
            if (isFirst)
            {
                BattleManager.Instance.battleProcessController.StartProcess();
            }
            //如果是换人那里的重布阵，结束
            else
            {
                BattleManager.Instance.battleProcessController.MidwayChangeEmbattleEnd();
            } 
        }

        /// <summary>
        /// 设置当前选择阶段的各种数据
        /// </summary>
        private void SetTurnUser(UInt64 userid, int num,long st)
        {
            // The turn holder and allowance are stored as given, and ChangeSelectEvent is
            // dispatched on every call.
            turnUserId = userid;
            selectHeroNum = num;
            // A positive start time gets select_hero_tm from the first RoomCommonObj row added to
            // it. Example: st 1000 and select_hero_tm 30 give SelectEndTime 1030. A start time of
            // 0 or less stores 0, meaning no countdown.
            if(st>0){
				SelectEndTime = (UInt64)st + (UInt64)StaticData.GetData<RoomCommonObj>(1).select_hero_tm;
			}else
            {
                SelectEndTime = 0;
            }            
            EventBus.Instance.Dispatch("ChangeSelectEvent");
        }
        /// <summary>
        /// 是否轮眀到选择格斗家
        /// </summary>
        /// <returns><c>true</c>, if select hero was ised, <c>false</c> otherwise.</returns>
        public bool IsSelectHero()
        {
            // True only while the turn holder id from the last SetTurnUser call equals the local
            // charid.
            return turnUserId == UserManager.Instance.UserInfo.charid;
        }

        public bool IsSelectHeroMax()
        {
            // Exact equality with the allowance: with an allowance of 2, it is true after exactly
            // two status-1 picks and false after one.
            return GetSelectTempHeroNum() == selectHeroNum;
        }

        public int GetCanSelectNum()
        {
            return selectHeroNum;
        }

        public int GetOwnerCanSelectHeroNum()
        {
            // Picks the local player has left this turn. Example: an allowance of 3 with one
            // pending pick leaves 2.
            return selectHeroNum - GetSelectTempHeroNum();
        }

        public int GetOppCanSelectHeroNum()
        {
            // The same count for the opponent, taken from OppHeroList entries still at status 1.
            int oppTempHeroNum = 0;
            foreach (var tempHero in OppHeroList)
            {
                if (tempHero.status == 1)
                {
                    oppTempHeroNum++;
                }
            }
            return selectHeroNum - oppTempHeroNum;
        }

        /// <summary>
        /// 房主是否先攻
        /// </summary>
        /// <returns><c>true</c>, if left firstly was ised, <c>false</c> otherwise.</returns>
        public bool IsLeftFirstly()
        {
            // The side with the strictly greater firstAct goes first, so equal values return
            // false. SendBattleResult uses this result to break a full tie, and the score report
            // sends 1 or 2 from it.
            return OwnerInfo.firstAct > OppInfo.firstAct;
        }

        /// <summary>
        /// 天梯设置某格斗家不预选
        /// </summary>
        /// <param name="data">Data.</param>
        public void TournamentDelRole(MatchHeroData data)
        {
            // IndexOf finds the entry by reference in OwnerHeroDatas. An object that is not in the
            // list passes -1 to RefreshTournamentHead.
            data.IsProcess = false;
            BattleManager.Instance.battleView.RefreshTournamentHead(OwnerHeroDatas.IndexOf(data));

        }

        public void TournamentAddRole(MatchHeroData data)
        {
            // Counterpart of TournamentDelRole: it sets IsProcess back to true and refreshes the
            // head icon at the hero's index in OwnerHeroDatas.
            data.IsProcess = true;
            BattleManager.Instance.battleView.RefreshTournamentHead(OwnerHeroDatas.IndexOf(data));
        }

        public bool OppCanEmbattle()
        {
            // True only when at least one opponent hero is both IsProcess and alive; otherwise
            // false is returned before the second loop. An empty list gives false.
            bool canEmbattle = false;
            foreach (var roleData in OppHeroDatas)
            {
                if (roleData.IsProcess && !roleData.IsDead)
                {
                    canEmbattle = true;
                }
            }
            if (!canEmbattle)
            {
                return false;
            }
            foreach (var roleData in OppHeroDatas)
            {
                if (!roleData.IsDead)
                {
                    canEmbattle = true;
                    break;
                }
            }
            return canEmbattle;
        }

        public bool OwnerCanEmbattle()
        {
            // The same rule for the local player's heroes: at least one of them must be both
            // IsProcess and not dead.
            bool canEmbattle = false;
            foreach (var roleData in OwnerHeroDatas)
            {
                if (roleData.IsProcess && !roleData.IsDead)
                {
                    canEmbattle = true;
                }
            }
            if (!canEmbattle)
            {
                return false;
            }
            foreach (var roleData in OwnerHeroDatas)
            {
                if (!roleData.IsDead)
                {
                    canEmbattle = true;
                    break;
                }
            }
            return canEmbattle;
        }


        public int OwnerProcessNum()
        {
            // Counts heroes that are marked IsProcess and still alive. A dead hero stops counting
            // even while it is still marked.
            int number = 0;
            foreach (var roleData in OwnerHeroDatas)
            {
                if (roleData.IsProcess && !roleData.IsDead)
                {
                    number++;
                }
            }
            return number;
        }

        public bool OwnerProcessMax()
        {
            // Cap of four: true once four or more live heroes are marked. Example: 4 marked and
            // alive returns true, 3 returns false.
            return OwnerProcessNum() >= 4;
        }

        public int OppProcessNum()
        {
            int number = 0;
            foreach (var roleData in OppHeroDatas)
            {
                if (roleData.IsProcess && !roleData.IsDead)
                {
                    number++;
                }
            }
            return number;
        }

        public bool OppProcessMax()
        {
            // Same cap of four, applied to the opponent's live marked heroes.
            return OppProcessNum() >= 4;
        }

        /// <summary>
        /// 根据一个OwnerHeroDatas Index 获取MatchHeroData
        /// </summary>
        /// <returns>The owner hero data by index.</returns>
        /// <param name="index">Index.</param>
        public MatchHeroData GetOwnerHeroDataByIndex(int index)
        {
            // No bounds check. After StartBattle the valid indices are 0 to 5, and anything else
            // throws.
            return OwnerHeroDatas[index];
        }
        /// <summary>
        /// 通过ID获取相应的对家的数据
        /// </summary>
        public MatchHeroData GetOppHeroDataById(int id)
        {
            // Linear search by ID. It returns the first match, or null when the id is not among
            // the opponent's heroes.
            MatchHeroData heroData = null;
            foreach (var hero in OppHeroDatas)
            {
                if (hero.ID == id)
                {
                    heroData = hero;
                    break;
                }
            }
            return heroData;
        }

        public bool OppIsRobot()
        {
            // Drives IsMonster in StartBattle, the user id for right-side orders and half rounds,
            // and whether the client reacts to its own attacker-change broadcast.
            return OppInfo.userType == 1;
        }

        /// <summary>
        /// 通过玩家的heroId 获取特定的模型
        /// </summary>
        /// <returns>The player hero.</returns>
        /// <param name="isOwner">If set to <c>true</c> is owner.</param>
        /// <param name="heroid">Heroid.</param>
        public roomPlayerHero GetPlayerHero(bool isOwner,int heroid)
        {
            // Searches the chosen player's playerHeros for the hero id and returns the first match
            // or null. StartBattle treats null as the player not owning that hero.
            roomPlayerHero playerHero = null;
            roomplayerinfo roomplayerinfo = isOwner ? OwnerInfo : OppInfo;
            foreach (var hero in roomplayerinfo.playerHeros)
            {
                if (hero.heroId == heroid)
                {
                    playerHero = hero;
                    break;
                }
            }
            return playerHero;
        }

        /// <summary>
        /// 由流程数据转化成本地数据 
        /// </summary>
        /// <param name="skillSeq">Skill seq.</param>
        public FlowData AnalyzeSkillSeq(SkillSeq skillSeq)
        {
            //出手角色按照正常顺序
            skillSeq.from = TransferSource(skillSeq.from);
            //效果内的各个对象需要按照本方偏移转化
            int countEf = skillSeq.efs.Count;
            // Every slot index in the sequence goes through TransferSource, so the whole sequence
            // is rewritten in place into the local side's view. This covers effect targets,
            // ability-damage targets, buff adds, buff effects, buff removals and the revive list.
            // For the house owner nothing changes.
            for (var i = 0; i < countEf; i++)
            {
                effect effect = skillSeq.efs[i];
                effect.targetid = TransferSource(effect.targetid);
                for (var j = 0; j < effect.abdmg.Count; j++)
                {
                    effect.abdmg[j].targetid = TransferSource(effect.abdmg[j].targetid);
                }
            }
            //技能前得buff方位也需要转化
            int countPre = skillSeq.buf_pre.Count;
            for (var i = 0; i < countPre; i++)
            {
                buffadd add = skillSeq.buf_pre[i];
                add.targetid = TransferSource(add.targetid);
            }
            //技能后得buff方位也需要
            int countBack = skillSeq.buf_back.Count;
            for (var i = 0; i < countBack; i++)
            {
                buffadd add = skillSeq.buf_back[i];
                add.targetid = TransferSource(add.targetid);
            }

            int countEftPre = skillSeq.eft_pre.Count;
            for (var i = 0; i < countEftPre; i++)
            {
                bufect add = skillSeq.eft_pre[i];
                add.targetid = TransferSource(add.targetid);
            }

            int countEftBack = skillSeq.eft_back.Count;
            for (var i = 0; i < countEftBack; i++)
            {
                bufect add = skillSeq.eft_back[i];
                add.targetid = TransferSource(add.targetid);
            }

            int countDelPre = skillSeq.bufdel_pre.Count;
            for (var i = 0; i < countDelPre; i++)
            {
                buffdel add = skillSeq.bufdel_pre [i];
                add.targetid = TransferSource(add.targetid);
            }

            int countDelBack = skillSeq.bufdel_back.Count;
            for (var i = 0; i < countDelBack; i++)
            {
                buffdel add = skillSeq.bufdel_back[i];
                add.targetid = TransferSource(add.targetid);
            }

            int countrelivelist = skillSeq.relivelist.Count;
            for (var i = 0; i < countrelivelist; i++)
            {
                skillSeq.relivelist[i] = TransferSource(skillSeq.relivelist[i]);
            }

            // The converted SkillSeq object itself is wrapped, so the caller's object stays in the
            // local view. For a non-owner, a second pass over the same object would swap the
            // halves back.
            FlowData flowData = new FlowData();
            flowData.setPvpFlowData(skillSeq);
            return flowData;
        }

        public int TransferSource(int source)
        {
            // Slots 0 to 5 are one side and 6 to 11 the other. The house owner's client keeps the
            // server's indices, and the other client swaps halves so its own heroes appear on the
            // left. Example for a non-owner: 2 becomes 8 and 9 becomes 3. Applying the swap twice
            // gives back the original index for 0 to 11.
            if (IsHouseOwner())
            {
                return source;
            }
            else
            {
                if (source < 6)
                {
                    return source + 6;
                }
                else
                {
                    return source - 6;
                }
            }
        }

        /// <summary>
        /// 发送操作指令
        /// </summary>
        /// <param name="data">Data.</param>
        public void SendOperationalOrder(pvtattack data,bool isLeft)
        {
            RoomPlayerPvtattack req = new RoomPlayerPvtattack();
            // With isLeft, the order is sent as the local player. Otherwise, when the opponent is
            // a robot, it is sent with the robot's userId.
            if (isLeft)
            {
                req.userId = UserManager.Instance.UserInfo.charid;
            }
            else
            {
                if (OppIsRobot())
                {
                    req.userId = OppInfo.userId;
                }
                //理论 传入flase 的时候是机器人
                else
                {
                    SuperDebug.Log("发送操作指令->不是机器人不应该走到这里");                    
                }
            }
            req.attackInfo = data;
            // The reply is checked only for logging. The order's outcome comes back through
            // RetRoomPlayerPvtAttackBcast and then RetRoomPlayerSkillseqBcast.
            DOAService.Instance.CallRemoteNoBlock<RoomPlayerPvtattack>(Command.REQ_ROOMPLAYERPVTATTACK, req, Command.RET_ROOMPLAYERPVTATTACK, (msg) =>
            {
                RetRoomPlayerPvtattack res = ProtobufHelper.DeSerialize<RetRoomPlayerPvtattack>(msg);
                if (res.retcode == 0)
                {

                }
                else
                {
                    SuperDebug.LogError("发送操作指令 SendOperationalOrder 没有回来");
                }
            });
        }
        /// <summary>
        /// 操作指令的返回广播包
        /// </summary>
        /// <param name="msg">Message.</param>
        private void RetRoomPlayerPvtAttackBcast(byte[] msg)
        {
            // Only the house owner's client processes orders: it turns the broadcast attackInfo
            // into a SkillSeq with PVTFlowData and sends that back through SendAttackFlowData.
            // Other clients return without reading the packet and wait for the skill-sequence
            // broadcast.
            if (IsHouseOwner())
            {
                RoomPlayerPvtattack data = ProtobufHelper.DeSerialize<RoomPlayerPvtattack>(msg);
                if (data.roomId != RoomId)
                {
                    return;
                }
                if (data.retcode == 0)
                {
                    PVTFlowData flowData = new PVTFlowData();
                    SkillSeq skillSeq = flowData.initData(data.attackInfo);
                    SendAttackFlowData(skillSeq);
                }
                else
                {
                    SuperDebug.LogError("指令同步包 RetRoomPlayerPvtAttackBcast 没有回来");
                }
            }
        }

        /// <summary>
        /// 发送战斗数据
        /// </summary>
        /// <param name="ss">Ss.</param>
        public void SendAttackFlowData(SkillSeq ss)
        {
            // Sent by the house owner after it computes an order. Clients in the room then receive
            // the sequence in RetRoomPlayerSkillseqBcast.
            RoomPlayerSkillseq req = new RoomPlayerSkillseq();
            req.skillSeq = ss;
            DOAService.Instance.CallRemoteNoBlock<RoomPlayerSkillseq>(Command.REQ_ROOMPLAYERSKILLSEQ, req, Command.RET_ROOMPLAYERSKILLSEQ, (msg) =>
            {
                RetRoomPlayerSkillseq res = ProtobufHelper.DeSerialize<RetRoomPlayerSkillseq>(msg);
                if (res.retcode == 0)
                {

                }
                else
                {
                    SuperDebug.LogError("发送战斗数据 SendAttackFlowData 没有回来");
                }
            });
        }

        /// <summary>
        /// Flows the data.
        /// 接收FlowData的同步包
        /// </summary>
        /// <param name="msg">Message.</param>
        private void RetRoomPlayerSkillseqBcast(byte[] msg)
        {
            RoomPlayerSkillseq data = ProtobufHelper.DeSerialize<RoomPlayerSkillseq>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                // The sequence goes to the battle process as received; no slot conversion happens
                // in this handler.
                BattleManager.Instance.battleProcessController.OperationFlowData(data.skillSeq);
            }
            else
            {
                SuperDebug.LogError("FlowData的同步包RetRoomPlayerSkillseqBcast 没有回来");
            }
        }
        #region 换人相关代码
        /// <summary>
        /// 发送半回合 声明方 为左侧
        /// </summary>
        /// <param name="isRight">If set to <c>true</c> is right.</param>
        public void SendHalfRound(bool isRight)
        {
            // Both branches put the local charid in userId, and only isPlayer differs. It is false
            // when the right side asks and the opponent is a robot. GenerateRoundData reads that
            // case as the right half, 6 to 11, even though the id is the local player's.
            RoomPvtChangeRound req = new RoomPvtChangeRound();
            PvtChangeRound data = new PvtChangeRound();
            //如果是对家 而且有机器人 声明方为机器人
            if (isRight && OppIsRobot())
            {
                data.userId = UserManager.Instance.UserInfo.charid;
                data.isPlayer = false;
            }
            //默认为自己声明
            else
            {
                data.userId = UserManager.Instance.UserInfo.charid;
                data.isPlayer = true;
            }
            req.pvtChangeRound = data;
            DOAService.Instance.CallRemote<RoomPvtChangeRound>(Command.REQ_ROOMPVTCHANGEROUND, req, Command.RET_ROOMPVTCHANGEROUND, (msg) =>
            {
                RetRoomPvtChangeRound res = ProtobufHelper.DeSerialize<RetRoomPvtChangeRound>(msg);
                if (res.retcode == 0)
                {                    
                }
                else
                {
                    SuperDebug.LogError("发送半回合指令 SendHalfRound 没有回来");
                }
            });
        }
        /// <summary>
        /// 对半回合的请求 的返回广播包
        /// </summary>
        private void RoomPvtChangeRoundBcast(byte[] msg)
        {
            // House-owner only, like the attack broadcast: the owner builds the half-round data
            // from its own role state and sends it. The other client waits for RoomBtHalfSeqBcast.
            if (IsHouseOwner())
            {
                RoomPvtChangeRound data = ProtobufHelper.DeSerialize<RoomPvtChangeRound>(msg);
                if (data.roomId != RoomId)
                {
                    return;
                }
                if (data.retcode == 0)
                {
                    BtHalfSeq btHalfSeq = GenerateRoundData(data.pvtChangeRound);
                    SendHalfRoundData(btHalfSeq);
                }
                else
                {
                    SuperDebug.LogError("发送半回合指令同步包 RoomPvtChangeRoundBcast 没有回来");
                }
            }
        }
        /// <summary>
        /// 发送半回合数据
        /// </summary>
        public void SendHalfRoundData(BtHalfSeq hs)
        {
            RoomBtHalfSeq req = new RoomBtHalfSeq();
            req.btHalfSeq = hs;
            // Success needs no local action here, because every client applies the data when
            // RoomBtHalfSeqBcast arrives.
            DOAService.Instance.CallRemote<RoomBtHalfSeq>(Command.REQ_ROOMBTHALFSEQ, req, Command.RET_ROOMBTHALFSEQ, (msg) =>
            {
                RetRoomBtHalfSeq res = ProtobufHelper.DeSerialize<RetRoomBtHalfSeq>(msg);
                if (res.retcode == 0)
                {
                    
                }
                else
                {
                    SuperDebug.LogError("发送半回合数据 SendHalfRoundData 没有回来");
                }
            });
        }
        /// <summary>
        /// Rooms the bt half seq bcast.
        /// 发送半回合数据同步包 的返回广播包
        /// </summary>
        /// <param name="msg">Message.</param>
        private void RoomBtHalfSeqBcast(byte[] msg)
        {
            RoomBtHalfSeq data = ProtobufHelper.DeSerialize<RoomBtHalfSeq>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                // Slot indices are converted into the local view before the battle process plays
                // the sequence. On the house owner's client the conversion leaves them unchanged.
                AnalyzeRoundData(data.btHalfSeq);
                BattleManager.Instance.battleProcessController.OperationHalfSeq(data.btHalfSeq);
            }
            else
            {
                SuperDebug.LogError("发送半回合数据同步包 RoomBtHalfSeqBcast 没有回来");
            }
        }
        /// <summary>
        /// 发送允许开战请求
        /// </summary>
        /// <param name="uid">Uid.</param>
        public void SendChangeAttaker(UInt64 uid)
        {
            RqRoomBattleOver req = new RqRoomBattleOver();
            // uid is passed as userId in a battle-over request. Clients see the result through
            // RetRoomBattleOverBcast.
            req.userId = uid;
            DOAService.Instance.CallRemote<RqRoomBattleOver>(Command.REQ_ROOMBATTLEOVER, req, Command.RET_ROOMBATTLEOVER, (msg) =>
            {
                RetRoomBattleOver res = ProtobufHelper.DeSerialize<RetRoomBattleOver>(msg);
                if (res.retcode == 0)
                {
                }
                else
                {
                    SuperDebug.LogError("请求切换攻击者 SendChangeAttaker 没有回来");
                }
            });
        }

        private void RetRoomBattleOverBcast(byte[] msg)
        {
            RqRoomBattleOverBcast data = ProtobufHelper.DeSerialize<RqRoomBattleOverBcast>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                // The client reacts when the broadcast names the other player. With a robot
                // opponent it always reacts, so its own request also switches the attacker.
                if (data.userId != UserManager.Instance.UserInfo.charid ||OppIsRobot())
                {
                    BattleManager.Instance.battleProcessController.InformChangeAttaker();
                }
            }
            else
            {
                SuperDebug.LogError("切换攻击者同步包 RetRoomBattleOverBcast 没有回来");
            }
        }

        public bool IsHouseOwner()
        {
            // Reads the flag from the local player's record, so a match broadcast must have set
            // OwnerInfo first. TransferSource, the attack and half-round broadcasts and
            // SendBattleResult all depend on it.
            return OwnerInfo.isOwner == 1;
        }

        /// <summary>
        /// 发送结算信息给服务器 只有当前比赛结束的客户端发送出去的包是有意义的
        /// failReason 为 0是战斗完成 1 战斗未完成
        /// isWin 1是左侧胜利 2是右边胜利 0是战斗没有结束
        /// </summary>
        public void SendBattleResult(int failReason,int isWin)
        {
            //如果是房主发出或者是战斗未完成
            if (IsHouseOwner() || failReason == 1)
            {
                // Survivor counts come from the MatchHeroData lists, which need six entries each.
                // They feed the kill and alive numbers below, while an unfinished battle's winner
                // is decided from the roles on the field.
                int left = 0;
                int right = 0;
                for (var i = 0; i < 6; i++)
                {
                    if (!OwnerHeroDatas[i].IsDead)
                    {
                        left++;
                    }
                    if (!OppHeroDatas[i].IsDead)
                    {
                        right++;
                    }
                }
                int ownerWin = 0;
                //左侧胜利
                if (isWin == 1)
                {
                    ownerWin = 1;
                }
                //右侧胜利
                else if (isWin == 2)
                {
                    ownerWin = 0;
                }
                //如果没有结束 按存活人数和剩余血量判定
                else
                {
                    // Unfinished battle: the side with more live roles on the field wins. Equal
                    // counts compare summed CurrentHp. Example: 3 against 3 alive with 1200 HP
                    // against 1500 HP gives ownerWin 0.
                    List<BattleRole> leftRoles = new List<BattleRole>();
                    List<BattleRole> rightRoles = new List<BattleRole>();
                    for (var i = 0; i < 6; i++)
                    {
                        BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                        if (battleRole != null && !battleRole.DataRole.IsDead)
                        {
                            leftRoles.Add(battleRole);
                        }
                    }
                    for (var i = 6; i < 12; i++)
                    {
                        BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                        if (battleRole != null && !battleRole.DataRole.IsDead)
                        {
                            rightRoles.Add(battleRole);
                        }
                    }
                    if (leftRoles.Count > rightRoles.Count)
                    {
                        ownerWin = 1;
                    }
                    else if (leftRoles.Count == rightRoles.Count)
                    {
                        int leftHp = 0;
                        foreach (var role in leftRoles)
                        {
                            leftHp += role.DataRole.CurrentHp;
                        }
                        int rightHp = 0;
                        foreach (var role in rightRoles)
                        {
                            rightHp += role.DataRole.CurrentHp;
                        }
                        if (leftHp > rightHp)
                        {
                            ownerWin = 1;
                        }
                        else if (leftHp == rightHp)
                        {
                            // Full tie on count and HP: if the local player acted first, so
                            // IsLeftFirstly is true, the local side loses; otherwise it wins.
                            ownerWin = IsLeftFirstly() ? 0 : 1;
                        }
                        else
                        {
                            ownerWin = 0;
                        }
                    }
                    else
                    {
                        ownerWin = 0;
                    }
                }
                // Each side's kills are the other side's dead heroes. Example: left 4 alive and
                // right 2 alive give the owner killNum 4 and aliveNum 4, and the opponent killNum
                // 2 and aliveNum 2. The opponent's isWin is always the opposite of the owner's.
                SettlementInfo ownerInfo = new SettlementInfo();
                ownerInfo.userId = OwnerInfo.userId;
                ownerInfo.isWin = ownerWin;
                ownerInfo.killNum = 6 - right;
                ownerInfo.aliveNum = left;
                ownerInfo.failReason = failReason;
                SettlementInfo oppInfo = new SettlementInfo();
                oppInfo.userId = OppInfo.userId;
                oppInfo.isWin = ownerInfo.isWin == 1 ? 0 : 1;
                oppInfo.killNum = 6 - left;
                oppInfo.aliveNum = right;
                oppInfo.failReason = failReason;
                RqRoomSettlementInfo req = new RqRoomSettlementInfo();
                // The owner's record goes first and the opponent's second.
                req.settlementInfo.Add(ownerInfo);
                req.settlementInfo.Add(oppInfo);
                DOAService.Instance.CallRemote<RqRoomSettlementInfo>(Command.REQ_ROOMSETTLEMENTINFO, req, Command.RET_ROOMSETTLEMENTINFO, (msg) =>
                {
                    RetRoomSettlementInfo res = ProtobufHelper.DeSerialize<RetRoomSettlementInfo>(msg);
                    if (res.retcode == 0)
                    {
                    }
                    else
                    {
                        SuperDebug.LogError("结算请求 SendBattleResult 没有回来");
                    }
                });
            }
        }

        private void RetRoomSettlementInfoBcast(byte[] msg)
        {
            RetRoomSettlementInfoBcast data = ProtobufHelper.DeSerialize<RetRoomSettlementInfoBcast>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                //结算 关闭心跳包
                StartOrStopHeart(false);
                // Records the current server time. OpenRanking treats a non-zero value as a battle
                // having been fought, and FakeRanking uses it as updateTm.
                LastBattleTime = ServerTime.Instance.GetTime();
                // The battle process is destroyed if one exists; this happens before the result
                // model is built.
                if (BattleManager.Instance.battleProcessController != null)
                {
                    BattleManager.Instance.battleProcessController.Destroy();
                }
                ResultModel = new UITournamentFinishModel();
                // The winner and loser are ordered by the first record's isWin. Any value other
                // than 1 makes the second record the winner.
                if (data.settlementInfo[0].isWin == 1)
                {
                    ResultModel.WinInfo = data.settlementInfo[0];
                    ResultModel.LostInfo = data.settlementInfo[1];
                }
                else
                {
                    ResultModel.WinInfo = data.settlementInfo[1];
                    ResultModel.LostInfo = data.settlementInfo[0];
                }
                SettlementInfo self = null;
                SettlementInfo opp = null;
                bool isOnBattle = DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.Battle;
                // IsResult is raised here and cleared again only when the win or lose panel opens
                // on the battle screen. Otherwise it stays true, and ResultModel remains in the
                // field.
                IsResult = true;
                //关闭其他界面
                if (isOnBattle)
                {
                    BattleManager.Instance.battleView.Destroy();
                    if (ResultModel.WinInfo.failReason == 1 || ResultModel.LostInfo.failReason == 1)
                    {
                        //关闭流程
                        BattleManager.Instance.battleProcessController.GiveUp();
                    }
                }
                // self is the record with the local charid, and the panel that opens matches the
                // local player's outcome.
                if (ResultModel.WinInfo.userId == UserManager.Instance.UserInfo.charid)
                {
                    self = ResultModel.WinInfo;
                    opp = ResultModel.LostInfo;
                    ResultModel.IsWin = true;
                    if (isOnBattle)
                    {
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentWin, ResultModel);
                        IsResult = false;
                    }
                    
                }
                else
                {
                    self = ResultModel.LostInfo;
                    opp = ResultModel.WinInfo;
                    ResultModel.IsWin = false;
                    if (isOnBattle)
                    {
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentLose, ResultModel);
                        IsResult = false;
                    }
                }
                //更改本地相关数据
                if (!IsRecreation)
                {
                    //如果提升了   客户端才会发 总表就只找一个人来发
                    if (self.level != TournamentInfo.level || self.smallLevel != TournamentInfo.smallLevel)
                    {
                        // Runs before TournamentInfo is overwritten below, so OldLevel and
                        // OldSmallLevel hold the level from before this battle. The model is read
                        // from the main view that is open.
                        UITournamentMainModel mainMode = DOAUIPanelManager.Instance.GetViewByVo(ModuleVoAssemble.UITournamentMain).GetComponent<ViewBase>().Model as UITournamentMainModel;
                        mainMode.IsLift = true;
                        mainMode.OldLevel = TournamentInfo.level;
                        mainMode.OldSmallLevel = TournamentInfo.smallLevel;
                    }
                    // reason is 1 for a win and 2 for a loss; it drives the counters and the score
                    // report.
                    int reason = 1;
                    if (self.isWin == 1)
                    {
                        TournamentInfo.wincnt += 1;
                        reason = 1;
                    }
                    else
                    {
                        TournamentInfo.losecnt += 1;
                        reason = 2;
                    }
                    // Local standing is taken from the settlement record instead of being
                    // requested again. Award times are copied only when positive, so a 0 keeps the
                    // old value.
                    TournamentInfo.score = self.score;
                    TournamentInfo.level = self.level;
                    TournamentInfo.smallLevel = self.smallLevel;
                    if (self.awardBeginTm > 0)
                    {
                        TournamentInfo.awardBeginTm = self.awardBeginTm;
                    }
                    if (self.awardEndTm > 0)
                    {
                        TournamentInfo.awardEndTm = self.awardEndTm;
                    }                  
                    // Each settled battle adds add_vitality from the first RoomCommonObj row to
                    // vitality and 1 to the battle count. MatchRoomBcast later compares that count
                    // with effective_score.
                    TournamentInfo.vitality += StaticData.GetData<RoomCommonObj>(1).add_vitality;                   
                    TournamentInfo.curBattleCnt += 1;
                    // Hero ids are copied in pick-list order for the score report.
                    int[] ownerRoleIds = new int[OwnerHeroList.Count];
                    int[] oppRoleIDs = new int[OppHeroList.Count];
                    for (int i = 0; i < OwnerHeroList.Count; i++)
                    {
                        ownerRoleIds[i] = OwnerHeroList[i].heroId;
                    }
                    for (int i = 0; i < OppHeroList.Count; i++)
                    {
                        oppRoleIDs[i] = OppHeroList[i].heroId;
                    }
                    // Sends the opponent id, the reason, the score change, the new score, 1 if the
                    // local player acted first or 2 otherwise, kills, survivors and both hero id
                    // lists.
                    PhpCountManager.Instance.TournamentSendScore(opp.userId, reason, (int)self.chgScore,self.score,IsLeftFirstly()?1:2,self.killNum,self.aliveNum,ownerRoleIds,oppRoleIDs);
                }
            }
            else
            {
                SuperDebug.LogError("结算同步包 RetRoomSettlementInfoBcast 没有回来");
            }
        }
        #endregion

        /// <summary>
        /// 静态数据的奖励 本地特有数据
        /// </summary>
        public List<TournamentIntegralData> GetIntergralStaticData()
        {
            // Index 0 holds null, so table row i lands at list index i + 1.
            List<TournamentIntegralData> list = new List<TournamentIntegralData>();
            list.Add(null);
            //表里没有第一条数据
            List<RoomVitalityObj> vitalities = StaticData.GetList<RoomVitalityObj>();
            for (var i = 0; i < vitalities.Count; i++)
            {
                RoomVitalityObj obj = vitalities[i];
                TournamentIntegralData integralData = new TournamentIntegralData();
                integralData.id = obj.ID;
                integralData.totalIntragel = obj.vitality;
                // IsGet is true when the row's id is already among the claimed vitality ids in
                // TournamentInfo.
                integralData.IsGet = TournamentInfo.vitalityId.Contains(obj.ID);
                List<ItemData> itemDatas = new List<ItemData>();
                foreach (var data in obj.reward)
                {
                    // Each reward entry is two integers joined by %; for example 12%3 gives
                    // ItemData(12, 3). A non-numeric part or a missing second part throws.
                    string[] arr = data.Split('%');
                    ItemData itemdata = new ItemData(Convert.ToInt32(arr[0]), Convert.ToInt32(arr[1]));
                    itemDatas.Add(itemdata);
                }
                integralData.itemdataList = itemDatas;
                // timer_reward needs at least two entries. The first becomes CurrencyAward and the
                // second GoldAward, each parsed the same way.
                string[] awards = obj.timer_reward;
                string[] curArr = awards[0].Split('%');

                string[] goldArr = awards[1].Split('%');
                integralData.CurrencyAward = new ItemData(Convert.ToInt32(curArr[0]), Convert.ToInt32(curArr[1]));
                integralData.GoldAward = new ItemData(Convert.ToInt32(goldArr[0]), Convert.ToInt32(goldArr[1]));
                list.Add(integralData);
            }
            return list;
        }

        /// <summary>
        /// 跨服天梯排行榜个人奖励
        /// </summary>
        /// <returns></returns>
        public List<TournamentRankingData> GetPersonalReward()
        {
            // The first call to either getter fills both lists in one pass, so the other getter
            // then returns without parsing again.
            if (_personalReward == null)
            {
                AnalysisRoomReward();
            }
            return _personalReward;
        }

        /// <summary>
        /// 跨服天梯工会奖励
        /// </summary>
        /// <returns></returns>
        public List<TournamentRankingData> GetGuildReward()
        {
            if (_guildReward == null)
            {
                AnalysisRoomReward();
            }
            return _guildReward;
        }

        /// <summary>
        /// 解析表格里的相关奖励
        /// </summary>
        private void AnalysisRoomReward()
        {
            _personalReward = new List<TournamentRankingData>();
            _guildReward = new List<TournamentRankingData>();
            List<RoomRewardObj> roomReward = StaticData.GetList<RoomRewardObj>();
            for (var i = 0; i < roomReward.Count; i++)
            {
                TournamentRankingData rankingData = new TournamentRankingData();
                rankingData.Ranking = roomReward[i].rank_name;
                rankingData.id = roomReward[i].ID;
                rankingData.itemdataList = new List<ItemData>();
                for (int j = 0; j < roomReward[i].rank_reward.Length; j++)
                {
                    string[] arr = roomReward[i].rank_reward[j].Split('%');
                    ItemData itemdata = new ItemData(Convert.ToInt32(arr[0]), Convert.ToInt32(arr[1]));
                    rankingData.itemdataList.Add(itemdata);
                }
                // Type 1 rows go to the personal list and every other type to the guild list. Each
                // row's rank_reward entries are parsed as two integers joined by %.
                if (roomReward[i].type == 1)
                {
                    _personalReward.Add(rankingData);
                }
                else
                {
                    _guildReward.Add(rankingData);
                }
            }
        }

        /// <summary>
        /// 尝试打开 天梯模块
        /// </summary>
        public void TryOpenTournament()
        {
            string tipStr, noticStr;
            // When the feature is locked, tipStr is shown if it is non-empty, else noticStr; when
            // both are empty nothing is shown. When unlocked, it goes straight to OpenTournament.
            if (!UserManager.Instance.GetLockInfo(EFuncUnlockType.JTournamentView, out tipStr, out noticStr))
            {
                if (!string.IsNullOrEmpty(tipStr))
                {
                    AlertPup.Instance().Alert(tipStr);
                }
                else if (!string.IsNullOrEmpty(noticStr))
                {
                    AlertPup.Instance().Alert(noticStr);
                }
            }
            else
            {
                OpenTournament();
            }
        }
            

        /// <summary>
        /// 打开天梯
        /// </summary>
        public void OpenTournament()
        {
            DOAService.Instance.CallRemote<RqRoomPlayerSeasonInfo>(Command.REQ_ROOMPLAYERSEASONINFO, new RqRoomPlayerSeasonInfo(), Command.RET_ROOMPLAYERSEASONINFO, (msg) =>
            { 
                // The whole reply is stored before the retcode check, so it is kept even on
                // failure. GetSeasonTime and GetCycleTime read from it.
                RoomPlayerSeasonInfo = ProtobufHelper.DeSerialize<RetRoomPlayerSeasonInfo>(msg);
                if (RoomPlayerSeasonInfo.retcode == 0)
                {
                    SetData(RoomPlayerSeasonInfo.roominfo);
                    tournamentGameType = (TournamentGameType)RoomPlayerSeasonInfo.gameType;
                    UITournamentMainModel model = new UITournamentMainModel();
                    //如果有新格斗家
                    if (RoomPlayerSeasonInfo.roominfo.heroIds.Count > 0)
                    {
                        model.HasNew = true;
                        model.Ids = RoomPlayerSeasonInfo.roominfo.heroIds;
                    }
                    else
                    {
                        model.HasNew = false;
                        model.Ids = null;
                    }
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentMain, model);
                }
                else
                {
                    SuperDebug.LogError("打开天梯 OpenTournament 没有回来");
                }
            });
        }

        /// <summary>
        /// 打开排行榜 默认为个人排行榜
        /// </summary>
        public void OpenRanking(AwardTab tabType = AwardTab.Personal)
        {
            DOAService.Instance.CallRemote<RqRoomScoreRank>(Command.REQ_ROOMSCORERANK, new RqRoomScoreRank(), Command.RET_ROOMSCORERANK, (msg) =>
{
                RetRoomScoreRank rsr = ProtobufHelper.DeSerialize<RetRoomScoreRank>(msg);
                if (rsr.retcode == 0)
                {
                    UITournamentRankingModel model = new UITournamentRankingModel();
                    // Index into rsr.userInfo, or -1 when the player is not placed. The list may
                    // be edited below to hold a locally built entry.
                    int ownerRanking = -1;
                    //标签 默认为个人   
                    model.TabType = tabType;
                    //如果切换场景的时候，战斗时间为0 说明是没有战斗过，那么单人应该取有没有
                    if (LastBattleTime == 0)
                    {
                        // With LastBattleTime 0, the server list is used as it is and the player's
                        // own index is looked up.
                        for (var i = 0; i < rsr.userInfo.Count; i++)
                        {
                            MsgPb.UserInfo data = rsr.userInfo[i];
                            if (data.userid == UserManager.Instance.UserInfo.charid)
                            {
                                ownerRanking = i;
                                break;
                            }
                        }
                    }
                    //如果战斗过了 
                    else
                    {
                        //用排名条件 5-1 和用户现在的状态 如两都同意  才继续
                        RoomCommonObj obj = StaticData.GetData<RoomCommonObj>(1);
                        // The player is ranked only at or above the level in
                        // personal_ranking_condition: a level above its first value, or an equal
                        // level with smallLevel at least its second. Example with [4, 2]: level 5
                        // qualifies, 4/2 qualifies and 4/1 does not.
                        if (TournamentInfo.level > obj.personal_ranking_condition[0] || TournamentInfo.level == obj.personal_ranking_condition[0] && TournamentInfo.smallLevel >= obj.personal_ranking_condition[1])
                        {
                            MsgPb.UserInfo ownerInfo = null;
                            for (var i = 0; i < rsr.userInfo.Count; i++)
                            {
                                MsgPb.UserInfo data = rsr.userInfo[i];
                                if (data.userid == UserManager.Instance.UserInfo.charid)
                                {
                                    ownerInfo = data;
                                    ownerRanking = i;
                                    break;
                                }
                            }
                            //如果找不到相关的数据
                            if (ownerRanking == -1)
                            {
                                //通过假数据确定排名
                                if (rsr.userInfo.Count < obj.personal_ranking_num)
                                {
                                    // The list is not full, so the local entry can always be
                                    // inserted.
                                    ownerRanking = FakeRanking(rsr);
                                }
                                //人数满了 
                                else
                                {
                                    // A full list takes the local entry only if it outranks the
                                    // last entry in the order FakeRanking uses. That order is
                                    // higher score, then more wins, then an earlier LastBattleTime
                                    // than updateTm, then a lower user id. The last entry is
                                    // dropped first, so the list keeps its length.
                                    MsgPb.UserInfo lastUser = rsr.userInfo[rsr.userInfo.Count - 1];
                                    //如果假的用户比最后人排名高 就通过假数据确定排名
                                    if (TournamentInfo.score > lastUser.score || (TournamentInfo.score == lastUser.score && TournamentInfo.wincnt > lastUser.wincnt) || (TournamentInfo.score == lastUser.score && TournamentInfo.wincnt == lastUser.wincnt&& LastBattleTime < lastUser.updateTm) || (TournamentInfo.score == lastUser.score && TournamentInfo.wincnt == lastUser.wincnt && LastBattleTime == lastUser.updateTm && UserManager.Instance.UserInfo.charid < lastUser.userid))
                                    {
                                        rsr.userInfo.RemoveAt(rsr.userInfo.Count - 1);
                                        ownerRanking = FakeRanking(rsr);
                                    }
                                }
                            }
                            else
                            {
                                //真实数据
                                if (ownerInfo.score == TournamentInfo.score && ownerInfo.wincnt == TournamentInfo.wincnt && ownerInfo.losecnt == TournamentInfo.losecnt)
                                {

                                }
                                else
                                {
                                    // A server entry whose score, win count or loss count differs
                                    // from local data is removed and rebuilt from local data by
                                    // FakeRanking. When all three match, the server's index is
                                    // kept.
                                    rsr.userInfo.Remove(ownerInfo);
                                    ownerRanking = FakeRanking(rsr);
                                }
                            }
                        }
                        else
                        {
                            model.ownerRanking = -1;
                        }
                    }
                    // -1 here means the player is not placed in the list.
                    model.ownerRanking = ownerRanking;

                    int guildRanking = -1;
                    // The first consortium flagged isMine 1 gives the guild index; -1 when none is
                    // flagged.
                    for (var i = 0; i < rsr.consortiaInfo.Count; i++)
                    {
                        ConsortiaInfo data = rsr.consortiaInfo[i];
                        if (data.isMine == 1)
                        {
                            guildRanking = i;
                            break;
                        }
                    }
                    model.guildRanking = guildRanking;
                    // model.rsr is the possibly edited reply, so the panel shows the inserted
                    // local entry at ownerRanking.
                    model.rsr = rsr;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentRanking, model);
                }
                else
                {
                    SuperDebug.LogError("排行榜 OpenRanking 没有回来");
                }
            });
        }

        /// <summary>
        /// 伪装数据 将本地数据插入服务器数据中 进行排序
        /// 返回一个false数据的index
        /// </summary>
        /// <param name="rsr">Rsr.</param>
        private int FakeRanking(RetRoomScoreRank rsr)
        {
            // Builds a local entry from the user profile and TournamentInfo. guild shows a
            // localized text, and updateTm is LastBattleTime.
            MsgPb.UserInfo fake = new MsgPb.UserInfo();
            fake.userid = UserManager.Instance.UserInfo.charid;
            fake.icon = UserManager.Instance.UserInfo.icon;
            fake.lv = UserManager.Instance.UserInfo.level;
            fake.name = UserManager.Instance.UserInfo.charname;
            fake.guild = TextCsv.Load("Localize_Text_Tool_981");
            fake.wincnt = TournamentInfo.wincnt;
            fake.losecnt = TournamentInfo.losecnt;
            fake.bigLevel = TournamentInfo.level;
            fake.smallLevel = TournamentInfo.smallLevel;
            fake.score = TournamentInfo.score;
            fake.archive = UserManager.Instance.UserInfo.current_title_id;
            fake.updateTm = LastBattleTime;
            int ownerRanking = -1;
            for (var i = 0; i < rsr.userInfo.Count; i++)
            {
                MsgPb.UserInfo data = rsr.userInfo [i];
                // The entry is inserted before the first entry it outranks: higher score, then
                // more wins, then an earlier last battle time, then a lower user id. Example: with
                // scores 900, 800 and 700, a local score of 800 with more wins than the 800 entry
                // is inserted at index 1, and the rest shift down.
                if (TournamentInfo.score > data.score || (TournamentInfo.score == data.score && TournamentInfo.wincnt > data.wincnt) || (TournamentInfo.score == data.score && TournamentInfo.wincnt == data.wincnt && LastBattleTime < data.updateTm) || (TournamentInfo.score == data.score && TournamentInfo.wincnt == data.wincnt && LastBattleTime == data.updateTm && UserManager.Instance.UserInfo.charid < data.userid))
                {
                    ownerRanking = i;
                    break;
                }
            }
            //没找到按照最后一位排序
            if (ownerRanking == -1)
            {
                // When it outranks nobody, it is appended, and its index is the new last position.
                rsr.userInfo.Add(fake);
                ownerRanking = rsr.userInfo.Count - 1;
            }
            else
            {
                rsr.userInfo.Insert(ownerRanking, fake);
            }
            return ownerRanking;
        }

        /// <summary>
        /// 打开商店
        /// </summary>
        public void OpenShop()
        {
            RequestShopItemList req = new RequestShopItemList();
            // Requests shop type 15 and passes the reply to ShopDataRefresh with isOpen true,
            // which stores it and opens the shop panel.
            req.shop_type = 15;
            DOAService.Instance.CallRemote<RequestShopItemList>(Command.REQUEST_SHOP_ITEM_LIST, req, Command.RESPONSE_CROSSSVR_SHOP_ITEM_LIST, (msg) =>
            {
                ShopDataRefresh(msg, true, null);
            });
        }

        /// <summary>
        /// 获取商店数据
        /// </summary>
        /// <param name="msg"></param>
        public void ShopDataRefresh(byte[] msg,bool isOpen,Action<bool> callBack)
        {
            ResponseCrossSvrShopItemList data = ProtobufHelper.DeSerialize<ResponseCrossSvrShopItemList>(msg);
            // The reply is stored before either branch, so ShopData is current whether the panel
            // opens or the callback runs. With isOpen true the callback is not called; otherwise
            // it is called with false when one is given.
            ShopData = data;

            if (isOpen)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentShop, null);
            }
            else if (callBack != null)
            {
                callBack(isOpen);
            } 
        }
        public string GetSeasonTime() { 
            // Formats the season's begin and end times with the shared time formatter, joined by a
            // hyphen. It needs RoomPlayerSeasonInfo from OpenTournament.
            return TimeUtils.GetTimeWithCommonUse_3(RoomPlayerSeasonInfo.seasonBeginTm) + "-" +
            TimeUtils.GetTimeWithCommonUse_3(RoomPlayerSeasonInfo.seasonEndTm);
        }
        public string GetCycleTime() {
            // Same format for the current cycle's begin and end times.
            return TimeUtils.GetTimeWithCommonUse_3(RoomPlayerSeasonInfo.cycleBeginTm) + "-" +
                 TimeUtils.GetTimeWithCommonUse_3(RoomPlayerSeasonInfo.cycleEndTm);
        }

        /// <summary>
        /// 聊天规则发送
        /// </summary>
        /// <param name="type"></param>
        public void SendTalking(int type)
        {
            // Sends a dialog type to the room; the shown line reaches the battle view through
            // RoomPlayerDialogBcast.
            RqRoomPlayerDialog data = new RqRoomPlayerDialog();
            data.dialogType = type;
            DOAService.Instance.CallRemote<RqRoomPlayerDialog>(Command.REQ_ROOMPLAYERDIALOG, data, Command.RET_ROOMPLAYERDIALOG, (msg) =>
           {
               RetRoomPlayerDialog retData = ProtobufHelper.DeSerialize<RetRoomPlayerDialog>(msg);
               if (retData.retcode == 0)
               {
                   
               }
               else
               {
                   SuperDebug.LogError("聊天接口报错");
               }
           });
        }

        /// <summary>
        /// 聊天信息同步试试之行
        /// </summary>
        /// <param name="msg"></param>
        private void RoomPlayerDialogBcast(byte[] msg)
        {
            RetRoomPlayerDialogBcast data = ProtobufHelper.DeSerialize<RetRoomPlayerDialogBcast>(msg);
            if (data.roomId != RoomId)
            {
                return;
            }
            if (data.retcode == 0)
            {
                BattleManager.Instance.battleView.ShowTalking(data);
            }
            else
            {
                SuperDebug.LogError("聊天同步包报错");
            }
        }
        /// <summary>
        /// 解析对位置的影响
        /// </summary>
        /// <param name="btHalfSeq">Bt half seq.</param>
        public void AnalyzeRoundData(BtHalfSeq btHalfSeq)
        {
            // Mirrors every target in a half-round sequence the same way AnalyzeSkillSeq does:
            // buff effects, the revive list, revive effects and buff removals. The object is
            // changed in place.
            int countBuffEffect = btHalfSeq.buff_effect.Count;
            for (var i = 0; i < countBuffEffect; i++)
            {
                btHalfSeq.buff_effect[i].targetid = TransferSource(btHalfSeq.buff_effect[i].targetid);
            }

            int countRevivelist = btHalfSeq.relivelist.Count;
            for (var i = 0; i < countRevivelist; i++)
            {
                btHalfSeq.relivelist[i] = TransferSource(btHalfSeq.relivelist[i]);
            }

            int countRelives = btHalfSeq.relives.Count;
            for (var i = 0; i < countRelives; i++)
            {
                btHalfSeq.relives[i].targetid = TransferSource(btHalfSeq.relives[i].targetid);
            }

            int countBuffdel = btHalfSeq.bufdel.Count;
            for (var i = 0; i < countBuffdel; i++)
            {
                btHalfSeq.bufdel[i].targetid = TransferSource(btHalfSeq.bufdel[i].targetid);
            }
        }

        /// <summary>
        /// 处理半回合数据
        /// </summary>
        /// <returns>The round data.</returns>
        /// <param name="changeRoundData">Change round data.</param>
        public BtHalfSeq GenerateRoundData(PvtChangeRound changeRoundData)
        {
            // Picks the half whose roles act. The local player's own request with isPlayer true
            // uses 0 to 5. The local id with isPlayer false, the robot case from SendHalfRound, or
            // another player's id uses 6 to 11. RoomPvtChangeRoundBcast runs this on the house
            // owner's client, where slot indices match the server's.
            bool isLeft = false;
            int startIndex = 0;
            if (changeRoundData.userId == UserManager.Instance.UserInfo.charid)
            {
                if (changeRoundData.isPlayer)
                {
                    isLeft = true;
                    startIndex = 0;
                }
                else
                {
                    isLeft = false;
                    startIndex = 6;

                }
            }
            else
            {
                isLeft = false;
                startIndex = 6;
            }
            BtHalfSeq btHalfSeq = new BtHalfSeq();
            for (var i = startIndex; i < startIndex + 6; i++)
            {
                MatchHeroData roleData = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
                if (roleData != null)
                {
                    //处理32类型Buff 相关数据
                    if (roleData.BuffDic.ContainsKey(32))
                    {
                        // Buff type 32 adds up to two entries per buff. One is value_type 3,
                        // computed as the static hp attribute / 100 * param[0]; the other is
                        // value_type 18, equal to param[1]. A zero or negative param adds nothing.
                        // Example: hp 5000 and param[0] 20 give 1000.
                        List<BuffData> buffList = roleData.BuffDic[32];
                        for (var j = 0; j < buffList.Count; j++)
                        {
                            BuffData buff = buffList[j];
                            if (buff.param[0] > 0)
                            {
                                bufect buffect = new bufect();
                                buffect.targetid = roleData.source;
                                buffect.buffid = buff.buffObj.ID;
                                buffect.value_type = 3;
                                buffect.value =(int)( roleData.GetStaticAttribute(AttributeType.hp) / 100 * buff.param[0]);
                                btHalfSeq.buff_effect.Add(buffect);
                            }
                            if (buff.param[1] > 0)
                            {
                                bufect buffect = new bufect();
                                buffect.targetid = roleData.source;
                                buffect.buffid = buff.buffObj.ID;
                                buffect.value_type = 18;
                                buffect.value = (int)buff.param[1];
                                btHalfSeq.buff_effect.Add(buffect);
                            }
                        }
                    }
                }
            }
            for (var i = startIndex; i < startIndex + 6; i++)
            {
                MatchHeroData roleData = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
                if (roleData != null)
                {
                    // Each damage from GetBuffDamageData becomes a value_type 3 entry and is added
                    // to the total, and a non-zero anger adds a value_type 18 entry under the
                    // first buff id. If the total would be fatal, the role's revive is worked out,
                    // and a role that will revive has its source added to the revive list.
                    BuffDamageData buffdata = roleData.GetBuffDamageData();
                    if (buffdata != null)
                    {
                        int attackDamage = 0;
                        for (var j = 0; j < buffdata.damageList.Count; j++)
                        {
                            bufect effect = new bufect();
                            effect.targetid = buffdata.source;
                            effect.buffid = buffdata.buffIdList[j];
                            effect.value_type = 3;
                            effect.value = buffdata.damageList[j];
                            attackDamage += effect.value;
                            btHalfSeq.buff_effect.Add(effect);
                        }
                        if (buffdata.anger != 0)
                        {
                            bufect effect = new bufect();
                            effect.targetid = buffdata.source;
                            effect.buffid = buffdata.buffIdList[0];
                            effect.value_type = 18;
                            effect.value = buffdata.anger;
                            btHalfSeq.buff_effect.Add(effect);
                        }
                        if (roleData.WillDead(attackDamage))
                        {
                            roleData.CaculateWillRevive();
                            if (roleData.willRevive)
                            {
                                btHalfSeq.relivelist.Add(roleData.source);
                            }
                        }
                    }
                }
            }

            // Every role in the acting half with willRevive set gets a relive entry that carries
            // its revive hp and anger.
            for (var i = startIndex; i < startIndex + 6; i++)
            {
                MatchHeroData roleData = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
                if (roleData != null)
                {
                    if (roleData.willRevive)
                    {
                        relive_effect relive_Effect = new relive_effect();
                        relive_Effect.targetid = roleData.source;
                        relive_Effect.hp = roleData.ReviveHp;
                        relive_Effect.anger = roleData.ReviveAnger;
                        btHalfSeq.relives.Add(relive_Effect);
                    }
                }
            }
            // After the entries are collected, the acting half runs updateBuffStatusPre and the
            // other half updateBuffStatusLast, both on the same sequence.
            if (isLeft)
            {

                for (var i = 0; i < 6; i++)
                {
                    MatchHeroData roleData = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
                    if (roleData != null)
                    {
                        roleData.updateBuffStatusPre(btHalfSeq);
                    }
                }
                for (var i = 6; i < 12; i++)
                {
                    MatchHeroData roleData = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
                    if (roleData != null)
                    {
                        roleData.updateBuffStatusLast(btHalfSeq);
                    }
                }
            }
            else
            {
                for (var i = 0; i < 6; i++)
                {
                    MatchHeroData roleData = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
                    if (roleData != null)
                    {
                        roleData.updateBuffStatusLast(btHalfSeq);
                    }
                }
                for (var i = 6; i < 12; i++)
                {
                    MatchHeroData roleData = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
                    if (roleData != null)
                    {
                        roleData.updateBuffStatusPre(btHalfSeq);
                    }
                }
            }
            return btHalfSeq;
        }

        /// <summary>
        /// Gets the one integral red.
        /// 获取一个领取是否是可以领的状态
        /// </summary>
        /// <returns><c>true</c>, if one integral red was gotten, <c>false</c> otherwise.</returns>
        /// <param name="id">Identifier.</param>
        public bool GetOneIntegralRed(int id)
        {
            RoomVitalityObj obj = StaticData.GetData<RoomVitalityObj>(id);
            // True when the row's vitality threshold is reached and its id is not yet claimed.
            // Example: threshold 50, vitality 60 and an unclaimed id give true.
            if (obj.vitality <= Instance.TournamentInfo.vitality && !TournamentInfo.vitalityId.Contains(obj.ID))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取全部领取的红标志
        /// </summary>
        /// <returns><c>true</c>, if all integral red was gotten, <c>false</c> otherwise.</returns>
        public bool GetAllIntegralRed()
        {
            List<RoomVitalityObj> json =StaticData.GetList<RoomVitalityObj>();
			// Returns true as soon as any row is claimable under the same rule as
			// GetOneIntegralRed; an empty table gives false.
			for(var i=0;i<json.Count;i++){
                if (json[i].vitality <= Instance.TournamentInfo.vitality && !TournamentInfo.vitalityId.Contains(json[i].ID))
                {
					return true;
				}
			}
			return false;
        }
    }
}
