/*
 * Holds the logged-in player's main data record as a lazily created singleton and keeps it in step
 * with the server. SetData decodes the login payload and refuses a login that falls inside the
 * forbid-online window. It then removes listed heroes, seeds many other managers, and invokes its
 * callback only after the guild, chat and star-stone requests have all answered.
 * RegisterServerPush binds push handlers that overwrite or adjust fields of that record and then
 * announce the change on the EventBus by event name. A map keyed by function type tracks which
 * features the server reports unlocked and whether their unlock animations have played; the lock
 * queries read it alongside the static unlock configuration. The guide record and the locally
 * saved server list are encoded as strings split on '$' and '%'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.common.manager;
using game.modules;
using game.modules.guild;
using game.modules.user;
using game.modules.battle.tournament.view;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using game.CsvObj;

//数据中心 UserInfo

namespace jalvonia.game.common.manager
{
    public class UserManager
    {
        /// <summary>
        /// Player record from the login payload. It stays null until SetData runs with non-null
        /// data, so members that dereference it without a check need SetData to have happened
        /// first; roleVitChange is the one push handler here that checks.
        /// </summary>
        private MsgPb.MainUserData _userInfo;
        /// <summary>
        /// Created by the Instance getter on first use, with no locking around the null check.
        /// </summary>
        private static UserManager _Instance;
        //新手引导
        public List<int> GuideAlready = new List<int>();
        /// <summary>
        /// Last non-empty guide record received, in the form 'GuideId$id%id%...'. It is left
        /// unchanged when an empty record arrives, because SetGuideRecord returns before assigning
        /// it.
        /// </summary>
        public string _guideRecord;
        /// <summary>
        /// Current guide step. It comes from the first '$' field of a received record, is set to 0
        /// after an empty record, and is overwritten by GetGuideSaveRecord with the first id it is
        /// given.
        /// </summary>
        public int GuideId;

        /// <summary>
        /// Id list from the latest unlock push that added at least one new function. It holds the
        /// push's whole list, including ids that were skipped as already unlocked.
        /// </summary>
        private List<int> m_CurrentUnlockList = new List<int>();

        /// <summary>
        /// Unlocked functions keyed by type. The presence of a key is what the lock queries here
        /// treat as unlocked; the value records which unlock animations have already played.
        /// </summary>
        private Dictionary<EFuncUnlockType, FuncUnlockData> m_dictUnlockInfo;

        /// <summary>
        /// Server the player is on. SetLoginServer reads its gamezone, so this must be assigned
        /// before SetData, PlayerIconChange or a level push runs.
        /// </summary>
        public MsgPb.Server CurServer;
        /// <summary>
        /// Returns the stored list object itself rather than a copy.
        /// </summary>
        public List<int> CurrentUnlockList
        { 
            get { return m_CurrentUnlockList;}
        }

        /// <summary>
        /// Clears in place. When the stored list is the one taken from an unlock push, that same
        /// list object is emptied.
        /// </summary>
        public void ResetCurrentUnlockList()
        {
            m_CurrentUnlockList.Clear();
        }



        /// <summary>
        /// GetPlayerFightPower declares a local with this name and returns it, leaving this field
        /// untouched.
        /// </summary>
        public int CurrentFightPower;
        /// <summary>
        /// Runs once, on the first Instance access. It also calls AddEvent on the
        /// TeamCustomsManager singleton, so the first touch of UserManager.Instance carries that
        /// side effect.
        /// </summary>
        public UserManager()
        {
            m_dictUnlockInfo =  new Dictionary<EFuncUnlockType, FuncUnlockData>();
            global::game.modules.TeamCustoms.TeamCustomsManager.Instance.AddEvent();
        }

        /// <summary>
        /// Null until SetData has run with a non-null payload.
        /// </summary>
        public MsgPb.MainUserData UserInfo
        {
            get { return _userInfo; }
        }

        /// <summary>
        /// Lazily creates the single manager; whichever caller touches it first triggers the
        /// constructor's side effects.
        /// </summary>
        public static UserManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new UserManager();
                }
                return _Instance;
            }
        }



      

        #region 功能解锁相关方法
        /// <summary>
        /// Builds a new map from each unlocked function's int value to whether its main-UI unlock
        /// animation has played. Functions never unlocked are absent rather than false. For
        /// example, if only type 3 is unlocked and its main-UI animation has played, the result is
        /// {3: true}.
        /// </summary>
        public Dictionary<int, bool> GetMainMenuUnlockFuncList()
        {
            Dictionary<int, bool> dicMainUIUnlock = new Dictionary<int, bool>();
            List<EFuncUnlockType> funcTypes = m_dictUnlockInfo.Keys.ToList();
            for (int i = 0; i < funcTypes.Count; i++)
            {
                dicMainUIUnlock[(int)funcTypes[i]] = m_dictUnlockInfo[funcTypes[i]].HasPlayedMainUIAction;
            }
            return dicMainUIUnlock;
          
        }

        /// <summary>
        /// 初始化解锁数据，登陆数据包返回时调用
        /// </summary>
        void InitUnlockData()
        {
            // Called from SetData right after _userInfo is assigned, so func_unlock_info must be
            // present in the payload. Clearing first means a re-login drops any unlock the new
            // payload does not list.
            List<MsgPb.FuncUnlockUnit> unitList = _userInfo.func_unlock_info.funcs;
            m_dictUnlockInfo.Clear();
            for (int i = 0; i < unitList.Count; i++)
            {
                // If the payload repeats a func_id, the later entry's animation flags overwrite
                // the earlier ones instead of Add throwing on the duplicate key.
                if (m_dictUnlockInfo.ContainsKey((EFuncUnlockType)unitList[i].func_id))
                {
                    m_dictUnlockInfo[(EFuncUnlockType)unitList[i].func_id].FuncType = (EFuncUnlockType)unitList[i].func_id;
                    m_dictUnlockInfo[(EFuncUnlockType)unitList[i].func_id].HasPlayedMainUIAction = unitList[i].animation_main_ui;
                    m_dictUnlockInfo[(EFuncUnlockType)unitList[i].func_id].HasPlayedOtherAction = unitList[i].animation_other;
                }
                else
                {
                    FuncUnlockData funcData = new FuncUnlockData();
                    funcData.FuncType = (EFuncUnlockType)unitList[i].func_id;
                    funcData.HasPlayedMainUIAction = unitList[i].animation_main_ui;
                    funcData.HasPlayedOtherAction = unitList[i].animation_other;
                    m_dictUnlockInfo.Add((EFuncUnlockType)unitList[i].func_id, funcData);
                }
            }
        }
        /// <summary>
        /// 功能解锁数据发生更新 函数
        /// </summary>
        /// <param name="msg"></param>
        void FuncUnlockNotify(byte[] msg)
        {
            // Adds only ids not yet in the map, with both animation flags starting false. An id
            // that is already unlocked is logged and skipped, so its existing animation flags
            // survive.
            MsgPb.NtfFuncUnlock funcUnlock = ProtobufHelper.DeSerialize<MsgPb.NtfFuncUnlock>(msg);
            int count = 0;
            for (int i = 0; i < funcUnlock.func_ids.Count; i++)
            {
                if (m_dictUnlockInfo.ContainsKey((EFuncUnlockType)funcUnlock.func_ids[i]))
                {
                    SuperDebug.LogError("服务器发送错误数据，该功能已被解锁！！！ funcType = " + funcUnlock.func_ids[i]);
                    continue;
                }
                else
                {
                    FuncUnlockData funcData = new FuncUnlockData();
                    funcData.FuncType = (EFuncUnlockType)funcUnlock.func_ids[i];
                    m_dictUnlockInfo.Add((EFuncUnlockType)funcUnlock.func_ids[i], funcData);
                    count++;
                }
            }
            // Cleared even when nothing new was added, so a push that contains only known ids
            // leaves the current list empty.
            m_CurrentUnlockList.Clear();
            if (count > 0)
            {
                // The event and CurrentUnlockList both carry the push's full id list, including
                // skipped duplicates. For example, a push of [5, 7] where 5 was already unlocked
                // adds only 7 but reports [5, 7].
                SimpleEvent evt = new SimpleEvent(UserEventName.SYSTEM_UNLOCK_NOTIFY);
                evt.data = new object[] { funcUnlock.func_ids};
                EventBus.Instance.Dispatch(evt);

                m_CurrentUnlockList = funcUnlock.func_ids;
            }
        }

        /// <summary>
        /// 检查是否显示该功能
        /// </summary>
        /// <param name="funcType"></param>
        /// <returns></returns>
        public bool CheckFuncShow(EFuncUnlockType funcType)
        {
            // Visibility depends only on player level reaching the config's system_show_lv, not on
            // the unlock map. For example, show level 10 at player level 10 gives true. An unknown
            // type logs and returns false, and UserInfo must be set because level is read without
            // a check.
            SystemUnlockObj obj = StaticData.GetData<SystemUnlockObj>((int)funcType);
            if (obj == null)
            {
                SuperDebug.LogError("没有该类型的功能！！！ funcType = " + funcType);
                return false;
            }
            return this.UserInfo.level >= obj.system_show_lv;
        }


        /// <summary>
        /// 检查功能是否已解锁
        /// </summary>
        /// <param name="funcType"></param>
        /// <returns></returns>
        public bool CheckFuncUnlock(EFuncUnlockType funcType)
        {
            // Convenience overload that discards the lock message.
            string unlockCondition = string.Empty;
            return CheckFuncUnlock(funcType, out unlockCondition);
        }


        /// <summary>
        /// 检查功能是否已解锁
        /// </summary>
        /// <param name="funcType">功能类型</param>
        /// <returns>是否解锁,未解锁提示文本</returns>
        public bool CheckFuncUnlock(EFuncUnlockType funcType,out string unlockCondition)
        {
            // Returns true only when the server has reported this function unlocked. The static
            // unlock config is used solely to build the message for the locked case.
            SystemUnlockObj obj = StaticData.GetData<SystemUnlockObj>((int)funcType);
            {
                unlockCondition = string.Empty;
                if (obj == null)
                {
                    SuperDebug.LogError("没有该类型的功能！！！ funcType = " + funcType);
                    return false;
                }

                if (m_dictUnlockInfo.ContainsKey(funcType))
                {
                    unlockCondition = string.Empty;
                    return true;
                }

                // The message switches from empty to null here. A locked function whose conditions
                // yield no text, such as an already met level condition, therefore returns false
                // with a null message.
                unlockCondition = null;
                // TransConfig turns system_unlock_lv into string arrays. Element 0 is the
                // condition type and element 1 its number, and int.Parse throws if either is not
                // numeric.
                List<string[]> values = GuildCommonUse.TransConfig(obj.system_unlock_lv);
                for (int i = 0; i < values.Count; i++)
                {
                    switch ((EUnlockConditionType)int.Parse(values[i][0]))
                    {
                        case EUnlockConditionType.PlayerLevel:
                            int needLv = int.Parse(values[i][1]);
                            // With no user record yet, the level requirement is always reported as
                            // the reason.
                            if (UserInfo == null)
                            {
                                unlockCondition = TextCsv.Load("Tips_position_unlock", needLv);
                            }
                            else if (UserInfo != null && needLv > UserInfo.level)
                            {
                                unlockCondition = TextCsv.Load("Tips_position_unlock", needLv);
                            }
                            else
                            { 
                                // The level is already met but the server has not listed the
                                // function as unlocked. Only a warning is logged, and the loop
                                // moves on to the next condition.
                                SuperDebug.LogWarning("SystemUnlock配置修改后需要后端重启!!!");
                            }
                            break;
                        case EUnlockConditionType.ThroughTheGate:
                            // Element 1 is a level id. level_type 1, 2 and 3 choose the difficulty
                            // label, and any other value leaves it empty. level_order % 100 gives
                            // the stage number shown; for example, 1205 becomes 5.
                            CustomeLevelObj targetLevel = StaticData.GetData<CustomeLevelObj>(int.Parse(values[i][1]));
                            string difficulty = string.Empty;
                            switch (targetLevel.level_type)
                            {
                                case 1:
                                    difficulty = TextCsv.Load("UI_normal_level");
                                    break;
                                case 2:
                                    difficulty = TextCsv.Load("UI_hard_level");
                                    break;
                                case 3:
                                    difficulty = TextCsv.Load("UI_nightmare_level");
                                    break;
                                default:
                                    break;
                            }
                            unlockCondition = TextCsv.Load("UI_system_unlock_custom", difficulty,targetLevel.chapter_by_achievement,targetLevel.level_order % 100);
                            break;
                        case EUnlockConditionType.RegisterDay:
                            unlockCondition = TextCsv.Load("UI_system_unlock_register_day", int.Parse(values[i][1]));
                            break;
                        case EUnlockConditionType.OpenServerDay:
                            unlockCondition = TextCsv.Load("UI_system_unlock_open_server_day", int.Parse(values[i][1]));
                            break;
                        default:
                            break;
                    }

                    // Stops at the first condition that produced text, so later conditions are
                    // never evaluated.
                    if (!string.IsNullOrEmpty(unlockCondition))
                    {
                        break;
                    }
                }
            }

            // Every path that reaches here is locked, whatever message was found.
            return false;
        }

        /// <summary>
        /// 获得warning对应文本信息
        /// </summary>
        /// <param name="type">功能枚举</param>
        /// <param name="textTips">warning 对应文本信息</param>
        /// <returns></returns>
        public bool GetLockInfo(EFuncUnlockType type, out string textTips,out string clickTips)
        {
            // Like CheckFuncUnlock, but fills a banner text and a click tip and returns at the
            // first condition it reports. It returns true only for a function in the unlock map.
            textTips = string.Empty;
            clickTips = string.Empty;
            SystemUnlockObj obj = StaticData.GetData<SystemUnlockObj>((int)type);
            if (obj == null)
            {
                SuperDebug.LogError("没有该类型的功能！！！ funcType = " + type);
                return false;
            }
            if (m_dictUnlockInfo.ContainsKey(type))
            {
                return true;
            }
            List<string[]> values = GuildCommonUse.TransConfig(obj.system_unlock_lv);
            for (int i = 0; i < values.Count; i++)
            {
                switch ((EUnlockConditionType)int.Parse(values[i][0]))
                {
                    case EUnlockConditionType.PlayerLevel:
                        int needLv = int.Parse(values[i][1]);
                        // Unlike CheckFuncUnlock, a missing user record or an already met level
                        // skips this condition rather than reporting it.
                        if (UserInfo != null && needLv > UserInfo.level)
                        {
                            textTips = TextCsv.Load("level_banner_unlock", needLv);
                            clickTips = TextCsv.Load("level_banner_unlock_tips");
                            return false;
                        }
                        break;
                    case EUnlockConditionType.ThroughTheGate:
                        CustomeLevelObj targetLevel = StaticData.GetData<CustomeLevelObj>(int.Parse(values[i][1]));
                        string difficulty = string.Empty;
                        switch (targetLevel.level_type)
                        {
                            case 1:
                                difficulty = TextCsv.Load("UI_normal_level");
                                break;
                            case 2:
                                difficulty = TextCsv.Load("UI_hard_level");
                                break;
                            case 3:
                                difficulty = TextCsv.Load("UI_nightmare_level");
                                break;
                            default:
                                break;
                        }
                        // A pass-level condition, and the register-day one below, is always
                        // reported as unmet and returns at once, without checking the player's
                        // progress.
                        textTips = clickTips = TextCsv.Load("UI_system_unlock_custom", difficulty, targetLevel.chapter_by_achievement, targetLevel.level_order % 100);
                        return false;
                    case EUnlockConditionType.RegisterDay:
                        textTips = clickTips = TextCsv.Load("UI_system_unlock_register_day", int.Parse(values[i][1]));
                        return false;
                    case EUnlockConditionType.OpenServerDay:
                        int day = int.Parse(values[i][1]);
                        // IsPassOpenServerTime receives day - 1, so day 3 passes 2. When it
                        // returns true the loop continues with the next condition instead of
                        // reporting this one.
                        if (global::game.common.timer.ServerTime.Instance.IsPassOpenServerTime(day - 1))
                        {
                            continue;
                        }
                        textTips = clickTips = TextCsv.Load("banner_dwa_unlock", day);
                        return false;
                    default:
                        break;
                }
            }

            // Reached when the function is not unlocked and no condition produced a message; both
            // texts stay empty.
            return false;
        }

        /// <summary>
        /// 检查功能播放相关动效
        /// </summary>
        /// <param name="funcType">功能类型</param>
        /// <param name="actionType">动作类型  如果是"其它功能动效" 并且达到"开启等级" 则不播放动效</param>
        /// <returns></returns>
        public bool CheckFuncCanPlayAction(EFuncUnlockType funcType,EUnlockActionType actionType)
        {
            // Only unlocked functions can play an animation; locked ones return false before the
            // config is read.
            if (!m_dictUnlockInfo.ContainsKey(funcType))
            {
                return false;
            }
            SystemUnlockObj obj = StaticData.GetData<SystemUnlockObj>((int)funcType);
            List<string[]> values = GuildCommonUse.TransConfig(obj.system_unlock_lv);
            //检查对应动效类型是否满足解锁条件
            if (actionType == EUnlockActionType.OtherFuncAction)
            {
                // For the other-function animation, finds the first player-level condition. If its
                // level equals the show level, the animation is suppressed; for example, show
                // level 15 and required level 15 returns false. Only that first level condition is
                // compared.
                for (int i = 0; i < values.Count; i++)
                {
                    if (int.Parse(values[i][0]) == (int)EUnlockConditionType.PlayerLevel)
                    {
                        if (obj.system_show_lv == int.Parse(values[i][1]))
                        {
                            return false;
                        }
                        break;
                    }
                }
            }

            // Otherwise returns true while the matching played flag is still false; an unknown
            // action type returns false.
            switch (actionType)
            {
                case EUnlockActionType.MainUIAction:
                    return !m_dictUnlockInfo[funcType].HasPlayedMainUIAction;
                case EUnlockActionType.OtherFuncAction:
                    return !m_dictUnlockInfo[funcType].HasPlayedOtherAction;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 请求设置播放动效完成
        /// </summary>
        public void ReqSetUnlockActionFinish(List<EFuncUnlockType> funcTypes, EFinishPlayActionType finishType, Action<bool> retCode = null)
        {
            // Builds one unit per unlocked function, carrying the flags chosen by finishType.
            // Locked functions are logged and left out, and the request is still sent if that
            // leaves it empty.
            MsgPb.ReqFuncUnlockAnimation req = new MsgPb.ReqFuncUnlockAnimation();
            for (int i = 0; i < funcTypes.Count; i++)
            {
                if (!m_dictUnlockInfo.ContainsKey(funcTypes[i]))
                {
                    SuperDebug.LogError("该功能还未解锁！！！ funcType = " + funcTypes[i]);
                    continue;
                }
                MsgPb.FuncUnlockAnimationUnit unit = new MsgPb.FuncUnlockAnimationUnit();
                unit.func_id = (int)funcTypes[i];
                switch (finishType)
                {
                    case EFinishPlayActionType.MainUIAction:
                        unit.animation_main_ui = true;
                        break;
                    case EFinishPlayActionType.OtherFuncAction:
                        unit.animation_other = true;
                        break;
                    case EFinishPlayActionType.Both:
                        unit.animation_main_ui = true;
                        unit.animation_other = true;
                        break;
                    default:
                        break;
                }
                req.units.Add(unit);
            }
            // Local flags change only after the server answers with ret_code 0, so a failed
            // request leaves them unset and CheckFuncCanPlayAction keeps returning true. retCode,
            // if given, receives whether it succeeded.
            DOAService.Instance.CallRemote<MsgPb.ReqFuncUnlockAnimation>(Command.REQ_FUNC_UNLOCK_ANIMATION, req, Command.RET_FUNC_UNLOCK_ANIMATION,
                (bytes) =>
                {
                    MsgPb.RetFuncUnlockAnimation ret = ProtobufHelper.DeSerialize<MsgPb.RetFuncUnlockAnimation>(bytes);
                    if (ret.ret_code == 0)
                    {
                        for (int i = 0; i < funcTypes.Count; i++)
                        {
                            // Functions no longer in the map when the reply arrives are skipped.
                            if (!m_dictUnlockInfo.ContainsKey(funcTypes[i]))
                            {
                                continue;
                            }
                            switch (finishType)
                            {
                                case EFinishPlayActionType.MainUIAction:
                                    m_dictUnlockInfo[funcTypes[i]].HasPlayedMainUIAction = true;
                                    break;
                                case EFinishPlayActionType.OtherFuncAction:
                                    m_dictUnlockInfo[funcTypes[i]].HasPlayedOtherAction = true;
                                    break;
                                case EFinishPlayActionType.Both:
                                    m_dictUnlockInfo[funcTypes[i]].HasPlayedMainUIAction = true;
                                    m_dictUnlockInfo[funcTypes[i]].HasPlayedOtherAction = true;
                                    break;
                                default:
                                    break;
                            }                          
                        }
                    }
                    if (retCode != null)
                    {
                        retCode(ret.ret_code == 0);
                    }
                });
        }

        #endregion
        /// <summary>
        /// 注册服务器推送主通知
        /// </summary>
        public void RegisterServerPush()
        {
            // Binds each server push command to its handler. Neither the constructor nor SetData
            // performs this registration; only this method does.
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_MONEY_CHANGE, moneyChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_LV_CHANGE, levelChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_ROLE_EXP, roleExpChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_PHY_CHANGE, roleVitChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_EVERYDAY_RESET, playerEverydayResetCallback);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_BUY_GOLD_TIMES_CHG, playerBuyGoldTimesChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_BUY_PHY_TIMES_CHG, playerBuyPhyTimesChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_CONSORTIA_APPLY_COUNT_CHG, playerApplyGuildTimesChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_ACTIVITY_INFO_CHG, playerActivityChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.NOTIFY_DAILY_TASK_FINISH, dailyTaskFinishNotify);
            NetService.Instance().RegisterFeedback(global::game.common.Command.NTF_FUNC_UNLOCK, FuncUnlockNotify);
            NetService.Instance().RegisterFeedback(global::game.common.Command.NTF_GUIDE_NODE, StartGuideNode);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_CHAREGE_TIMES, UpdateChargeDoubleNum);
            NetService.Instance().RegisterFeedback(global::game.common.Command.NOTIFY_FORBID_ONLINE, ForbidOnline);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_EXP_STONE, StoneExpChange);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RESPONSE_CHANGE_TITLE, ReponseChangeTitle);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_EVERYDAY_WELFARE, EveryDayWelfareBought);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_RECHARGE_AWARD, MeiRiYiYuan);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_FUND_ENABLE, RetFundEnaable);//成长计划数据下发
        }

        void StartGuideNode(byte[] obj)
        {
            // A guide-node push replaces the local guide state through SetGuideRecord.
            MsgPb.NtfGuideNode guideRecord = ProtobufHelper.DeSerialize<MsgPb.NtfGuideNode>(obj);
            SetGuideRecord(guideRecord.node);
        }

        void ForbidOnline(byte[] obj)
        {
            // Shows the ban dialog with the reason and formatted end time, then disconnects.
            // SetData takes the same path at login when the current time falls inside the forbid
            // window.
            MsgPb.NotifyForbidOnline info = ProtobufHelper.DeSerialize<MsgPb.NotifyForbidOnline>(obj);
            string content = TextCsv.Load("UI_Common_Text_183", info.reason, TimeUtils.GetTimeWithCommonUse_5(info.end_time));
            AssemblyCSharp.CommonUITool.ShowCommonDialog("UI_Common_Text_185", content, "UI_button_common_2", forbindonLineCallBack, true);
            DOAService.Instance.DisConnect();
        }

        void StoneExpChange(byte[] obj)
        {
            // Overwrites exp_stone with the pushed total rather than adding to it.
            MsgPb.RoleStoneExp roleExp = ProtobufHelper.DeSerialize<MsgPb.RoleStoneExp>(obj);
            _userInfo.exp_stone = roleExp.exp;
            EventBus.Instance.Dispatch("MAIN_RESOURCE_CHANGE");
        }

        void UpdateChargeDoubleNum(byte[] obj)
        {
            // Pay types whose pay_use is 4 or 5 are not stored in paytimes. For other types, the
            // matching paytype's count is replaced, or the pushed entry is appended if none
            // exists. UpdateChargeItem fires in every case with the paytype and count.
            MsgPb.retChargeNum chargeNum = ProtobufHelper.DeSerialize<MsgPb.retChargeNum>(obj);
            PayMoneyObj payInfo = StaticData.GetData<PayMoneyObj>(chargeNum.paytype);
            if (payInfo.pay_use == 5 || payInfo.pay_use == 4)
            {

            }
            else
            {
                MsgPb.retChargeNum data = _userInfo.paytimes.Find(x => x.paytype == chargeNum.paytype);
                if (data != null)
                {
                    data.num = chargeNum.num;
                }
                else
                {
                    _userInfo.paytimes.Add(chargeNum);
                }
            }
            SimpleEvent evt = new SimpleEvent("UpdateChargeItem");
            evt.data = new object[] { chargeNum.paytype,chargeNum.num};
            EventBus.Instance.Dispatch(evt);
        }

        /// <summary>
        /// Calls GetGuideSaveRecord with no ids, so it uses the current guide object's reset_id.
        /// GuideId and GuideAlready are therefore changed locally before the server replies.
        /// </summary>
        public void SendGuideNode()
        {
            MsgPb.ReqGuideNode req = new MsgPb.ReqGuideNode();
            req.node = GetGuideSaveRecord();
            DOAService.Instance.CallRemote<MsgPb.ReqGuideNode>(Command.REQ_GUIDE_NODE, req, Command.RET_GUIDE_NODE, RetGudieNode);
        }

        void RetGudieNode(byte[] obj)
        {
            // A non-zero ret_code only shows an alert. Guide state already changed by
            // GetGuideSaveRecord is not rolled back.
            MsgPb.RetGuideNode info = ProtobufHelper.DeSerialize<MsgPb.RetGuideNode>(obj);
            if (info.ret_code == 0)
            {
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_22"));
            }
        }

        void SetGuideRecord(string record)
        {
            // Parses 'GuideId$id%id...': the part before '$' is the current guide, and the ids
            // after it fill GuideAlready. For example, '12$3%5' gives GuideId 12 and GuideAlready
            // [3, 5], while '12' gives 12 and an empty list. int.Parse throws on any non-numeric
            // field.
            GuideAlready.Clear();
            if (string.IsNullOrEmpty(record))
            {
                GuideId = 0;
                return;
            }
            _guideRecord = record;
            string[] contacts = _guideRecord.Split('$');
            GuideId = int.Parse(contacts[0]);
            if (contacts.Length > 1)
            {
                string[] guides = contacts[1].Split('%');
                foreach (string g in guides)
                {
                    GuideAlready.Add(int.Parse(g));
                }
            }
        }

        public string GetGuideSaveRecord(int[] ids = null)
        {
            // ids[0] becomes GuideId, and ids[1], if present, is appended to GuideAlready without
            // a duplicate check. The result is serialized in the format SetGuideRecord reads; for
            // example, GuideAlready [3] with ids [12, 5] gives '12$3%5'. ids must contain at least
            // one element.
            if (ids == null)
            {
                ids = Guide.Instance.nowGuideObj.reset_id;
            }
            GuideId = ids[0];
            if (ids.Length > 1)
            {
                GuideAlready.Add(ids[1]);
            }
            string record = string.Empty + GuideId;
            if (GuideAlready.Count > 0)
            {
                record += "$";
                for (int i = 0; i < GuideAlready.Count; ++i)
                {
                    record += GuideAlready[i];
                    if (i < GuideAlready.Count - 1)
                    {
                        record += "%";
                    }
                }
            }
            return record;
        }

        void playerEverydayResetCallback(byte[] obj)
        {
            // Daily reset: overwrites both buy counters, the day's starting level and
            // skip_click_gold_tips, refreshes tournament room data, and only then raises
            // EVERYDAY_DATA_RESET, so listeners see the new values.
            MsgPb.EverydayResetData data = ProtobufHelper.DeSerialize<MsgPb.EverydayResetData>(obj);
            if (data == null)
            {
                SuperDebug.LogError("data = null");
                return;
            }
            UserInfo.today_gold_buy_times = data.gold_buy_times;
            UserInfo.today_phy_buy_times = data.phy_buy_times;
            UserInfo.today_init_level = data.level;
            UserInfo.skip_click_gold_tips = data.skip_click_gold_tips;
            TournamentManager.Instance.SetData(data.roomInfo);
            EventBus.Instance.Dispatch("EVERYDAY_DATA_RESET");
        }

        void playerBuyGoldTimesChange(byte[] obj)
        {
            // The pushed count replaces today's gold-buy count outright before
            // TODAY_BUY_GOLD_TIMES_CHANGE is raised.
            MsgPb.RetBuyGoldTimesChg retBuyGoldTimesChg = ProtobufHelper.DeSerialize<MsgPb.RetBuyGoldTimesChg>(obj);
            if (retBuyGoldTimesChg == null)
            {
                SuperDebug.LogError("retBuyGoldTimesChg = null");
                return;
            }
            UserInfo.today_gold_buy_times = retBuyGoldTimesChg.times;
            EventBus.Instance.Dispatch("TODAY_BUY_GOLD_TIMES_CHANGE");
        }

        void playerBuyPhyTimesChange(byte[] obj)
        {
            // Same pattern for stamina purchases: the absolute count replaces the stored one
            // before the event fires.
            MsgPb.RetBuyPhyTimesChg retBuyPhyTimesChg = ProtobufHelper.DeSerialize<MsgPb.RetBuyPhyTimesChg>(obj);
            if (retBuyPhyTimesChg == null)
            {
                SuperDebug.LogError("retBuyPhyTimesChg = null");
                return;
            }
            UserInfo.today_phy_buy_times = retBuyPhyTimesChg.times;
            EventBus.Instance.Dispatch("TODAY_BUY_PHY_TIMES_CHANGE");
        }

        void playerApplyGuildTimesChange(byte[] obj)
        {
            // Updates consortia_apply_count. No EventBus event is raised for this change, only a
            // log line.
            MsgPb.ConsortiaApplyCountChg retGuildApplyCountChg = ProtobufHelper.DeSerialize<MsgPb.ConsortiaApplyCountChg>(obj);
            if (retGuildApplyCountChg == null)
            {
                global::game.modules.guild.GuildDebug.LogError("retGuildApplyCountChg = null");
                return;
            }
            UserInfo.consortia_apply_count = retGuildApplyCountChg.count;
            global::game.modules.guild.GuildDebug.LogServiceNomal("公会申请次数：" + retGuildApplyCountChg.count);
        }

        public void PlayerNickNameChange(string newName)
        {
            // Local update only; nothing is sent to the server here. The guild manager is informed
            // before the event is dispatched.
            _userInfo.charname = newName;
            global::game.modules.guild.GuildManager.Instance.UserNameChange();
            EventBus.Instance.Dispatch("PLAYER_NACK_NAME_CHANGE ");
        }

        public void PlayerSignatureChange(string newSign)
        {
            // Local update followed by PLAYER_SIGNATURE_CHANGE; nothing is sent to the server from
            // here.
            _userInfo.sign = newSign;
            EventBus.Instance.Dispatch("PLAYER_SIGNATURE_CHANGE");
        }

        public void PlayerIconChange(int newIconId)
        {
            // After the event, SetLoginServer rewrites the saved server entry so its stored icon
            // matches.
            _userInfo.icon = newIconId;
            EventBus.Instance.Dispatch(AssemblyCSharp.ResourceEventName.PLAYER_HEADICON_CHANGE);
            SetLoginServer();
        }

        void levelChange(byte[] msg)
        {
            // Writes the pushed level and notifies listeners, the upgrade manager and the counting
            // manager. Levels 5 and 10 additionally trigger one-off counting calls. The saved
            // server entry is then refreshed with the new level.
            MsgPb.RoleLvChg lvChg = ProtobufHelper.DeSerialize<MsgPb.RoleLvChg>(msg);
            Instance.UserInfo.level = (int)lvChg.lv;
            SuperDebug.Log("主角等级变化 " + lvChg.lv);
            EventBus.Instance.Dispatch("USER_LV_CHANGE");
            
            // 主角升级特效#7972
            global::game.modules.upgrade.UpgradeDataManager.Instance.Setup(_userInfo.level);
            //CountPhp
            global::game.modules.phpcount.PhpCountManager.Instance.UserLevel(lvChg.lv);
            //持久数据
            if (lvChg.lv == 5)
            {
                CountToolTW.LevelUp_5();
            }
            else if (lvChg.lv == 10)
            {
                CountToolTW.LevelUp_10();
            }
            SetLoginServer();
            // Once the daily-task feature is active, the red-point request is skipped. Otherwise
            // it is sent only when the new level equals the daily-task unlock level.
            if (global::game.modules.task.TaskRedDot.Instance.IsDailyTaskActive)
            {
                return;
            }
            if (global::game.modules.task.TaskRedDot.Instance.UnlockLevel == UserInfo.level)
            {
                MsgPb.ReqRedPoint infoMsg = new MsgPb.ReqRedPoint();
                // Requests red points and dispatches DAILY_TASK_IS_UNLOCK only if the first
                // daily-task item in the reply has a point. The loop stops at that item either
                // way.
                DOAService.Instance.CallRemote<MsgPb.ReqRedPoint>(global::game.common.Command.REQ_RED_POINT, infoMsg, global::game.common.Command.RET_RED_POINT,
                    (obj) =>
                    {
                        MsgPb.RetRedPoint redPointInfo = jalvonia.game.common.network.ProtobufHelper.DeSerialize<MsgPb.RetRedPoint>(obj);
                        for (int i = 0; i < redPointInfo.items.Count; i++)
                        {
                            if (redPointInfo.items[i].type != (int)global::game.common.ERedPointType.RED_POINT_TYPE_DAILY_TASK)
                            {
                                continue;
                            }
                            if (redPointInfo.items[i].has_point)
                            {
                                EventBus.Instance.Dispatch("DAILY_TASK_IS_UNLOCK");
                            }
                            break;
                        }
                    });
            }

   
            
            
        }
        void roleExpChange(byte[] msg)
        {
            // The push sets exp to the absolute value, whereas ExpChange below adds a local
            // amount; both raise USER_EXP_CHANGE.
            MsgPb.RoleExpChg expChg = ProtobufHelper.DeSerialize<MsgPb.RoleExpChg>(msg);
            Instance.UserInfo.exp = expChg.exp;
            SuperDebug.Log("主角经验变化 " + expChg.exp);
            EventBus.Instance.Dispatch("USER_EXP_CHANGE");
        }

        public void ExpChange(ulong chgExp)
        {
            // Applies a local gain without contacting the server.
            this.UserInfo.exp += chgExp;
            EventBus.Instance.Dispatch("USER_EXP_CHANGE");
        }

        void roleVitChange(byte[] msg)
        {
            // Guards against a stamina push arriving before SetData has filled UserInfo. Otherwise
            // it stores stamina and its reset time exactly as sent.
            MsgPb.PhyChg phyChg = ProtobufHelper.DeSerialize<MsgPb.PhyChg>(msg);
            if (this.UserInfo == null)
            {
                SuperDebug.LogError("体力同步包提前发了！");
                return;
            }
            this.UserInfo.phy = phyChg.phy;
            this.UserInfo.phy_reset_time = phyChg.phy_reset_time;
            EventBus.Instance.Dispatch("MAIN_RESOURCE_CHANGE");
        }
        public void PhyChange(int chgPhy)
        {
            // Local stamina delta; a negative value subtracts. Nothing is sent to the server.
            this.UserInfo.phy += chgPhy;
            EventBus.Instance.Dispatch("MAIN_RESOURCE_CHANGE");
        }
        void moneyChange(byte[] msg)
        {
            // A single push carries the new absolute amount for one currency. Gold and ticket
            // changes also raise their own events after the general one.
            MsgPb.MoneyChg chg = ProtobufHelper.DeSerialize<MsgPb.MoneyChg>(msg);
            currencyUpdate((CurrencyType)chg.type, chg.num);
            EventBus.Instance.Dispatch("MAIN_RESOURCE_CHANGE");
            if (chg.type == (int)CurrencyType.CT_GOLD)
                EventBus.Instance.Dispatch("GOLD_RESOURCE_CHANGE");
            if (chg.type == (int)CurrencyType.CT_TICKET)
                EventBus.Instance.Dispatch("TICKET_RESOURCE_CHANGE");
        }

        /// <summary>
        /// Applies a batch of deltas (num_chg), not absolute amounts, and raises only the general
        /// resource event, once, after all entries.
        /// </summary>
        public void MoneyChange(List<MsgPb.MoneyChg> listMoneyChange)
        {
            for (int i = 0; i < listMoneyChange.Count; i++)
            {
                currencyChange((CurrencyType)listMoneyChange[i].type, listMoneyChange[i].num_chg);
            }
            EventBus.Instance.Dispatch("MAIN_RESOURCE_CHANGE");
        }

        /// <summary>
        /// Maps a currency type to the record field it overwrites; CT_BIND_TICKET and unlisted
        /// types change nothing. Ticket updates also pass the new balance to PhpCountManager.
        /// </summary>
        void currencyUpdate(CurrencyType type, int num)
        {
            switch (type)
            {
                case CurrencyType.CT_GOLD:
                    _userInfo.gold = num;
                    break;
                case CurrencyType.CT_TICKET:
                    _userInfo.ticket = num;
                    global::game.modules.phpcount.PhpCountManager.Instance.DiamondChange(_userInfo.ticket);
                    break;
                case CurrencyType.CT_TOWER_COIN:
                    _userInfo.climpt = num;
                    break;
                case CurrencyType.CT_BIND_TICKET:
                    break;
                case CurrencyType.CT_ARENA_COIN:
                    _userInfo.areapt = num;
                    break;
                case CurrencyType.CT_CONSORTIA_COIN:
                    _userInfo.consortia_coin = num;
                    break;
                case CurrencyType.CT_MYSTERY_SHOP_POINT:
                    _userInfo.mysteryshoppoint = num;
                    break;
                case CurrencyType.CT_TALENT_POINT:
                    _userInfo.tlpt = num;
                    break;
                case CurrencyType.CT_FATE_POINT:
                    _userInfo.fatepoint = num;
                    break;
                case CurrencyType.CT_MARTIALART_POINT:
                    _userInfo.martial_arts = num;
                    break;
                case CurrencyType.CT_COMMONT_SKILL_POINT:
                    _userInfo.skillcoin = num;
                    break;
                case CurrencyType.CT_GUILD_FEAT_COIN:
                    _userInfo.consortia_feat_coin = num;
                    break;
                case CurrencyType.CT_GENE:
                    _userInfo.gene_pt = num;
                    break;
                case CurrencyType.CT_GUILD_EXCHAGNE_COIN:
                    _userInfo.consortia_exchange_coin = num;
                    break;
                case CurrencyType.CT_STAR_STONE_POINT:
                    _userInfo.star_stone_score = num;
                    break;
                case CurrencyType.CT_CROSS_SERVER:
                    _userInfo.crossCoin = num;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same mapping as currencyUpdate, but adds the delta; for example, gold 100 with change
        /// -30 becomes 70. When a currency is added, both switches need the same case.
        /// </summary>
        void currencyChange(CurrencyType type, int changeNum)
        {
            switch (type)
            {
                case CurrencyType.CT_GOLD:
                    _userInfo.gold += changeNum;
                    break;
                case CurrencyType.CT_TICKET:
                    _userInfo.ticket += changeNum;
                    global::game.modules.phpcount.PhpCountManager.Instance.DiamondChange(_userInfo.ticket);
                    break;
                case CurrencyType.CT_TOWER_COIN:
                    _userInfo.climpt += changeNum;
                    break;
                case CurrencyType.CT_BIND_TICKET:
                    break;
                case CurrencyType.CT_ARENA_COIN:
                    _userInfo.areapt += changeNum;
                    break;
                case CurrencyType.CT_CONSORTIA_COIN:
                    _userInfo.consortia_coin += changeNum;
                    break;
                case CurrencyType.CT_MYSTERY_SHOP_POINT:
                    _userInfo.mysteryshoppoint += changeNum;
                    break;
                case CurrencyType.CT_TALENT_POINT:
                    _userInfo.tlpt += changeNum;
                    break;
                case CurrencyType.CT_FATE_POINT:
                    _userInfo.fatepoint += changeNum;
                    break;
                case CurrencyType.CT_MARTIALART_POINT:
                    _userInfo.martial_arts += changeNum;
                    break;
                case CurrencyType.CT_COMMONT_SKILL_POINT:
                    _userInfo.skillcoin += changeNum;
                    break;
                case CurrencyType.CT_GUILD_FEAT_COIN:
                    _userInfo.consortia_feat_coin += changeNum;
                    break;
                case CurrencyType.CT_GENE:
                    _userInfo.gene_pt += changeNum;
                    break;
                case CurrencyType.CT_GUILD_EXCHAGNE_COIN:
                    _userInfo.consortia_exchange_coin += changeNum;
                    break;
                case CurrencyType.CT_STAR_STONE_POINT:
                    _userInfo.star_stone_score += changeNum;
                    break;
                case CurrencyType.CT_CROSS_SERVER:
                    _userInfo.crossCoin += changeNum;
                    break;
                default:
                    break;
            }
        }



        void ReponseChangeTitle(byte[] msg)
        {
            // Stores the new title id, forwards the whole response to title listeners, and then
            // raises FightPowerChange.
            MsgPb.ResponseChangeTitle roleChangeTitle = ProtobufHelper.DeSerialize<MsgPb.ResponseChangeTitle>(msg);//解析协议
            _userInfo.current_title_id = roleChangeTitle.id;
            SimpleEvent evt = new SimpleEvent(TitleEventManager.TitleEventChangeInfo);
            evt.data = new object[] { roleChangeTitle };
            EventBus.Instance.Dispatch(evt);
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        void EveryDayWelfareBought(byte[] msg)
        {
            // Forwards the decoded message unchanged on the named event; no user data is stored.
            MsgPb.RetDynamicActivityGetAward p_msg = ProtobufHelper.DeSerialize<MsgPb.RetDynamicActivityGetAward>(msg);
            SimpleEvent evt = new SimpleEvent("DailyPackageNotifyMessage");
            evt.data = new object[] { p_msg };
            EventBus.Instance.Dispatch(evt);
        }

        void MeiRiYiYuan(byte[] msg)
        {
            // Same pattern as EveryDayWelfareBought, using its own event name with the same
            // message type.
            MsgPb.RetDynamicActivityGetAward p_msg = ProtobufHelper.DeSerialize<MsgPb.RetDynamicActivityGetAward>(msg);
            SimpleEvent evt = new SimpleEvent("MeiRiYiYuanNotifyMessage");
            evt.data = new object[] { p_msg };
            EventBus.Instance.Dispatch(evt);
        }
        void RetFundEnaable(byte[] msg)
        {
            // Forwards the decoded fund message on RET_FUND_ENABLE_EVENT without storing anything.
            MsgPb.RetFundEnable p_msg = ProtobufHelper.DeSerialize<MsgPb.RetFundEnable>(msg);

            SimpleEvent evt = new SimpleEvent("RET_FUND_ENABLE_EVENT");
            evt.data = new object[] { p_msg };
            EventBus.Instance.Dispatch(evt);
        }
        public int GetPlayerFightPower()
        {
            // Sums the FightPower of the heroes in the PVE formation from EmbattleDataManager; for
            // example, 1200 + 800 gives 2000. An empty formation gives 0.
            int CurrentFightPower = 0;
            List<global::game.data.HeroData> heroList = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();
            for (int i = 0; i < heroList.Count; i++)
            {
                CurrentFightPower += heroList[i].FightPower;
            }
            return CurrentFightPower;
        }

        /// <summary>
        /// 玩家活力信息
        /// </summary>
        /// <param name="msg"></param>
        public void playerActivityChange(byte[] msg)
        {
            // Registered as a push handler; it hands the decoded data straight to
            // DailyActivityManager.
            MsgPb.ActivityInfoChg infoMsg = ProtobufHelper.DeSerialize<MsgPb.ActivityInfoChg>(msg);
            DailyActivityManager.Instance.SetActivityData(infoMsg);
        }

        /// <summary>
        /// 日常任务完成
        /// </summary>
        /// <param name="obj"></param>
        void dailyTaskFinishNotify(byte[] obj)
        {
            // Dispatches all finished ids first, then splits them by task_class: 2 goes to main
            // missions and 1 to daily missions. Ids with no config row or another class are
            // skipped, and each non-empty group is reported.
            MsgPb.NotifyDailyTaskFinish msg = ProtobufHelper.DeSerialize<MsgPb.NotifyDailyTaskFinish>(obj);
            SimpleEvent evt = new SimpleEvent("DAILY_TASK_FINISH_NOTIFY");
            evt.data = new object[] { msg.task_id};
            EventBus.Instance.Dispatch(evt);

            List<int> dailyMission = new List<int>();
            List<int> mainMission = new List<int>();
            for (int i = 0; i < msg.task_id.Count; i++)
            {
                DailyTaskObj taskObj = StaticData.GetData<DailyTaskObj>(msg.task_id[i]);
                if (taskObj == null)
                {
                    continue;
                }
                if (taskObj.task_class == 2)
                {
                    mainMission.Add(msg.task_id[i]);
                }
                else if (taskObj.task_class == 1)
                {
                    dailyMission.Add(msg.task_id[i]);
                }
            }
            if (mainMission.Count > 0)
            {
                global::game.modules.phpcount.PhpCountManager.Instance.MainMission(mainMission);
            }
            if(dailyMission.Count>0)
                global::game.modules.phpcount.PhpCountManager.Instance.DailyMission(dailyMission);
            
        }

        /// <summary>
        /// Passed as the ban dialog's callback by ForbidOnline and SetData.
        /// </summary>
        void forbindonLineCallBack()
        {

        }

        public void SetData(byte[] data, Action callBack)
        {
            // Null data leaves all state unchanged, and the callback is never invoked.
            if (data != null)
            {
                _userInfo = ProtobufHelper.DeSerialize<MsgPb.MainUserData>(data);
                // msec is milliseconds, divided by 1000 and compared inclusively with the forbid
                // window; for example, msec 5000000 gives 5000, which is banned if start <= 5000
                // <= end. A banned login has already stored _userInfo, but it returns before any
                // other manager is set up or the callback runs.
                if (_userInfo.msec / 1000 >= _userInfo.forbidonline_start && _userInfo.msec / 1000 <= _userInfo.forbidonline_end)
                {
                    string content = TextCsv.Load("UI_Common_Text_183", _userInfo.forbidonline_reason, TimeUtils.GetTimeWithCommonUse_5((long)_userInfo.forbidonline_end));
                    AssemblyCSharp.CommonUITool.ShowCommonDialog("UI_Common_Text_185", content, "UI_button_common_2", forbindonLineCallBack, true);
                    DOAService.Instance.DisConnect();
                    return;
                }
               
                // Heroes whose typeID appears in hero_show_off of CommonObj row 1 are removed
                // before any hero manager sees the record. Iterating backwards keeps RemoveAt from
                // shifting entries not yet visited.
                var showOffArray = StaticData.GetData<CommonObj>(1).hero_show_off;
                for (int i = _userInfo.heroinfos.heros.Count - 1; i > -1; --i)
                {
                    var typeID = _userInfo.heroinfos.heros[i].hero.typeID;
                    for (int j = 0; j < showOffArray.Length; j++)
                    {
                        if (showOffArray[j] == typeID)
                        {
                            _userInfo.heroinfos.heros.RemoveAt(i);
                            break;
                        }
                    }
                }

                global::game.modules.task.TaskRedDot.Instance.Init();//任务系统是否解锁 红点
                LocalAccountData.SetAccount(_userInfo.charid.ToString());
                // Must follow the assignment of _userInfo, since it reads func_unlock_info from
                // it.
                InitUnlockData();
                // Server time is set from the payload here, before later managers that may read
                // it.
                global::game.common.timer.ServerTime.Instance.SetServerTime(_userInfo.msec, _userInfo.open_server_sec);
                BagManager.Instance.SetData(_userInfo.packinfo);
                BagManager.Instance.SetData(_userInfo.stonepack);
                global::game.modules.fashion.FashionManager.SetData(_userInfo.heroinfos);
                HeroDataManager.Instance.SetData(_userInfo.heroinfos);
                global::game.modules.equip.EquipManager.SetData(_userInfo.heroinfos);
                CampaignDataManager.Instance.Setdata(_userInfo.chapinfos, _userInfo.missinfos);
                EmbattleDataManager.Instance.SetData(_userInfo.hero_formation);//不依赖别人
                global::game.modules.upgrade.UpgradeDataManager.Instance.Setup(_userInfo.level);
                HeroFateDataManager.Instance.SetData(_userInfo.heroinfos.heros);
                global::game.modules.album.AlbumManager.Instance.InitPropertyDic(UserInfo.album_percent);
                global::game.modules.album.AlbumManager.Instance.GetAlbumMainData();//需要SetData 之后调用
                global::game.common.manager.TrainManager.Instance.SetData(_userInfo.tlist);
                global::game.common.manager.TitleDataManager.Instance.SetData((int)_userInfo.current_title_id, _userInfo.title_list);//玩家获得称号
                global::game.modules.vip.VipDataManager.Instance.SetData((int)_userInfo.vip_level, _userInfo.vip_exp);//玩家vip等级以及经验
                TournamentManager.Instance.SetData(_userInfo.room_base_info);//比武招亲

                // Completion flags for the three asynchronous loads below; each reply sets its
                // flag and calls LoadOk.
                bool hasLoadGuild = false;
                bool hasLoadChat = false;
                bool hasStarStoneInfo = false;

                // Invokes callBack only once all three flags are true, so whichever reply arrives
                // last triggers it. If any reply never arrives, the callback never runs.
                Action LoadOk = () =>
                {
                    if (hasLoadChat)
                    {
                        if (hasLoadGuild)
                        {
                            if (hasStarStoneInfo)
                            {
                                callBack();
                            }
                        }
                    }
                };

               
                global::game.modules.materialArtStudy.MartialArtManager.Instance.LoginSaveData(_userInfo.arts_list, _userInfo.temp_arts_list);
                global::game.modules.settingsInfo.GameSettingManager.Instance.InitMsgData();
                global::game.modules.fashion.FashionManager.Instance.InitAllFashionAttribute(_userInfo.heroinfos);//时装

                global::game.modules.arena.ArenaDataManager.Instance.InitArenaBattleLog();        //竞技场需要的初始化
                TrialManager.Instance.Init();


                global::game.modules.Skill.SkillDataManager.Instance.InitSkillRedDotData();       //技能树红点数据
                SwimmingManager.Instance.InitRedData();//体力交换 前期值初始化
                DrawCardDataManager.Instance.Init();//抽卡活动
                
                AssemblyCSharp.FirstActionValueManager.Instance.Initialize();//最初数值保存

                // The guild reply also copies its flags into GuildManager and requests the initial
                // red-point state before checking completion.
                global::game.modules.guild.GuildManager.Instance.SetData(retCallback =>
                {
                    hasLoadGuild = true;
                    global::game.modules.guild.GuildManager.Instance.NeedShowGuildLevelUp = retCallback.show_lv_up;
                    global::game.modules.guild.GuildManager.Instance.HasEnsureBattlePositionChange = retCallback.has_ensure_battle_position_change;
                    global::game.modules.guild.GuildManager.Instance.HasBattleReport = retCallback.has_new_consortia_battle_report;
                    global::game.modules.guild.GuildManager.Instance.HasNewGuildTreasureAreaCanSearch = true;

                    global::game.common.manager.RedDotInitStateManager.Instance.ReqReqRedPointInitState();

                    LoadOk();
                });
                // The chat channel reply only marks its flag and checks completion.
                global::game.common.manager.ChatDataManager.Instance.ReqChatChannelInfoMethod(() =>
                {
                    hasLoadChat = true;
                    LoadOk();
                });

                // The star-stone request is keyed by charid; its reply only marks its flag and
                // checks completion.
                global::game.modules.starstonetask.StarStoneTaskManager.Instance.GetInfo(UserInfo.charid, retCallback => 
                {
                    hasStarStoneInfo = true;
                    LoadOk();
                });

                // Both seven-day managers take the account creation time as their first-login
                // time.
                UIEvent7DaysTargetManager.Instance.SetFirstLoginTime(_userInfo.createtime);
                UIEvent7DaysSignManager.Instance.SetFirstLoginTime(_userInfo.createtime);

                global::game.common.manager.RightNoticeManager.Instance.Init();


                // Saves the server entry with the new level and icon; CurServer must already be
                // set.
                SetLoginServer();
            }
        }

        void SetLoginServer()
        {
            // Keeps a local list, stored under a key that includes NetType, of 'zone%level%icon'
            // entries joined by '$', with the current server first. Any stored entry for the same
            // zone is dropped so the zone appears once, and empty segments are skipped. For
            // example, stored '3%20%7$5%9%2' with current zone 5, level 10, icon 4 gives
            // '5%10%4$3%20%7'.
            string[] arr = LocalSettingData.GetString("mine_server" + global::game.common.config.ConfigurationData.Instance.NetType).Split('$');
            string str = CurServer.gamezone + "%" + UserInfo.level + "%" + UserInfo.icon;
            for (int i = 0; i < arr.Length; i++)
            {
                if (string.IsNullOrEmpty(arr[i]))
                {
                    continue;
                }
                string[] zone = arr[i].Split('%');
                if (int.Parse(zone[0]) != CurServer.gamezone)
                {
                    str += "$";
                    str += arr[i];
                }
            }
            LocalSettingData.SetString("mine_server" + global::game.common.config.ConfigurationData.Instance.NetType, str);
        }

        /// <summary>
        /// 功能解锁数据类
        /// </summary>
        class FuncUnlockData
        {
            /// <summary>
            /// Holds the same value as the dictionary key the entry is stored under.
            /// </summary>
            public EFuncUnlockType FuncType { get; set; }
            private bool m_hasPlayedMainUIAction;
            /// <summary>
            /// Set from the login payload or by a successful animation-finish reply. An entry
            /// created by an unlock push starts with both flags false.
            /// </summary>
            public bool HasPlayedMainUIAction
            {
                set { m_hasPlayedMainUIAction = value; }
                get { return m_hasPlayedMainUIAction; }
            }
            private bool m_hasPlayedOtherAction;
            public bool HasPlayedOtherAction
            {
                set { m_hasPlayedOtherAction = value; }
                get { return m_hasPlayedOtherAction; }
            }
        }
    }





}
