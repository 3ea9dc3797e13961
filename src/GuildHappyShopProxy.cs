/*
 * Keeps the client-side state of a guild shop activity and talks to the server about it.
 * GetInfoReq fetches the activity data, and GetInfoRes caches the reply in _daynamic_info,
 * rebuilds the progress-bar thresholds in _silder, then raises events for the views. The views
 * then read through the query members: time window, score, shop entries, reward tiers and their
 * states. BuyItemReq and GetAwardReq send purchase and reward-claim requests; their replies raise
 * events carrying the entry index. A successful purchase is followed by a fresh info request,
 * while a claim only updates the cached tier locally.
 */
using System;
using MsgPb;
using jalvonia.game.common;
using System.Collections.Generic;
using jalvonia.game.common.network;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules.guild;
using game.modules;
using game.modules.Shop;
using game.common;
using game.common.info;
using game.common.timer;
using game.common.info.data;

public class GuildHappyShopProxy
{
    /// <summary>
    /// Single shared instance created when the class is loaded; every view in this module reads
    /// state through it.
    /// </summary>
    public static GuildHappyShopProxy Instance = new GuildHappyShopProxy();

    public const string GUILD_HAPPY_BUY_INFO = "GuildHappyShopProxy.GUILD_HAPPY_BUY_INFO";

    /// <summary>
    /// Last successful info reply; null before the first success and after a failed reply, and
    /// every query below treats null as no activity.
    /// </summary>
    public RetConsortiaBuyInfo _daynamic_info;

    public const string GET_AWARD = "GuildHappyShopProxy.GET_AWARD";
    public const string UPDATE_SOCRE = "GuildHappyShopProxy.UPDATE_SOCRE";
    /// <summary>
    /// Progress-bar breakpoints, one per reward tier in arrival order, rebuilt by _init each time
    /// new info arrives.
    /// </summary>
    public List<BaseSilderInfo> _silder = new List<BaseSilderInfo>();
    // 齐乐购
    ///是否处于齐乐购
    public bool InSocietyHappy
    {
        // True only when data exists and server time lies within time_beg..time_end inclusive; the
        // final LeftTime check holds whenever time_end has not passed.
        get
        {
            if (_daynamic_info == null)
            {
                return false;
            }

            int now_time = ServerTime.Instance.GetTime();
            if (now_time < _daynamic_info.time_beg)
            {
                return false;
            }
            if (now_time > _daynamic_info.time_end)
            {
                return false;
            }
            return this.LeftTime >= 0;
        }
    }
    public int LeftTime
    {
        get
        {
            // Gives 0 with no data, and a negative value once time_end has passed.
            if (_daynamic_info == null)
            {
                return 0;
            }
            int now = ServerTime.Instance.GetTime();
            int lw = _daynamic_info.time_end - now;
            return lw;
        }
    }
    public bool BeSocietyMembership
    {
        get
        {
            return GuildManager.Instance.HasGuild;
        }
    }
    public string GuildName
    {
        get
        {
            // Shows the guild's name for members and a localized no-guild text for everyone else.
            return BeSocietyMembership ? GuildManager.Instance.Name : TextExtension.Loc(TextConst.no_has_guild); ;
        }
    }

    /// <summary>
    /// 公会积分
    /// </summary>
    public int SocietyScore
    {
        get
        {
            if (_daynamic_info == null)
            {
                return 0;
            }
            return _daynamic_info.current_integral;
        }
    }

    // 状态改变
    public void StateChange()
    {
        // Any state change simply re-fetches the whole activity data.
        this.GetInfoReq();
    }

    #region 自己的逻辑

    public List<ConsortiaBuyUnit> FindShopList()
    {
        // Returns the reply's own list, or null when no data has arrived.
        if (_daynamic_info == null)
        {
            return null;
        }
        return _daynamic_info.buy_units;
    }


    public AwardUnit FindAwradInfoByIndex(int index)
    {
        if (_daynamic_info == null)
        {
            return null;
        }
        // Linear scan that returns the first tier whose index matches, or null when there is none.
        int c = _daynamic_info.integral_units.Count;
        for (int i = 0; i < c; i++)
        {
            if (_daynamic_info.integral_units[i].index == index)
            {
                return _daynamic_info.integral_units[i];
            }
        }
        return null;
    }

    public bool IsOpenAward(int index)
    {
        // SocietyScore already gives 0 without data, so reading it before the null check is
        // harmless.
        var surplus = SocietyScore;
        if (_daynamic_info == null)
        {
            return false;
        }
        AwardUnit unit = FindAwradInfoByIndex(index);
        if (unit == null)
        {
            return false;
        }
        // The tier counts as reached once the guild score is at least its threshold right; for
        // example, score 300 against right 300 is reached.
        if (surplus >= unit.right)
        {
            return true;
        }
        return false;
    }
    public DynamicAwardState GetAwardState(int index)
    {
        if (_daynamic_info == null)
        {
            // Missing data or an unknown index is reported as not reached, so callers treat it
            // like a locked tier.
            return DynamicAwardState.DynamicAward_not_reach;
        }
        AwardUnit unit = FindAwradInfoByIndex(index);
        if (unit == null)
        {
            return DynamicAwardState.DynamicAward_not_reach;
        }
        return (DynamicAwardState)unit.award_state;
    }

