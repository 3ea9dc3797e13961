/*
 * Runs one session of the pool mini-game, and the lobby state around it, through a single lazily
 * created instance. Opening the lobby fetches party info from the server, adjusts its cooldown and
 * opens the start panel. Init then builds the scene, the role controller and the NPC process
 * controller, and subscribes four event-bus handlers that Dispose removes by name. During play,
 * RoleJumpFuc records each role's direction and status and picks an animation, while GetAward adds
 * to the score and the currency totals. A loss, or a win on the final turn, sends an end request;
 * its reply starts a camera move that opens the result panel built by SetModelData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using game.modules.battle;
using game.modules.dailyactivity.swimmingpool;
using game.modules.vip;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.modules.DailyActivity;
using MsgPb;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.timer;
using game.common;
using game.common.manager;
using game.common.info.data;
using game.data;

public class SwimmingManager
{
    /// <summary>
    /// Created on first read of Instance and never replaced; Clear and Dispose reset session fields
    /// but keep the same object.
    /// </summary>
    private static SwimmingManager _instance;

    private bool serverSwimmingRedDot = false;

    #region 游戏中所用数据
    public SwimmingScene swimmingScene;
    public game.modules.dailyactivity.swimmingpool.SwimmingProcessController npcProcessController;
    public SwimmingRoleController swimmingRoleController;
    public SwimmingStatus GameStatus;
    public RoleStatus playerRoleStatus;
    public RoleStatus npcRoleStatus;
    /// <summary>
    /// -1 means not yet computed; FullScore fills it on first read, and Clear sets it back so the
    /// next read recomputes it.
    /// </summary>
    private int _fullScore = -1;
    public int FullScore
    {
        get
        {
            if (_fullScore == -1)
            {
                _fullScore = SwimmingTools.GetSwimmingFullScore();
            }
            return _fullScore;
        }
    }
    private int _starNum=0;
    private float _gameTime;

    private List<DailyPoorCommonObj> dailyPoorCommonObjList;

    public int CurTurnIndex;//当前是第几轮
    public int TurnMaxIndex;//一共有几轮

    /// <summary>
    /// Null until a party-info reply is stored; Clear resets it so InitRedData fetches again.
    /// InitRedDot, CheckOutCD and SetModelData read its fields directly, so they expect a reply to
    /// have arrived.
    /// </summary>
    private MsgPb.RetSwimmingPoolPartyInfo _poolInfo=null;//衣服信息从这里面拿
    /// <summary>
    /// Running score of the session: reset by Init, increased by GetAward, and replaced by the
    /// server's score when the end reply disagrees.
    /// </summary>
    private int _integralNum = 0;
	/// <summary>
	/// Set only by RestServerTime, which runs inside the party-info reply callbacks.
	/// </summary>
	private int _getDataServerTime;
	/// <summary>
	/// PlayerLose and NpcWin act only while this is false and set it before sending the result;
	/// Init and Clear reset it.
	/// </summary>
	private bool _isFinish = false;//游戏是否结束了

	/// <summary>
	/// Keys are the currency type cast from the item's type_small_list, and values are summed per
	/// type; cleared in Dispose.
	/// </summary>
	private Dictionary<CurrencyType,int> _awardItemDic=new Dictionary<CurrencyType, int>();//保存你总共获得的钻石金币等
    public JumpType _curPlayerJumpType=JumpType.Null;//玩家当前是往哪里走的
    public JumpType _curNpcJumpType=JumpType.Null;//npc当前是往哪里走的
    public List<int> _swimmingRoleList = new List<int>();//泳装

    public int guideId;//引导表里的id
	/// <summary>
	/// Only player jumps write it: a Right jump sets 0, and any other direction stores
	/// needTouchType. SetCameraData reads it to choose the standing or underwater lose clip.
	/// </summary>
	private int nextJumpType = 0;//如果是羊或者鸭摔倒了，后面的阶梯是草地还是水，1是草地，2是水
    /// <summary>
    /// Filled by GetSwimmingRole, which maps a hero ID to its parsed suit entries; a hero's list is
    /// replaced on each call, but entries for heroes that no longer qualify are left in place.
    /// </summary>
    public Dictionary<int,List <SwimmingRoleData>> heroEquipDic = new Dictionary<int,List<SwimmingRoleData>> ();//武将身上的泳装
    #endregion

    #region 显示相关



    public static SwimmingManager Instance
    {
    	get
    	{
			return _instance ?? (_instance = new SwimmingManager());
    	}
    }

	/// <summary>
	/// Copies the pool's initial red-dot state from RedDotInitStateManager; the SimpleEvent
	/// parameter is not read.
	/// </summary>
	private void InitRedDotState(SimpleEvent se)
	{
		serverSwimmingRedDot = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.SwimmingPool);
	}
    
    /// <summary>
    /// Resets only the cached party info, the finish flag and the full score; the score is reset by
    /// Init, and the award totals by Dispose.
    /// </summary>
    public void Clear()
    {
        _poolInfo = null;
        _isFinish = false;
        _fullScore = -1;
    }

    /// <summary>
    /// Fetches only when nothing is cached. The reply is stored asynchronously, so InitRedDot must
    /// wait until it has arrived. Unlike OpenSwimmingView, this path does not run CheckOutCD.
    /// </summary>
    public void InitRedData()
    {
        if (_poolInfo == null)
        {
            ReqSwimmingPoolPartyInfo req = new ReqSwimmingPoolPartyInfo();
            DOAService.Instance.CallRemote(Command.REQ_SWIMMING_POOL_PARTY_INFO, req, Command.RET_SWIMMING_POOL_PARTY_INFO, (data) =>
            {
                _poolInfo = ProtobufHelper.DeSerialize<RetSwimmingPoolPartyInfo>(data);
                RestServerTime();
            });
        }
    }

    /// <summary>
    /// The red dot shows when attempts remain, no cooldown is left and at least one hero qualifies.
    /// Allowed attempts are pool_level_time from common row 1, plus the VIP count when that VIP
    /// feature is unlocked. For example, base 3 plus VIP 2 with join_times 4 gives 5 - 4 = 1 &gt;
    /// 0. GetSwimmingRole runs first so the hero count is current.
    /// </summary>
    public bool InitRedDot()
    {
        bool isHaveRed;
        
        CommonObj commonObj = StaticData.GetData<CommonObj>(1);
        int vipLevel = (int) UserManager.Instance.UserInfo.vip_level;
        int canSwimNum = commonObj.pool_level_time;
        if (VipDataManager.Instance.CheckVipFuncIsUnlock(vipLevel, VipFuncType.VipFuncType_SwimmingPoolPartyAddCount))
        {
            canSwimNum += VipDataManager.Instance.GetVipFuncWithCount(vipLevel, VipFuncType.VipFuncType_SwimmingPoolPartyAddCount);
        }
        GetSwimmingRole();
        if (canSwimNum - _poolInfo.join_times > 0 && _poolInfo.left_cd_sec <= 0 && _swimmingRoleList.Count > 0)
        {
            isHaveRed = true;
        }
        else
        {
            isHaveRed = false;
        }
        return isHaveRed;
    }

    public bool GetSwimmingRedDot()
    {
        bool temp = InitRedDot();
        return temp;
    }
    #endregion



    public UISwimmingBattleView View { get; set; }//游戏界面上的控制类



    /// <summary>
    /// CurTurnIndex is 1-based, so turn 1 reads row 0. This is valid only after Init has loaded the
    /// list and while CurTurnIndex is between 1 and TurnMaxIndex.
    /// </summary>
    public DailyPoorCommonObj CurPoorCommonObj
	{
		get { return dailyPoorCommonObjList[CurTurnIndex-1]; }
	}
	public MsgPb.RetSwimmingPoolPartyInfo PoolInfo
	{
		get { return _poolInfo; }
	}

    public List<int> SwimmingRoleList
    {
        get { return _swimmingRoleList; }
    }
    // 是否需要引导
    public bool isGuide { get {
            //已经引导过，则返回false
            if (LocalAccountServerData.HasKey("SwimmingGuide"))
            {
                return false;
            }
            return true;
        }
		// Setting false stores the key, so later reads return false; setting true deletes it, so
		// the guide shows again. Only the presence of the key is checked, never its stored value.
		set
		{
            if (value == false)
            {
                LocalAccountServerData.SetInt("SwimmingGuide", 1);
                
            }
            else
            {
                LocalAccountServerData.DeleteKey("SwimmingGuide");
            }
		}
	}
    /// <summary>
    /// 这个是从游游泳这个玩法里一开始初始化游戏时候调用的
    /// </summary>
    /// <param name="view"></param>
    public void Init(UISwimmingBattleView view)
    {
        // Turns count from 1, and TurnMaxIndex equals the number of DailyPoorCommonObj rows, one
        // row per turn as read by CurPoorCommonObj.
        _isFinish = false;
        _integralNum = 0;
        CurTurnIndex = 1;
        //初始化游戏中所需数据
        guideId = 201;
        dailyPoorCommonObjList = StaticData.GetList<DailyPoorCommonObj>();
        TurnMaxIndex = dailyPoorCommonObjList.Count;

        View = view;
        swimmingScene = new SwimmingScene();
        swimmingScene.Init();
        swimmingRoleController = new SwimmingRoleController();
        swimmingRoleController.Init();
        //初始化npc游动控制类
        npcProcessController = new SwimmingProcessController();
        npcProcessController.Init();
        //初始化数字飘字工具
        BattleDamageNumNewTool.Instance.Init();
        GameStatus = SwimmingStatus.EnterGame;
        //开启事件监听
        EventBus.Instance.Add("GetAward",GetAward);
        EventBus.Instance.Add("PlayerTurnWin", PlayerTurnWin);
        EventBus.Instance.Add("PlayerLose", PlayerLose);
        EventBus.Instance.Add("NpcWin", NpcWin);
    }

    public void UpdateLeftSec()
    {

    }

    /// <summary>
    /// The time is read when the reply is handled, not when the request was sent.
    /// </summary>
    public void RestServerTime()
    {
        _getDataServerTime = ServerTime.Instance.GetTime();
    }
    /// <summary>
    /// 打开泳池主界面
    /// </summary>
    public void OpenSwimmingView(bool isSavePre = true)
    {
        // Always refetches. In the callback, CheckOutCD runs before the start panel opens, so the
        // panel sees the adjusted cooldown; isSavePre is passed straight to OpenPanel.
        ReqSwimmingPoolPartyInfo req = new ReqSwimmingPoolPartyInfo();
        DOAService.Instance.CallRemote(Command.REQ_SWIMMING_POOL_PARTY_INFO, req, Command.RET_SWIMMING_POOL_PARTY_INFO, (data) =>
        {
            _poolInfo = ProtobufHelper.DeSerialize<RetSwimmingPoolPartyInfo>(data);
                CheckOutCD();
                RestServerTime();
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SwimmingStart, null, isSavePre);
        });
    }


    //如果次数已经用完，那么把cd置为0，方便客户端读取
	private void CheckOutCD()
	{
        // Uses the same allowance as InitRedDot; for example, base 3 plus VIP 2 is 5, so with
        // join_times 5 the cached left_cd_sec is overwritten with 0.
        int vipLevel = (int)UserManager.Instance.UserInfo.vip_level;
        int canSwimNum = StaticData.GetData<CommonObj>(1).pool_level_time;
		if(VipDataManager.Instance.CheckVipFuncIsUnlock(vipLevel, VipFuncType.VipFuncType_SwimmingPoolPartyAddCount))
		{
            canSwimNum += VipDataManager.Instance.GetVipFuncWithCount(vipLevel, VipFuncType.VipFuncType_SwimmingPoolPartyAddCount);
		}
			if (_poolInfo.join_times >= canSwimNum) 
			{
				_poolInfo.left_cd_sec=0;
			}
	}





    /// <summary>
    /// Any role type other than NPC gets the player's direction.
    /// </summary>
    public JumpType GetJumpTypeByRoleType(SwimmingRoleType type)
    {
        if (type == SwimmingRoleType.NPC)
        {
            return _curNpcJumpType;
        }
        return _curPlayerJumpType;
    }
    #region 游戏中所有玩家跳转都是这里

    /// <summary>
    /// The same entry point serves both roles, choosing the role, its step index and its step list
    /// by roleType. needTouchType matters only for a non-Right jump: 1 plays the step-lose
    /// animation, 2 the climb-lose animation, and any other value plays none.
    /// </summary>
    public void RoleJumpFuc(PlayerTouchType touchType, JumpType jumpType, SwimmingRoleType roleType,int needTouchType)
    {
        List<SwimmingDuckWeekItem> weekItemList;
        SwimmingRole role = null;
        int curIndex = 0;
        if (roleType == SwimmingRoleType.NPC)
        {
            _curNpcJumpType = jumpType;
            role = swimmingRoleController.NpcRole;
            curIndex = role.PlayerDuckWeekIndex;
            weekItemList = swimmingScene.NpcDuckWeekItemList;
        }
        else
        {
            _curPlayerJumpType = jumpType;
            role = swimmingRoleController.PlayerRole;
            curIndex = role.PlayerDuckWeekIndex;
            weekItemList = swimmingScene.PlayerDuckWeekItemList;
        }
        // The sound is chosen from the role's step index before the jump changes anything.
        PlayJumpSound(touchType, roleType, jumpType);//跳过去的声音
        if (roleType == SwimmingRoleType.Player)
        {
            // A Jumping NPC makes SwimmingProcessController.waitIdel wait until npcRoleStatus
            // becomes Idle again, and NpcWin ignores a player who is not Idle.
            playerRoleStatus=RoleStatus.Jumping;
        }
        else if (roleType == SwimmingRoleType.NPC)
        {
            npcRoleStatus = RoleStatus.Jumping;
        }
        // The position is zeroed relative to the current parent and the role is then detached;
        // SetParent(null) keeps the world position by default, so the role stays at the old
        // parent's origin in world space.
        role.transform.localPosition=Vector3.zero;
        role.transform.SetParent(null);
        // For example, with 5 steps, index 0 plays toTakeoff, index 4 plays toJump, and indices 1
        // to 3 pass the touch type to SetAnimator.
        if (jumpType == JumpType.Right)
        {
            if (roleType == SwimmingRoleType.Player)
            {
                nextJumpType = 0;
            }
            if (curIndex == 0)
            {
                role.SetAnimator("toTakeoff");
            }
            else if (curIndex == (weekItemList.Count - 1))
            {
                role.SetAnimator("toJump");
            }
            else
            {
                role.SetAnimator(touchType);
            }
        }
        else
        {
           if (roleType == SwimmingRoleType.Player)
           {
               nextJumpType = needTouchType;
           }
            if (needTouchType == 1)
            {
                role.SetAnimator("toStepLose");
            }
            else if (needTouchType == 2)
            {
                role.SetAnimator("toClimbLose");
            }

        }

    }

    //播放搓脚和手的声音
    private void PlayJumpSound(PlayerTouchType type, SwimmingRoleType roleType, JumpType jumpType)
    {
        // Only Right jumps by the player away from the start make sound. For little,
        // Random.Range(0,2) on ints returns 0 or 1, so one of two effects is picked; normal plays
        // one effect, and other touch types are silent.
        if(jumpType==JumpType.Right)
        {
            if (roleType == SwimmingRoleType.NPC)
            {
                return;//npc自己是没声音的
            }
            else if (roleType == SwimmingRoleType.Player)
            {
                if (swimmingRoleController.PlayerRole.PlayerDuckWeekIndex == 0)
                {
                    //如果玩家在起点，说明玩家的npc都会站在起点，不再起飞，所以也不会有声音
                    return;
                }
            }

            switch (type)
            {
                    case PlayerTouchType.little:
                        int index=UnityEngine.Random.Range(0,2);
                        if(index==0)
                        {
                            SoundPlay.Instance.PlayEffectByID(87);
                        }
                        else
                        {
                            SoundPlay.Instance.PlayEffectByID(88);
                        }
                        break;
                case PlayerTouchType.normal:
                        SoundPlay.Instance.PlayEffectByID(100308);
                        break;
            }
        }
    }
    #endregion



    #region 游戏中用到的一些方法

    private void GetAward(SimpleEvent se)
    {
        // The score is read from the step the player now stands on, shown as a floating number on
        // the player, and the new running total is dispatched as UpdateIntegral.
        int score = swimmingScene.PlayerDuckWeekItemList[swimmingRoleController.PlayerRole.PlayerDuckWeekIndex].dailyPoolLevelObj.island_integral;
        BattleDamageNumNewTool.Instance.GetDamageNum(0, score.ToString(), 0, 0, swimmingRoleController.PlayerRole.gameObject, true);
        _integralNum += score;
        SimpleEvent event1 = new SimpleEvent("UpdateIntegral");
        event1.data = new object[1];
        event1.data[0] = _integralNum;
        EventBus.Instance.Dispatch(event1);

        // Currency is summed per type; for example, pickups of 50 and 30 of the same type leave 80
        // in _awardItemDic.
        if (swimmingScene.PlayerDuckWeekItemList[swimmingRoleController.PlayerRole.PlayerDuckWeekIndex].HasAward)
        {
            swimmingScene.PlayerDuckWeekItemList[swimmingRoleController.PlayerRole.PlayerDuckWeekIndex].GetAward();
            ItemData itemData =swimmingScene.PlayerDuckWeekItemList[swimmingRoleController.PlayerRole.PlayerDuckWeekIndex].ItemdataInfo;
            int tempNum = 0;
            if (_awardItemDic.TryGetValue((CurrencyType)itemData.itemObj.type_small_list, out tempNum))
            {
                _awardItemDic[(CurrencyType)itemData.itemObj.type_small_list] = tempNum + itemData.num;
            }
            else
            {
                _awardItemDic.Add((CurrencyType)itemData.itemObj.type_small_list, itemData.num);
            }

            // Types 0 and 1 each play an effect and dispatch this pickup's amount, not the running
            // total; other types are only recorded.
            if (itemData.itemObj.type_small_list == 0)
            {
                SoundPlay.Instance.PlayEffectByID(90);	
                SimpleEvent event2 = new SimpleEvent("UpdateGoldNum");
                event2.data = new object[1];
                event2.data[0] = itemData.num;
                EventBus.Instance.Dispatch(event2);
            }
            else if (itemData.itemObj.type_small_list == 1)
            {
                SoundPlay.Instance.PlayEffectByID(71);
                SimpleEvent event2 = new SimpleEvent("UpdateTicketNum");
                event2.data = new object[1];
                event2.data[0] = itemData.num;
                EventBus.Instance.Dispatch(event2);
            }
        }
    }


    /// <summary>
    /// 一轮下来后的相关操作
    /// </summary>
    /// <param name="se"></param>
    private void PlayerTurnWin(SimpleEvent se)
    {
        // StopAll halts every coroutine in StartCoroutineManager, not only the NPC run. Before the
        // last turn, SetCameraData acts on whatever GameStatus currently holds. On the last turn
        // the status becomes PrefectWin and the end request is sent, and its reply calls
        // SetCameraData.
        npcProcessController.Stop();
        swimmingRoleController.NpcRole.SetAnimatorDepressd();
        if (CurTurnIndex < TurnMaxIndex)
        {
            swimmingRoleController.PlayerRole.SetAnimator("toVictorySamll");

            SetCameraData();
        }
        else
        {

            GameStatus = SwimmingStatus.PrefectWin;
            swimmingRoleController.PlayerRole.SetAnimator("toVictoryBig");
            PrefectWin();

        }
    }

    private void PlayerLose(SimpleEvent se)
    {
        SuperDebug.LogWarning("玩家失败！");
        // The first of PlayerLose or NpcWin to get here hides the last scene object, stops
        // coroutines, shows the player depressed and sends the result; later calls do nothing.
        if (!_isFinish)
        {
            _isFinish = true;
            swimmingScene.HideLastObj();
            npcProcessController.Stop();
            swimmingRoleController.PlayerRole.SetAnimatorDepressd();
            SendDataToSever();
        }
    }

    private void NpcWin(SimpleEvent se)
    {
        // 表示如果npc先到终点游戏就结束了，这时如果玩家还在playidle状态，就设置为denpressed状态
        SuperDebug.LogWarning("npc先到，玩家处于idle状态！");
        // The NPC finishing first ends the game only while the player is Idle; if the player is
        // mid-jump, nothing happens here.
        if (playerRoleStatus == RoleStatus.Idle && !_isFinish) {
            _isFinish = true;
            swimmingScene.HideLastObj();
            npcProcessController.Stop();
            swimmingRoleController.PlayerRole.SetAnimatorDepressd();
            SendDataToSever();
        }
    }

    private void PrefectWin()
    {
        SendDataToSever();
    }

    /// <summary>
    /// 输出结算界面的参数model
    /// </summary>
    private SwimmingFinishMdoel SetModelData()
    {
        SwimmingFinishMdoel model = new SwimmingFinishMdoel();
        // A missing currency type leaves 0, because TryGetValue sets its out value to the default
        // when the key is absent.
        int diamondNum = 0;
        if(_awardItemDic.TryGetValue(CurrencyType.CT_TICKET,out diamondNum))
        {

        }
        int goldNum = 0;
        if (_awardItemDic.TryGetValue(CurrencyType.CT_GOLD, out goldNum))
        {

        }
        model.diamondNum = diamondNum;
        model.goldNum = goldNum;
        model.integralNum = _integralNum;
        model.turnNum = CurTurnIndex;
        model.jumpIndex = swimmingRoleController.PlayerRole.PlayerDuckWeekIndex;
        model.isPrefect = GameStatus == SwimmingStatus.PrefectWin;
        // Bonuses come from the worn suit's item row. Each swimsuit_by_item entry is split on '%'
        // into an id and a multiplier. For example, '4040001%0.5' with goldNum 200 gives
        // (int)(200*0.5) = 100. A multiplier of zero or less gives 0, and InvariantCulture makes
        // '0.5' parse the same under any device locale.
        ItemObj item = StaticData.GetData<ItemObj>(_poolInfo.clothes_id);
        foreach (string value in item.swimsuit_by_item)
        {
            string[] timeArray = value.Split('%');
            if (Convert.ToInt32(timeArray[0]) == 4040001)
            {
                double beiShu = Convert.ToDouble(timeArray[1], System.Globalization.CultureInfo.InvariantCulture);
                if (beiShu > 0)
                {
                    model.goldExtraNum = (int) (model.goldNum*beiShu);
                }
                else
                {
                    model.goldExtraNum = 0;
                }
            }
            else if (Convert.ToInt32(timeArray[0]) == 4050001)
            {
                double beiShu = Convert.ToDouble(timeArray[1], System.Globalization.CultureInfo.InvariantCulture);
                if (beiShu > 0)
                {
                    model.diamondExtraNum = (int)(model.diamondNum * beiShu);
                }
                else
                {
                    model.diamondExtraNum = 0;
                }
            }
        }
        // For example, 120 points with swimsuit_by_integral 0.25 gives 30 extra; the int cast
        // truncates the fraction.
        if (item.swimsuit_by_integral > 0)
        {
            model.integralExtraNum = (int) (model.integralNum*item.swimsuit_by_integral);
        }
        else
        {

            model.integralExtraNum = 0;
        }
        //当获得积分大于最大积分时，本地直接更新最大积分，减少请求次数
        if (_poolInfo.max_score < model.integralExtraNum + model.integralNum)
        {
            _poolInfo.max_score = model.integralExtraNum + model.integralNum;
        }
        return model;
    }

    /// <summary>
    /// 切换到下一轮
    /// </summary>
    private void ChangeTurn()
    {
        // Advances the turn, rebuilds the scene and roles, resets the camera and calls ReadyGO
        // before notifying listeners through UpdateTurnNum.
        CurTurnIndex += 1;

        swimmingScene.ChangeTurn();
        swimmingRoleController.ChangeTurn();
        View.CameraInit();
        View.ReadyGO(null);

		EventBus.Instance.Dispatch("UpdateTurnNum");
    }

    private void SetCameraData()
    {
        string posClip = string.Empty;
        // TurnWin moves to the next turn once the clip stops. The other three statuses open the
        // finish panel, so SetModelData is computed only when the clip stops. For NpcWin,
        // nextJumpType 0 counts as standing. For FallWater, 0 leaves the clip name empty. Any
        // other status does nothing.
        switch (GameStatus)
        {
            case SwimmingStatus.TurnWin:
                posClip = "swimming_pool_s_victory";
                CameraMove(posClip, ChangeTurn, null);
                break;
            case SwimmingStatus.PrefectWin:
                posClip = "swimming_pool_b_victory";
                CameraMove(posClip, () => { DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SwimmingFinish, SetModelData()); }, null);
                break;
            case SwimmingStatus.NpcWin:
                if (nextJumpType == 1 || nextJumpType == 0)
                {
                    posClip = "swimming_pool_stand_lose";
                }
                else if (nextJumpType == 2)
                {
                    posClip = "swimming_pool_underwater_lose";
                }
                CameraMove(posClip, () => { DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SwimmingFinish, SetModelData()); }, null);
                break;
            case SwimmingStatus.FallWater:
                if (nextJumpType == 1)
                {
                    posClip = "swimming_pool_stand_lose";
                }
                else if (nextJumpType == 2)
                {
                    posClip = "swimming_pool_underwater_lose";
                }
                CameraMove(posClip, () => { DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SwimmingFinish, SetModelData()); }, null);
                break;
        }
    }

    /// <summary>
    /// The first CameraTool callback moves the view 10000 units from its anchor, the second runs
    /// stopAction and the third runs endAction; a null action is skipped.
    /// </summary>
    private void CameraMove(string clipName, Action stopAction, Action endAction)
    {
        CameraTool.CommonFinishHeroCamera(swimmingRoleController.PlayerRole.transform, clipName, () =>
        {
            (View.transform as RectTransform).anchoredPosition = new Vector2(0, 10000);
        }, () =>
        {
            if (stopAction != null)
            {
                stopAction();
            }
        }, () =>
        {
            if (endAction != null)
            {
                endAction();
            }
        });
    }
    /// <summary>
    /// 游戏结束后向后台发一个协议 告诉后台结果
    /// </summary>
    public void SendDataToSever()
    {
        // Sends the island id and a fixed star count of 3. The player's step index is saved before
        // the call; if the server score differs, the server's score and the saved index are
        // written back. The camera sequence starts only in the reply, so the result panel shows
        // the server's score.
        ReqSwimmingPoolPartyEnd req=new ReqSwimmingPoolPartyEnd();
        req.island_id = swimmingScene.curIslandId;
        int curjumpIndex = swimmingRoleController.PlayerRole.PlayerDuckWeekIndex;
        req.star = 3;
        DOAService.Instance.CallRemote(Command.REQ_SWIMMING_POOL_PARTY_END, req, Command.RET_SWIMMING_POOL_PARTY_END, (msg) =>
        {
            RetSwimmingPoolPartyEnd retData = ProtobufHelper.DeSerialize<RetSwimmingPoolPartyEnd>(msg);
            if (_integralNum != retData.score)
            {
                SuperDebug.LogWarning("当前的岛屿id：" + swimmingScene.curIslandId + "本地：" + _integralNum + "   后台：" + retData.score);
                _integralNum = retData.score;
                swimmingRoleController.PlayerRole.PlayerDuckWeekIndex = curjumpIndex;
            }
            SetCameraData();
        });

    }

    public void Dispose()
    {

        // Disposes the scene and roles, clears award totals and removes every listener registered
        // under the four event names.
        swimmingScene.Dispose();
        swimmingRoleController.Dispose();

        _awardItemDic.Clear();
        EventBus.Instance.RemoveAllEventsByName("GetAward");
        EventBus.Instance.RemoveAllEventsByName("PlayerTurnWin");
        EventBus.Instance.RemoveAllEventsByName("PlayerLose");
        EventBus.Instance.RemoveAllEventsByName("NpcWin");
    }

     public void GetSwimmingRole()
    {
        // Rebuilds the list from heroes with Sex 2 that have a bag equip of small type 4 whose
        // first bikini_by_hero entry equals the hero ID; the break adds each hero at most once.
        // Each bikini_list entry is then parsed as two '%'-separated ints; for example, '300%12'
        // gives poolEquipId 300 and poolModelId 12.
        _swimmingRoleList.Clear();
        List<HeroData> allHero = HeroDataManager.Instance.HeroDataList.FindAll(x=>x.Sex==2);
        List<ItemData> allEquip = BagManager.Instance.GetItemListByBigTypeAndSmallType(BagBigType.Equip, 4);
        for (int i = 0; i < allHero.Count; i++)
        {
            for (int j = 0; j < allEquip.Count; j++)
            {
                if (allHero[i].heroObj.ID == allEquip[j].itemObj.bikini_by_hero[0])
                {
                    _swimmingRoleList.Add(allHero[i].heroObj.ID);
                    break;
                }
            }
        }

        for (int i = 0; i < _swimmingRoleList.Count; i++)
        {
            HeroObj heroData = StaticData.GetData<HeroObj>(_swimmingRoleList[i]);
            string[] bikini_list = heroData.bikini_list;
           List< SwimmingRoleData> tempList=new List<SwimmingRoleData>();
            for (int j = 0; j < bikini_list.Length; j++)
            {
                string[] tempValue = bikini_list[j].Split('%');
                SwimmingRoleData tempQQ = new SwimmingRoleData();
                tempQQ.heroID = _swimmingRoleList[i];
                tempQQ.poolEquipId = System.Convert.ToInt32(tempValue[0]);
                tempQQ.poolModelId = System.Convert.ToInt32(tempValue[1]);
                tempList.Add(tempQQ);
            }
            heroEquipDic[_swimmingRoleList[i]] = tempList;
        }


    }


    #endregion
}
