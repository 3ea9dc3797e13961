/*
 * Holds the client's cached world-boss data (boss ID, HP, state, trusteeship, cooldowns, red dot,
 * last fight awards and damage) and sends every world-boss request. Each Req method sends a
 * protobuf request through _Send, and the reply is decoded by _Callback, applied to the cached
 * fields (several methods do this only when res_code is 0) and then handed to the caller's
 * callback. Server pushes hooked up by RegisterServerPush update the same fields. Changes reach
 * the UI as EventBus events. Cooldowns are stored as the server value plus the local receive time
 * and count down when read.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.network;
using game.common;
using game.common.info.data;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using System;
using System.Collections.Generic;
using WorldBoss;
using game.common.info;
using game.modules.phpcount;
using game.modules.guild.guildbosslevel;
using game.modules.guild;

namespace game.modules.WorldBoss
{
    public class WorldBossManager
    {
        static private WorldBossManager m_Instance = null;
        /// <summary>
        /// Lazily creates the manager on first read. Once Reset clears m_Instance, the next read
        /// builds a fresh manager, which runs the constructor and its listener registration again.
        /// </summary>
        static public WorldBossManager Instance { get { return m_Instance??(m_Instance = new WorldBossManager()); } }

        public List<long> PersonalDamageAwardCondition;//玩家的伤害奖励条件列表

        /// <summary>
        /// Starts with boss 1 and its config; real values arrive only after ReqInfo succeeds. Each
        /// construction adds a daily-reset listener, and Reset removes it.
        /// </summary>
        public WorldBossManager()
        {
            BossID=1;
            Config=StaticData.GetData<WorldbossObj>(1);
            NowFightAwards = new List<ItemData>();
            PersonalDamageAwardCondition = new List<long>();
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", EverydayDataReset);  //每日清零 拉取协议
        }

        /// <summary>
        /// Refetches the full info with a default request and no callback, so the reply only
        /// refreshes the cached fields.
        /// </summary>
        private void EverydayDataReset(SimpleEvent e)
        {
            ReqInfo(new ReqInfo(), null);
        }

        public WorldBossState State { get; private set; }
        public int BossID { get; private set; }
        public long BossLeftHP { get; private set; }
        public long BossMaxHP { get; private set; }
        public bool Trusteeship { get; private set; }//玩家改变了托管
        public int FlushCdTimes { get; private set; }
        private bool m_redDot=false;
        /// <summary>
        /// The setter dispatches WORLD_BOSS_REFRESH_RED_POINT only when the value really changes,
        /// so repeated polls that return the same answer raise no event.
        /// </summary>
        public bool RedDot
        {
            get { return m_redDot; }
            private set
            {
                if (m_redDot != value)
                {
                    m_redDot = value;
                    EventBus.Instance.Dispatch("WORLD_BOSS_REFRESH_RED_POINT");
                }
            }
        }
        /// <summary>
        /// Reading gives the remaining fight cooldown in whole seconds, never below 0; writing
        /// records the server value together with the current realtime. Example: 30 is set at
        /// realtime 100.0; a read at 112.7 returns 30 - 12 = 18, and a read at 131.0 returns 0
        /// instead of -1.
        /// </summary>
        public int NowFightCd
        { 
            get
            {
                // The cast truncates the elapsed float seconds, so 12.7 elapsed counts as 12.
                var currentTime = m_lastKnowServerFightCd - (int)(Time.realtimeSinceStartup - m_realtimeSinceStartupOfLastKnowServerFightCd);
                return currentTime<=0 ? 0 : currentTime;
            } 
            private set 
            { 
                m_lastKnowServerFightCd = value;
                m_realtimeSinceStartupOfLastKnowServerFightCd = Time.realtimeSinceStartup;
            }
        }
        int m_lastKnowServerFightCd; //服务器返回的上次一次战斗cd
        float m_realtimeSinceStartupOfLastKnowServerFightCd;//收到上次一次战斗cd的时间

        /// <summary>
        /// The GM flush cooldown uses the same server-value-plus-receive-time scheme; every
        /// assignment restarts the countdown from now.
        /// </summary>
        public int NowFlushCd
        {
            get
            {
                var currentTime = m_lastKnowServerRefreshFightCd - (int)(Time.realtimeSinceStartup - m_realtimeSinceStartupOfLastKnowRefreshFightCd);
                return currentTime <= 0 ? 0 : currentTime;
            }
            private set
            {
                m_lastKnowServerRefreshFightCd = value;
                m_realtimeSinceStartupOfLastKnowRefreshFightCd = Time.realtimeSinceStartup;
            }
        }
        int m_lastKnowServerRefreshFightCd; //服务器返回的上次GM刷新战斗cd
        float m_realtimeSinceStartupOfLastKnowRefreshFightCd;//收到上次GM刷新战斗cd的时间

        public int KillSecound { get; private set; }
        public string KillerName { get; private set; }
        public List<ItemData> NowFightAwards { get; private set; }
        public int NowFightDamage { get; private set; }
        public WorldbossObj Config { get; private set; }

        /// <summary>
        /// Clears the singleton slot and unhooks this object's daily-reset listener, then disposes
        /// the entrance effect pool and resets the simulation fight manager. Cached fields are left
        /// as they are on this object; the next Instance read returns a new object.
        /// </summary>
        public void Reset()
        {
            m_Instance = null;
            EventBus.Instance.Remove("EVERYDAY_DATA_RESET", EverydayDataReset);
            WBEntranceEffectPool.Dispose();
            WBSimulationFightManager.Instance.Reset();
        }



        #region Server Push
        /// <summary>
        /// The constructor doesn't call this, so pushes are handled only after it runs. Each
        /// handler is bound to the instance it was called on, so a manager created after Reset
        /// needs its own call.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.NTF_WORLD_BOSS_STATE_CHANGE, _Callback<NtfStateChange>(NtfStateChange));
            NetService.Instance().RegisterFeedback(Command.NTF_WORLD_BOSS_CD_OK, _Callback<NtfCdOk>(NtfCdOk));       
            NetService.Instance().RegisterFeedback(Command.NTF_WORLD_BOSS_AUTO_BATTLE, _Callback<NtfAutoBattle>(NtfAutoBattle));       
        }   
        private void NtfStateChange(NtfStateChange _ntf)
        {
            // The pushed byte is cast straight to WorldBossState with no range check.
            State = (WorldBossState)_ntf.now_state;

            var e0 = new SimpleEvent("WORLD_BOSS_STATE_CHANGE");
            e0.data = new object[] { State };
            EventBus.Instance.Dispatch(e0);

            // The in-progress event is sent only while the daily activity window is open; its
            // payload is true for FightingNormal and FightingRage and false for every other state.
            if (ModuleVoAssemble.dailyActivityMain.State == DailyActivityOpenState.InTime)
            {
                var e = new SimpleEvent("WORLD_BOSS_IN_PROGRESS_CHANGE");
                e.data = new object[] { State == WorldBossState.FightingNormal || State == WorldBossState.FightingRage };
                EventBus.Instance.Dispatch(e);
            }
        }

        private void NtfCdOk(NtfCdOk _ntf)
        {
        }

        private void NtfAutoBattle(NtfAutoBattle _ntf)
        {
            // A negative damage value skips both the HP deduction and the statistics report, but
            // the cooldown, event and red-dot refresh below still run.
            if (_ntf.damage >= 0)
            {
                BossLeftHP -= _ntf.damage;
                PhpCountManager.Instance.WorldBossFightResult(BossID, BossMaxHP, -1, _ntf.damage, Trusteeship, BossLeftHP);
            }

            // The fight cooldown restarts from Config.fight_cd, not from a value in the push.
            NowFightCd = Config.fight_cd;

            var e = new SimpleEvent("WORLD_BOSS_AUTO_FIGHT_NOTIFY");
            e.data = new object[] { _ntf };
            EventBus.Instance.Dispatch(e);

            // Each auto battle can change award progress, so the red dot is refetched without
            // blocking.
            ReqRedDot(new ReqRedDot(), null);
        }
        #endregion

        #region 客户端请求

        //BaseInfo
        public void ReqInfo(ReqInfo _req, Action<RespInfo> _callback)
        {
            // Cached fields change only when res_code is 0. The caller's callback runs for every
            // reply that decodes, so callers must check res_code themselves.
            Action<RespInfo> callback = (RespInfo _ret) =>
                {
                    if (_ret.res_code == 0)
                    {

                        BossLeftHP = _ret.left_hp;
                        BossMaxHP = _ret.total_hp;
                        Trusteeship = _ret.trusteeship;
                        FlushCdTimes = _ret.flush_cd_times;
                        State = (WorldBossState)_ret.state;
                        BossID = _ret.boss_id;


                        //功能未开启 默认取第一个      
                        if (State == WorldBossState.FunctionNotOpen)
                        {
                            // When the server reports FunctionNotOpen, the first
                            // WorldbossMonsterObj entry becomes the boss and the state becomes
                            // WaitingFight. If the list is empty, both stay as received.
                            var monsterList = StaticData.GetList<WorldbossMonsterObj>();
                            if (monsterList.Count > 0)
                            {
                                BossID = monsterList[0].ID;
                                // The substitution is written back into _ret as well, so the
                                // caller's callback sees the same boss and state as the cached
                                // fields.
                                _ret.boss_id = monsterList[0].ID;
                                State = WorldBossState.WaitingFight;
                                _ret.state = (byte)WorldBossState.WaitingFight;
                            }
                        }

                        RedDot = _ret.has_red_point;
                        KillSecound = _ret.kill_sec;
                        KillerName = _ret.killer_name;
                        // Both cooldown setters stamp the current realtime, so the countdowns
                        // start from when this reply arrived.
                        NowFightCd = _ret.fight_cd;
                        NowFlushCd = _ret.flush_cd;
                    }

                    if (_callback != null)
                        _callback(_ret);
                };

            // Sent as a blocking call, which is the default of _Send.
            _Send(Command.REQ_WORLD_BOSS_INFO, _req, Command.RESP_WORLD_BOSS_INFO, _Callback(callback));
        }

        //Fight
        public void ReqBattle(ReqBattle _req, Action<RespBattle> _callback)
        {
            // On success this mirrors the auto-battle push: it deducts HP, restarts the fight
            // cooldown and refetches the red dot. It also replaces the award list and the damage
            // used by the settlement view.
            Action<RespBattle> callback = (RespBattle _ret) =>
                {
                    if (_ret.res_code == 0)
                    {
                        if (_ret.damage >= 0)
                        {
                            BossLeftHP -= _ret.damage;
                            PhpCountManager.Instance.WorldBossFightResult(BossID, BossMaxHP,  -1, _ret.damage, Trusteeship, BossLeftHP);
                        }

                        // Config is loaded once in the constructor (ID 1), so this cooldown does
                        // not follow BossID.
                        NowFightCd = Config.fight_cd;

                        // The same list object is cleared and refilled, so anything already
                        // holding NowFightAwards, such as a settlement model, sees the new
                        // contents.
                        NowFightAwards.Clear();
                        for (int i = 0; i < _ret.awards.Count; i++)
                        {
                            var item = new ItemData(_ret.awards[i].id, _ret.awards[i].count);
                            NowFightAwards.Add(item);
                        }
                        // Stored even when negative, although HP was left untouched in that case.
                        NowFightDamage = _ret.damage;

                        ReqRedDot(new ReqRedDot(), null);
                    }
                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_BATTLE, _req, Command.RESP_WORLD_BOSS_BATTLE, _Callback(callback));
        }

        //Trusteeship
        public void ReqTrusteeship(ReqTrusteeship _req, Action<RespTrusteeship> _callback)
        {
            Action<RespTrusteeship> callback = (RespTrusteeship _ret) =>
                {
                    if (_ret.res_code == 0)
                    {
                        // The new value is taken from the request, not from the reply, and only
                        // when the server accepted it.
                        Trusteeship = _req.state;
                    }

                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_TRUSTEESHIP, _req, Command.RESP_WORLD_BOSS_TRUSTEESHIP, _Callback(callback));
        }

        //FlushCD
        public void ReqFlushCD(ReqFlushCD _req, Action<RespFlushCD> _callback)
        {
            Action<RespFlushCD> callback = (RespFlushCD _ret) =>
                {
                    // On success the fight cooldown drops to 0, the flush cooldown restarts from
                    // Config.flush_cd, and both changes are announced. On the
                    // PRG_WORLD_BOSS_FLUSH_TIME error only the server's remaining flush cooldown
                    // is adopted; any other failure changes nothing.
                    if (_ret.res_code == 0)
                    {
                        FlushCdTimes += 1;

                        NowFightCd = 0;
                        NowFlushCd = Config.flush_cd;

                        EventBus.Instance.Dispatch("WORLD_BOSS_FIGHT_CD_OK");
                        var e = new SimpleEvent("WORLD_BOSS_SET_FLUSH_CD");
                        e.data = new object[]{Config.flush_cd};
                        EventBus.Instance.Dispatch(e);
                    }
                    else if (_ret.res_code == (int)ServerBackState.PRG_WORLD_BOSS_FLUSH_TIME)
                        NowFlushCd = _ret.flush_cd;

                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_FLUSHCD, _req, Command.RESP_WORLD_BOSS_FLUSHCD, _Callback(callback));
        }

        //BossHP
        public void ReqHp(ReqHp _req, Action<RespHp> _callback)
        {
            Action<RespHp> callback = (RespHp _ret) =>
                {
                    // HP is copied without checking res_code.
                    BossLeftHP = _ret.left_hp;
                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_HP, _req, Command.RESP_WORLD_BOSS_HP, _Callback(callback));
        }

        //BossRank
        public void ReqRankInfo(ReqRankInfo _req, Action<RespRankInfo> _callback)
        {
            Action<RespRankInfo> callback = (RespRankInfo _ret) =>
                {
                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_RANK_INFO, _req, Command.RESP_WORLD_BOSS_RANK_INFO, _Callback(callback));
        }

        //DamageAward
        public void ReqDamageAwardInfo(ReqDamageAwardInfo _req, Action<RespDamageAwardInfo> _callback)
        {
            Action<RespDamageAwardInfo> callback = (RespDamageAwardInfo _ret) =>
                {
                    // The red dot is turned on if any award row is in the CanGet state (code 1).
                    // An empty list turns it off.
                    var awardCount = _ret.info.Count;
                    bool redDot = false;
                    for (int i = 0; i < awardCount; i++)
                    {
                        // Stops at the first claimable row, since one is enough to show the dot.
                        var state = WorldBossTools.GetAwardState(_ret,i);
                        if (state == WorldBossAwardState.CanGet)
                        {
                            redDot = true;
                            break;
                        }
                    }
                    RedDot = redDot;

                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_DAMAGE_AWARD_INFO, _req, Command.RESP_WORLD_BOSS_DAMAGE_AWARD_INFO, _Callback(callback));
        }
        public void ReqGetAward(ReqGetAward _req, Action<RespGetAward> _callback)
        {
            Action<RespGetAward> callback = (RespGetAward _ret) =>
                {
                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_GET_AWARD, _req, Command.RESP_WORLD_BOSS_GET_AWARD, _Callback(callback));
        }

        //BattleReport
        public void ReqBattleReport(ReqBattleReport _req, Action<RespBattleReport> _callback = null)
        {
            Action<RespBattleReport> callback = (RespBattleReport _ret) =>
                {
                    if (_callback != null)
                        _callback(_ret);
                };

            _Send(Command.REQ_WORLD_BOSS_BATTLE_REPORT, _req, Command.RESP_WORLD_BOSS_BATTLE_REPORT, _Callback(callback));
        }

        //BattleInfo
        public void ReqBattleInfo(ReqBattleInfo _req, Action<RespBattleInfo> _callback)
        {
            // The reply bundles HP, rank and battle-report data. Each part is applied or
            // dispatched as its own event, in the order HP, rank, report, then the caller's
            // callback, and none of this is gated on res_code.
            Action<RespBattleInfo> callback = (RespBattleInfo _ret) =>
                {
                    //dispatch bossHP
                    BossLeftHP = _ret.respHp.left_hp;
                    EventBus.Instance.Dispatch("WORLD_BOSS_S2C_RESP_BOSS_HP");

                    //dispatch rank list
                    var e = new SimpleEvent("WORLD_BOSS_S2C_RESP_RANK");
                    // The rank event carries the request's type next to the rank data, so
                    // listeners can tell which ranking the data belongs to.
                    e.data = new object[] { _req.type, _ret.respRankInfo };
                    EventBus.Instance.Dispatch(e);

                    //dispatch battle report
                    var e2 = new SimpleEvent("WORLD_BOSS_S2C_RESP_BATTLE_REPORT");
                    e2.data = new object[] { _ret.respBattleReport };
                    EventBus.Instance.Dispatch(e2);

                    if (_callback != null)
                        _callback(_ret);
                };

            // Sent without blocking.
            _Send(Command.REQ_WORLD_BOSS_BATTLE_INFO, _req, Command.RESP_WORLD_BOSS_BATTLE_INFO, _Callback(callback), false);
        }

        //BossRedDot  定时拉去
        public void ReqRedDot(ReqRedDot _req, Action<RespRedDot> _callback)
        {
            // Only RedDot is updated; its setter raises the refresh event if the value changed.
            Action<RespRedDot> callback = (RespRedDot _ret) =>
                {
                    RedDot = _ret.has_red_point;
                };

            _Send(Command.REQ_WORLD_BOSS_RED_DOT, _req, Command.RESP_WORLD_BOSS_RED_DOT, _Callback(callback),false);
        }
        #endregion
        #region proxy            
        /// <summary>
        /// Wraps a typed handler into the byte-level callback the network layer expects,
        /// deserializing the payload into T before calling it.
        /// </summary>
        private Action<byte[]> _Callback<T>(Action<T> cb)
        {
            Action<byte[]> delegate0 = delegate(byte[] data)
            {
                T message = ProtobufHelper.DeSerialize<T>(data);

                if (message != null)
                {
                    if (cb != null)
                    {
                        cb(message);
                    }
                }
                else
                {
                    // On a failed parse only an error is logged; neither the manager's handler nor
                    // the caller's callback runs.
                    SuperDebug.LogError("message parse error! message type : " + typeof(T).ToString());
                }
            };
            return delegate0;
        }

        /// <summary>
        /// isBlock chooses between CallRemote and CallRemoteNoBlock. Info, battle, trusteeship,
        /// flush, HP, rank, award and report requests use the blocking form; battle info and
        /// red-dot polls do not.
        /// </summary>
        private void _Send<T>(Command c2sId, T data, Command s2cId, Action<byte[]> delega,bool isBlock = true)
        {
            var network = DOAService.Instance;
            if (network != null)
            {
                if (isBlock)
                    network.CallRemote<T>(c2sId, data, s2cId, delega);
                else
                    network.CallRemoteNoBlock<T>(c2sId, data, s2cId, delega);
            }
            else
            {
                // Without a network service the request is dropped after logging, and no callback
                // is ever invoked.
                SuperDebug.LogError("OA Manager network connection failed!");
            }
        }
        #endregion
    }
}