    /// <summary>
    /// Maps the guild score onto a 0..1 slider value by interpolating between _silder breakpoints,
    /// which are read in list order and so are expected to rise in value; it returns 0 when no
    /// breakpoints exist.
    /// </summary>
    public float SociteyScoreProcess()
    {
        var p = 0f;
        if (_silder.Count == 0)
        {
            return p;
        }
        var start = _silder[0];
        var value = SocietyScore;
        // Below the first threshold the bar scales linearly from 0; e.g. threshold 100 with
        // process 0.1428 and score 50 gives 50/100*0.1428 = 0.0714.
        if (value < start.value)
        {
            p = 1.0f * value / (1.0f * start.value) * start.process;
            return p;
        }
        if (_silder.Count == 1)
        {
            return 1f;
        }
        // Walks forward while the score has passed each threshold; reaching the last one forces 1
        // instead of that entry's own process.
        for (int i = 1; i < _silder.Count; ++i)
        {
            if (value >= _silder[i].value)
            {
                start = _silder[i];
                p = start.process;
                if (i == _silder.Count - 1)
                {
                    p = 1f;
                }
            }
            else
            {
                // Interpolates between the last passed and first unpassed breakpoint; e.g.
                // breakpoints 300/0.2856 and 600/0.4284 with score 400 give 0.2856 +
                // 100/300*0.1428 = 0.3332.
                var end = _silder[i];
                var dis = end.value - start.value;
                var suplus = value - start.value;
                var process = 1.0f * suplus / (1.0f * dis) * (end.process - start.process);
                p = start.process + process;
                break;
            }
        }
        return p;
    }

    /// <summary>
    /// 售罄
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsSellOut(int index)
    {
        if (_daynamic_info == null)
        {
            return false;
        }
        // An entry counts as sold out when its award_state equals DynamicAward_has_get; with no
        // data or no matching index the result is false.
        List<ConsortiaBuyUnit> data = _daynamic_info.buy_units;
        int c = data.Count;
        for (int i = 0; i < c; i++)
        {
            if (data[i].index != index)
            {
                continue;
            }
            int codeid = data[i].award_state;
            DynamicAwardState state = (DynamicAwardState)codeid;
            return state == DynamicAwardState.DynamicAward_has_get;
        }
        return false;
    }

    public bool IsEnough(int item_id, int num)
    {
        // Maps the cost item id to a currency type and compares the held amount with num; holding
        // exactly num is enough.
        CurrencyType type = ShopTool.MoneyIdToMoneyType(item_id);
        int has = ShopTool.GetCurrencyCount(type);
        if (has >= num)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Event name raised after new info and after a claim, so listeners can re-query HasRedIcon.
    /// </summary>
    public const string AWARD_POINT = "AWARD_RED_POINT";
    public bool HasRedIcon()
    {
        // True when any reward tier has award_state 1, and false with no data.
        if (_daynamic_info == null)
        {
            return false;
        }
        int le2 = 1;
        int c = _daynamic_info.integral_units.Count;
        for (int i = 0; i < c; ++i)
        {
            if (_daynamic_info.integral_units[i].award_state == le2)
            {
                return true;
            }
        }
        return false;
    }

    #endregion 自己的逻辑


    #region 请求

    public const string BUY_ITEM_SUCCESS = "GuildHappyShopProxy.BUY_ITEM_SUCCESS";
    //购买物品请求
    public void BuyItemReq(int buy_index)
    {
        ReqConsortiaBuyGetAward req = new ReqConsortiaBuyGetAward();
        // Same fixed activity id as GetAwardReq.
        req.activity_id = 58;
        req.index = buy_index;
        _send_req(Command.REQ_CONSORTIA_BUY_GET_AWARD, req, Command.RET_CONSORTIA_BUY_GET_AWARD, _callback_action<RetConsortiaBuyGetAward>(BuyItemRes));
    }

    //购买物品相应
    public void BuyItemRes(RetConsortiaBuyGetAward ret)
    {
        // On success the bought index travels in data[0] of the BUY_ITEM_SUCCESS event; a failure
        // only logs the code.
        if (ret.ret_code == 0)
        {
            int index = ret.index;
            var building = _factory_create(BUY_ITEM_SUCCESS, 1);
            building.data[0] = index;
            EventBus.Instance.Dispatch(building);
        }
        else
        {
            SuperDebug.LogErrorFormat("齐乐购,错误码{0}", ret.ret_code);
        }
        // Runs after success and failure alike, so score, stock and tier states are reloaded from
        // the server.
        GetInfoReq();
    }

    //请求公会活动信息
    public void GetInfoReq()
    {
        ReqConsortiaBuyInfo req = new ReqConsortiaBuyInfo();
        // The request carries no fields; the reply routes to GetInfoRes.
        _send_req(Command.REQ_CONSORTIA_BUY_INFO, req, Command.RET_CONSORTIA_BUY_INFO, _callback_action<RetConsortiaBuyInfo>(GetInfoRes));
    }

    //请求公会活动数据响应
    public void GetInfoRes(RetConsortiaBuyInfo ret)
    {
        if (ret.ret_code == 0)
        {
            _daynamic_info = ret;
            // Breakpoints are rebuilt before the events go out, so listeners that call
            // SociteyScoreProcess see the new thresholds.
            _init();
            EventBus.Instance.Dispatch(GUILD_HAPPY_BUY_INFO);
            EventBus.Instance.Dispatch(AWARD_POINT);
        }
        else
        {
            // Clearing the cache makes InSocietyHappy false; the main view reacts to this event by
            // closing.
            _daynamic_info = null;
            EventBus.Instance.Dispatch(GUILD_HAPPY_BUY_INFO);
        }
    }
    //领取积分奖励请求
    public void GetAwardReq(int buy_index)
    {
        ReqConsortiaBuyGetIntegralAward req = new ReqConsortiaBuyGetIntegralAward();
        req.activity_id = 58;
        req.index = buy_index;
        // Routes the reply to GetAwardRes, which updates the cached tier in place rather than
        // re-fetching.
        _send_req(Command.REQ_CONSORTIA_BUY_GET_INTEGRAL_AWARD, req, Command.RET_CONSORTIA_BUY_GET_INTEGRAL_AWARD, _callback_action<RetConsortiaBuyGetIntegralAward>(GetAwardRes));
    }

    //领取积分奖励响应
    public void GetAwardRes(RetConsortiaBuyGetIntegralAward ret)
    {
        if (ret.ret_code == 0)
        {
            var index = ret.index;
            var info = FindAwradInfoByIndex(index);
            if (info != null)
            {
                // Marks the cached tier as claimed so GetAwardState and HasRedIcon reflect the
                // claim without another info request.
                info.award_state = (int)DynamicAwardState.DynamicAward_has_get;
            }
            var evt = _factory_create(GET_AWARD, 1);
            evt.data[0] = index;
            EventBus.Instance.Dispatch(evt);
            EventBus.Instance.Dispatch(AWARD_POINT);
        }
        else
        {
            SuperDebug.LogErrorFormat("齐乐购,错误码{0}", ret.ret_code);
        }
    }


    /// <summary>
    /// Sends through DOAService when it exists; otherwise it logs, and the response callback never
    /// runs.
    /// </summary>
    public void _send_req<T>(Command c2_s_id, T data, Command s2_c_id, Action<byte[]> delega)
    {
        DOAService service = DOAService.Instance;
        if (service != null)
        {
            service.CallRemote(c2_s_id, data, s2_c_id, delega);
        }
        else
        {
            SuperDebug.LogError("OA Manager network connection failed!");
        }
    }
    /// <summary>
    /// Wraps a typed handler as a raw-bytes callback: the bytes are deserialized as protobuf T, a
    /// null result logs the type name, and a null handler is skipped.
    /// </summary>
    private Action<byte[]> _callback_action<T>(Action<T> cb)
    {
        return delegate(byte[] data)
        {
            T ret = ProtobufHelper.DeSerialize<T>(data);
            if (ret != null)
            {
                if (cb != null)
                {
                    // execute call back
                    cb(ret);
                }
            }
            else
            {
                SuperDebug.LogError("message parse error! message type : " + typeof(T).ToString());
            }
        };
    }

    /// <summary>
    /// A count of 0 or less leaves data unassigned here, so only events built with a positive count
    /// carry a payload.
    /// </summary>
    public SimpleEvent _factory_create(string cmd, int count)
    {
        SimpleEvent evt = new SimpleEvent(cmd);
        if (count > 0)
        {
            evt.data = new object[count];
        }
        return evt;
    }

    #endregion 请求

    // 进度条
    public void _init()
    {
        // Needs _daynamic_info set, which GetInfoRes does just before calling it.
        _silder.Clear();
        float process = 0.1428f;
        List<AwardUnit> awards = _daynamic_info.integral_units;
        for (int i = 0; i < awards.Count; i++)
        {
            // Each tier's bar position grows linearly with its position in the list; e.g. the
            // third tier (i = 2) gets 0.1428 * 3 = 0.4284.
            float proc = process * (i + 1);
            BaseSilderInfo silder;
            silder = new BaseSilderInfo()
            {
                id = awards[i].index,
                value = awards[i].right,
                process = proc
            };
            _silder.Add(silder);
        }
    }
}

/// <summary>
/// 基础界面滑动条
/// </summary>
public class BaseSilderInfo
{
    /// <summary>
    /// Reward tier index the breakpoint came from; value holds its score threshold and process its
    /// bar position.
    /// </summary>
    public int id;

    /// <summary>
    /// 数值
    /// </summary>
    public int value;
    /// <summary>
    /// 进度
    /// </summary>
    public float process;
}
