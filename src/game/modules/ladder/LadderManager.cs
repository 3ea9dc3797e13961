/*
 * Holds the client-side state of the ladder championship and the network requests that fill it. A
 * lazily created singleton owns sub-controllers for rounds, round records, timing, candidate
 * heroes, bets, battle records, review and flags, each built with a back reference to the manager.
 * It also caches the top eight, the review top eight, the sign-up flag, the rule id and the
 * player's own format detail. Each Req method builds a protobuf request, sends it through _Send
 * and decodes the reply with _Callback; most replies first pass through a private Update overload
 * that changes cached state and dispatches EventBus events, then reach the caller's optional
 * callback. A server push of the ladder state, registered by RegisterServerPush, compares old and
 * new main and sub states, notifies the registered state listeners and refreshes the main-view red
 * dot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using jalvonia.game.common.network;
using game.common;
using MsgPb;
using ld = jalvonia.game.modules.battle.pvp.LadderFightManager;
using user = game.modules.user;
using jalvonia.game.common.manager;
using game.modules.battle.pvp;
using jalvonia.game.modules.battle.pvp;
using Assets.Scripts.lib.eventBus;
using game.modules.phpcount;
using bt = game.modules.battle;
using game.modules.gamemain;
using game.modules.fashion;

namespace game.modules.ladder
{
    // 逻辑层 - 数据管理
    public class LadderManager
    {
        #region * static

        /// <summary>主状态变化。[param oldState][param newState]</summary>
        public const string EvtStateChanged = "LadderManager:StateChanged";
        /// <summary>子状态变化。[param oldState][param newState]</summary>
        public const string EvtSubStateChanged = "LadderManager:SubstateChanged";
        /// <summary>报名状态变化。</summary>
        public const string EvtSignUpChanged = "LadderManager:SignUpChanged";
        /// <summary>前八优化。</summary>
        public const string EvtTop8Changed = "LadderManager:Top8Changed";
        /// <summary>复盘前八优化。</summary>
        public const string EvtReviewTop8Changed = "LadderManager:ReviewTop8Changed";

        /// <summary>
        /// Set only by UpdateMyFromatDetail when a reply to ReqMyFormatDetail has ret_code 0, and
        /// reset to null by Cleanup; replies fetched through ReqFormatDetail never touch it.
        /// </summary>
        public MsgPb.RetLadderFormatDetail MyFormatDetail;
        /// <summary>
        /// 我的龙王匹配详情。</summary>
        public const string EvtMyFormatDetailChanged = "LadderManager:MyFormatDetailChanged";

        /// <summary>增益状态变化</summary>
        public const string EvtRuleChanged = "LadderManager:RuleChanged";

        /// <summary>
        /// Backing field for Instance; it is created on the first read of Instance and replaced by
        /// nothing afterwards, since Cleanup resets the contents rather than the instance.
        /// </summary>
        private static LadderManager _instance;
        #endregion

        /// <summary>
        /// Listeners notified by the state push handler; AddStateListener keeps it free of nulls
        /// and duplicates, and Cleanup leaves it as it is, so listeners stay registered across
        /// SwitchUser.
        /// </summary>
        private List<LadderStateListener> mStateListeners = new List<LadderStateListener>();

        /// <summary>
        /// Builds every sub-controller with this manager as owner and starts in the normal main
        /// state with no sub state; Cleanup repeats the same steps, so a new sub-controller must be
        /// added in both places.
        /// </summary>
        protected LadderManager()
        {
            RoundControl = new LadderRoundControl(this);
            RoundRecordControl = new LadderRoundRecordControl(this);
            TimeSystem      = new LadderTimeSystem(this);
            Candidates      = new LadderCandidateHeros(this);
            Bet             = new LadderBet(this);
            Record          = new LadderBattleRecord(this);
            ReviewControl   = new LadderReviewControl(this);
            FlagControl     = new LadderFlagControl(this);

            MainState = LadderState.LadderState_Normal;
            SubState  = LadderSubState.LadderSubState_null;
        }

        #region * Read-Only States 只读状态 *
        public List<LadderTopEight> Top8
        {
            get;
            private set;
        }
        public List<LadderTopEight> ReviewTop8
        {
            get;
            private set;
        }
        public bool SignedUp
        {
            get;
            private set;
        }
        public LadderState MainState
        {
            get;
            private set;
        }
        /// <summary>
        /// Unlike the other states, this setter is public, so outside code can change SubState
        /// without any listener call or EvtSubStateChanged event; only the push handler compares
        /// and notifies.
        /// </summary>
        public LadderSubState SubState
        {
            get;
            set;
        }
        /// <summary>
        /// Zero means no rule is active: getRule then returns null and the rule title and
        /// description fall back to fixed text ids.
        /// </summary>
        public int DWARuleID
        {
            get;
            private set;
        }
        /// <summary>
        /// Filled from field info and set to true when a buff-display request succeeds.
        /// </summary>
        public bool DWARuleShowed
        {
            get;
            private set;
        }
        public LadderBattleRecord Record
        {
            get;
            private set;
        }
		public LadderRoundControl RoundControl
		{
			get;
			private set;
		}
        public LadderRoundRecordControl RoundRecordControl
        {
            get;
            private set;
        }
        public LadderTimeSystem TimeSystem
        {
            get;
            private set;
        }
        public LadderBet Bet
        {
            get;
            private set;
        }
        public LadderCandidateHeros Candidates
        {
            get;
            private set;
        }
        /// <summary>
        /// Reads configuration row 1 from StaticData on every access; nothing is cached here.
        /// </summary>
        public DwaBasicObj BasicConfigs
        {
            get
            {
                return StaticData.GetData<DwaBasicObj>(1);
            }
        }
        public LadderReviewControl ReviewControl
        {
            get;
            private set;
        }
        public LadderFlagControl FlagControl
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Lazy creation on first access; every caller shares the same manager and, through it, the
        /// same sub-controllers.
        /// </summary>
        public static LadderManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LadderManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Subscribes to the unlock notice and the reconnect event; the reconnect handler currently
        /// does nothing.
        /// </summary>
        public void InitEvent()
        {
            EventBus.Instance.Add(user.UserEventName.SYSTEM_UNLOCK_NOTIFY, OnUnlockNotify);
            EventBus.Instance.Add("RECONNECT_SUCCESS", OnRelogin);
        }

        public void OnUnlockNotify(SimpleEvent evt)
        {
            // The first element of the event data is expected to be a list of unlocked ids; any
            // other type gives null through the as-cast and the notice is ignored.
            List<int> list = evt.data[0] as List<int>;
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Only the id 10904 in the unlocked list triggers a red-dot refresh; the loop
                    // stops at the first match so the event is dispatched at most once per notice.
                    if (list[i] == 10904)
                    {
                        TriggerUpdateRedDot();
                        break;
                    }
                }
            }
        }

        public void OnRelogin(SimpleEvent evt)
        {
        }

		/// <summary>
		/// Resets all cached ladder data by calling Cleanup; listeners and EventBus subscriptions
		/// are kept.
		/// </summary>
		public void SwitchUser()
		{
			Cleanup ();
		}

		/// <summary>
		/// Clears every cached value, then rebuilds the sub-controllers and returns to the starting
		/// states. No state-change events or listener calls are fired, so views must refresh on
		/// their own after a switch.
		/// </summary>
		private void Cleanup()
		{
            Top8 = null;
            ReviewTop8 = null;
            MyFormatDetail = null;
            SignedUp = false;
            DWARuleID = 0;
            DWARuleShowed = false;
            
            // New instances replace the old ones, so any code that kept a reference to a previous
            // sub-controller goes on reading its stale data.
            RoundControl = new LadderRoundControl(this);
            RoundRecordControl = new LadderRoundRecordControl(this);
            TimeSystem = new LadderTimeSystem(this);
            Candidates = new LadderCandidateHeros(this);
            Bet = new LadderBet(this);
            Record = new LadderBattleRecord(this);
            ReviewControl = new LadderReviewControl(this);
            FlagControl = new LadderFlagControl(this);

            MainState = LadderState.LadderState_Normal;
            SubState = LadderSubState.LadderSubState_null;
        }

        // 在调用多语言表前可使用该方法统一获取信息。
        public static string GetText(string id, params object[] args)
        {
            // A null args array is turned into an empty one before the text lookup receives it.
            if (args == null)   
            {
                args = new object[] { };
            }

            // A null or empty result from the text table yields string.Empty rather than null, so
            // callers can use the result directly.
            string tmp = TextCsv.Load(id, args);
            if (string.IsNullOrEmpty(tmp))
            {
                return string.Empty;
            }

            // The table stores line breaks as the two characters "/n"; for example "Round/nStart"
            // is returned as "Round", a newline, then "Start".
            return tmp.Replace("/n", "\n");           
        }

        /// <summary>
        /// Hands the replay data to the fight manager first and then starts a fight of the Ladder
        /// battle type with it.
        /// </summary>
        public void Replay(LadderReplay replay)
        {
            LadderFightManager.Instance.AnalyzeLadderFightData(replay);
            LadderFightManager.Instance.StartLadderFight(EBattleType.Ladder);
        }

        /// <summary>
        /// 获取前三预加载模型名称</summary>
        public List<string> GetTop3Prefabs(RetLadderTopThree msg)
        {
            // Flattens the hero ids of all top-three entries into one list; a hero appearing in
            // several entries is kept each time, so its paths repeat in the result.
            List<int> ids = new List<int>();
            for (int i = 0; i < msg.top_three.Count; ++i)
            {
                LadderTopThree luck = msg.top_three[i];
                for (int j = 0; j < luck.heroes.Count; ++j)
                {
                    LadderHeroBrief hero = luck.heroes[j];
                    ids.Add(hero.id);
                }
            }

            List<string> resultPrefabs = new List<string>();
            for(int i = 0; i < ids.Count; i++)
            {
                // For each id the default fashion's model gives one prefab path plus one animation
                // path per UI animation; for example two heroes with three UI animations each
                // yield 2 + 6 = 8 paths, prefabs under "Assets/Prefabs/Characters" and clips under
                // "Assets/Prefabs/AnimationClip/<action folder>".
                ModelObj model = FashionTools.GetHeroDefaultFashionFromConfig(ids[i]).Model;
                string modelPath = string.Format("{0}/{1}.prefab", "Assets/Prefabs/Characters", model.name);
                resultPrefabs.Add(modelPath);
                string[] anims = model.ui_anim;
                for(int j = 0; j < anims.Length; j++)
                {
                    string animPath = string.Format("{0}/{1}/{2}.anim", "Assets/Prefabs/AnimationClip", model.action_folder_name, anims[j]);
                    resultPrefabs.Add(animPath);
                }
            }

            return resultPrefabs;
        }

        /// <summary>
        /// Shows the active rule's desc text, or the fixed text id dwa_currency_31 when no rule is
        /// set.
        /// </summary>
        public string GetRuleTitle()
        {
            DwaBattlePatternObj rule = getRule();

            if (rule == null)
            {
                return GetText("dwa_currency_31");
            }

            return GetText(rule.desc);
        }

        /// <summary>
        /// Same lookup as GetRuleTitle but reads desc1, with dwa_currency_34 as the fallback.
        /// </summary>
        public string GetRuleDesc()
        {
            DwaBattlePatternObj rule = getRule();

            if (rule == null)
            {
                return GetText("dwa_currency_34");
            }

            return GetText(rule.desc1);
        }

        private DwaBattlePatternObj getRule()
        {
            // A rule id of 0 returns null without querying StaticData.
            if (DWARuleID == 0)
            {
                return null;
            }
            return StaticData.GetData<DwaBattlePatternObj>(DWARuleID);
        }

        /// <summary>
        /// Builds the same prefab and animation path list as GetTop3Prefabs for a given id list,
        /// but skips an id whose HeroObj or default fashion model is missing instead of adding
        /// paths for it.
        /// </summary>
        public static List<string> GetRolePreloadingPrefabs(List<int> Ids)
        {
            List<string> result = new List<string>();
            for (int i = 0; i < Ids.Count; i++)
            {
                HeroObj heroObj = StaticData.GetData<HeroObj>(Ids[i]);
                if (heroObj == null)
                {
                    continue;
                }
                ModelObj model = FashionTools.GetHeroDefaultFashionFromConfig(Ids[i]).Model;
                if (model == null)
                {
                    continue;
                }
                result.Add("Assets/Prefabs/Characters" + "/" + model.name + ".prefab");
                for (int j = 0; j < model.ui_anim.Length; ++j)
                {
                    string text = "Assets/Prefabs/AnimationClip" + "/" +
                                    model.action_folder_name + "/" + model.ui_anim[j] + ".anim";
                    result.Add(text);
                }
            }
            return result;
        }

        public static string GetZhan()
        {
            // Returns the localized text for id dwa_currency_94 through GetText.
            return GetText("dwa_currency_94");
        }

        ////////////////////////////////////// reddot ////////////////////////////////
        public bool ShowRedPoint()
        {
            // The red point shows only when the championship function is unlocked, the main state
            // is sign-up and the player has not signed up; every other combination returns false.
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDWAChampionship))
            {
                return false;
            }

            if (MainState == LadderState.LadderState_SignUp && !SignedUp)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Asks the main view to re-evaluate its JingJi red dot; the event carries only the dot
        /// type, not a value.
        /// </summary>
        private void TriggerUpdateRedDot()
        {
            SimpleEvent evt = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            evt.data = new object[] { MainViewRedDotType.JingJiRedDot };
            EventBus.Instance.Dispatch(evt);
        }

        #region * Listeners 回调 *
        /// <summary>
        /// Null is ignored and a listener already in the list is not added again, so each listener
        /// is notified at most once per change.
        /// </summary>
        public void AddStateListener(LadderStateListener l)
        {
            if (l == null)
            {
                return;
            }

            for (int i = 0; i < mStateListeners.Count; i++)
            {
                if (mStateListeners[i] == l)
                {
                    return;
                }
            }

            mStateListeners.Add(l);
        }

        /// <summary>
        /// Null is ignored; removing a listener that was never added has no effect.
        /// </summary>
        public void RemoveStateListener(LadderStateListener l)
        {
            if (l == null)
            {
                return;
            }

            mStateListeners.Remove(l);
        }
        #endregion

        #region * Handlers 网络消息解析 *
        /// <summary>
        /// Handles the server's ladder-state push. Every push resets the time system and requests
        /// field info, even when neither state changed, then compares main state and sub state
        /// separately and refreshes the red dot.
        /// </summary>
        private void Update(NtfLadderState msg)
        {
            TimeSystem.Init();
            ReqFieldInfo();

            LadderState preState = MainState;
            LadderState newState = (LadderState)msg.main_state;
            // MainState is assigned before the listeners run, so a listener receives the previous
            // state as its argument and can read the new one from MainState.
            MainState = newState;
            if(preState != newState)
            {
                for (int i = 0; i < mStateListeners.Count; i++)
                {
                    mStateListeners[i].OnMainStateChanged(preState);
                }

                // The event is dispatched by name only; handlers must read MainState and SubState
                // themselves.
                EventBus.Instance.Dispatch(EvtStateChanged);
            }

            LadderSubState preSubState = SubState;
            LadderSubState newSubState = (LadderSubState)msg.sub_state;
            SubState = newSubState;
            if (preSubState != newSubState)
            {
                for (int i = 0; i < mStateListeners.Count; i++)
                {
                    mStateListeners[i].OnSubStateChanged(preSubState);
                }

                EventBus.Instance.Dispatch(EvtSubStateChanged);
            }

            TriggerUpdateRedDot();
        }

        /// <summary>
        /// Applies a sign-up reply. Only ret_code 0 changes state; codes 1 to 3 show a text alert,
        /// and code 4 or any other code leaves everything unchanged without feedback.
        /// </summary>
        private void Update(List<int> candidateList, RetLadderSignUp msg)
        {
            if (msg.ret_code == 0) // 成功
            {
                SignedUp = true;
                EventBus.Instance.Dispatch(EvtSignUpChanged);
                TriggerUpdateRedDot();

                // The candidate list is the one sent in the request, since the reply is not used
                // to rebuild it.
                Candidates.Update(candidateList);
            }
            else if (msg.ret_code == 1) // 报名已截止/重复报名
            {
                AlertPup.Instance().AlertOfTextID("dwa_currency_78");
            }
            else if (msg.ret_code == 2) // 英雄未解锁
            {
                AlertPup.Instance().AlertOfTextID("dwa_currency_79");
            }
            else if (msg.ret_code == 3) // 至少3个英雄
            {
                AlertPup.Instance().AlertOfTextID("dwa_currency_80");
            }
            else if (msg.ret_code == 4) // 重复报名
            {
            }
        }

        /// <summary>
        /// On success copies sign-up state (1 means signed up), rule id and rule visibility, then
        /// fires the sign-up, top-eight and rule events; a non-zero ret_code leaves all cached
        /// values unchanged.
        /// </summary>
        private void Update(RetLadderField msg)
        {
            if (msg.ret_code == 0)
            {
                SignedUp = (msg.signup_state == 1);
                DWARuleID = msg.buff_id;
                DWARuleShowed = msg.buff_is_show;

                // Top8 is replaced only when the reply carries top-eight info, yet EvtTop8Changed
                // is dispatched either way, so handlers may see the previous list.
                if (msg.top_eight_info != null)
                {
                    Top8 = msg.top_eight_info.units;
                }
                EventBus.Instance.Dispatch(EvtSignUpChanged);
                EventBus.Instance.Dispatch(EvtTop8Changed);
                EventBus.Instance.Dispatch(EvtRuleChanged);

                TriggerUpdateRedDot();
            }
        }

        private void Update(RetLadderFormat msg)
        {
            if (msg.ret_code == 0)
            {
                Candidates.Update(msg.heroes);
            }
        }

        /// <summary>
        /// On success marks the bet on the unit's user id with state 1 and the chosen bet type and
        /// confirms with an alert; codes 1 to 3 show alerts, and codes 2 and 3 share the same text
        /// id.
        /// </summary>
        private void Update(LadderBetUnit infos, int type, RetLadderBet msg)
        {
            if (msg.ret_code == 0)
            {
                Bet.UpdateState(infos.user_id, 1, type);
                AlertPup.Instance().AlertOfTextID("dwa_currency_82");
            }
            else if(msg.ret_code == 1)
            {
                AlertPup.Instance().AlertOfTextID("dwa_currency_83");
            }
            else if (msg.ret_code == 2) // 刷新上次竞猜数据
            {
                AlertPup.Instance().AlertOfTextID("dwa_currency_84");
            }
            else if (msg.ret_code == 3) // 您未参加该届竞猜
            {
                AlertPup.Instance().AlertOfTextID("dwa_currency_84");
            }
        }
        /// <summary>
        /// Public unlike the other Update overloads; replaces the bet list only when ret_code is 0.
        /// </summary>
        public void Update(RetLadderBetList msg)
        {
            if (msg.ret_code == 0)
            {
                Bet.UpdateList(msg.units);
            }
        }

        private void Update(RetLadderBattleLog msg)
        {
            if (msg.ret_code == 0)
            {
                Record.Update(msg.logs);
            }
        }

        private void Update(RetLadderMyRace msg)
        {
            if (msg.ret_code == 0)
            {
                RoundControl.Update(msg);
            }
        }

        private void Update(RetLadderReviewSelfBtInfo msg)
        {
            if (msg.ret_code == 0)
            {
                RoundRecordControl.Update(msg);
            }
        }

        private void Update(RetLadderTimeConfig msg)
        {
            if (msg.ret_code == 0)
            {
                TimeSystem.Update(msg);
            }
        }

        /// <summary>
        /// On success replaces the manager's ReviewTop8 with the reply's units and fires
        /// EvtReviewTop8Changed.
        /// </summary>
        private void Update(RetLadderReview msg)
        {
            if (msg.ret_code == 0)
            {
                ReviewTop8 = msg.top_eight_info.units;
                EventBus.Instance.Dispatch(EvtReviewTop8Changed);
            }
        }

        /// <summary>
        /// Caches the whole reply as MyFormatDetail on success and notifies through
        /// EvtMyFormatDetailChanged.
        /// </summary>
        private void UpdateMyFromatDetail(RetLadderFormatDetail msg)
        {
            if (msg.ret_code == 0 )
            {
                MyFormatDetail = msg;
                EventBus.Instance.Dispatch(EvtMyFormatDetailChanged);
            }
        }

        /// <summary>
        /// Only success sets the flag to true; nothing here ever sets it back to false.
        /// </summary>
        private void Update(RetLadderBuffDisplay msg)
        {
            if (msg.ret_code == 0)
            {
                DWARuleShowed = true;
            }
        }
        #endregion

        #region * Network Interaction 网络交互 *

        /// <summary>
        /// 主状态同步</summary>
        public void RegisterServerPush()
        {
            NetService service = NetService.Instance();
            // Registered through NetService, while requests go through DOAService; each decoded
            // push runs the state handler above.
            service.RegisterFeedback(Command.NTF_LADDER_STATE, _Callback<NtfLadderState>((NtfLadderState msg) =>
            {
                Update(msg);
            }));
        }

        /// <summary>
        /// 龙王期赛基础信息</summary>
        public void ReqFieldInfo(Action<RetLadderField> cb = null)
        {
            // Applies the reply to cached state before the caller's callback runs, so the callback
            // sees updated values.
            Action<RetLadderField> callback = (RetLadderField field) =>
            {
                Update(field);
                if (cb != null)
                {
                    cb(field);
                }
            };
            _Send(Command.REQ_LADDER_FIELD_INFO,
                new ReqLadderField(),
                Command.RET_LADDER_FIELD_INFO,
                _Callback<RetLadderField>(callback));
        }

        /// <summary>
        /// 龙王期赛状态</summary>
        public void ReqFormat(Action<RetLadderFormat> cb = null)
        {
            // On success the reply's hero list replaces the candidates before the callback is
            // called.
            Action<RetLadderFormat> callback = (RetLadderFormat msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };

            _Send(Command.REQ_LADDER_FORMAT,
                new ReqLadderFormat(),
                Command.RET_LADDER_FORMAT,
                _Callback<RetLadderFormat>(callback));
        }

        /// <summary>
        /// 我的龙王匹配详情</summary>
        public void ReqFormatDetail(ulong userid, int robot, int round, Action<RetLadderFormatDetail> cb = null, bool lastDWA = false)
        {
            // Fetches any user's or robot's format detail for a round. The reply goes straight to
            // the callback and is not cached; lastDWA selects request type 1 instead of 0.
            ReqLadderFormatDetail req = new ReqLadderFormatDetail();
            req.user_id = userid;
            req.is_robot = robot;
            req.round = round;
            req.req_type = lastDWA ? 1 : 0;
            _Send(Command.REQ_LADDER_FORMAT_DETAIL,
                req,
                Command.RET_LADDER_FORMAT_DETAIL,
                _Callback<RetLadderFormatDetail>(cb));
        }

        /// <summary>
        /// 我的龙王配置详情</summary>
        public void ReqMyFormatDetail(Action<RetLadderFormatDetail> cb = null)
        {
            // The reply is cached as MyFormatDetail before the callback runs.
            Action<RetLadderFormatDetail> callback = (RetLadderFormatDetail msg) =>
            {
                UpdateMyFromatDetail(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };

            // Always asks for the logged-in character with robot, round and request type all 0.
            ReqLadderFormatDetail req = new ReqLadderFormatDetail();
            req.user_id = UserManager.Instance.UserInfo.charid;
            req.is_robot = 0;
            req.round = 0;
            req.req_type = 0;
            _Send(Command.REQ_LADDER_FORMAT_DETAIL,
                req,
                Command.RET_LADDER_FORMAT_DETAIL,
                _Callback<RetLadderFormatDetail>(callback));
        }

        /// <summary>
        /// 报名</summary>
        public void ReqSignUp(List<int> reqCandidates, Action<RetLadderSignUp> cb = null)
        {
            // The requested hero ids are copied into the message, and the same list is later
            // handed to Update as the new candidate list.
            ReqLadderSignUp req = new ReqLadderSignUp();
            req.heroes.AddRange(reqCandidates);

            Action<RetLadderSignUp> callback = (RetLadderSignUp msg) =>
            {
                if (msg.ret_code == 0)
                {
                   // A successful sign-up marks the race schedule as stale so the next ReqMyRace
                   // call actually sends a request.
                   RoundControl.NeedUpdateRace = true;
                }

                Update(reqCandidates, msg);

                if (cb != null)
                {
                    cb(msg);
                }
            };
            _Send(Command.REQ_LADDER_SIGN_UP,
                                req,
                                Command.RET_LADDER_SIGN_UP,
                                _Callback<RetLadderSignUp>(callback));
        }

        /// <summary>
       /// 调整站位</summary>
        public void ReqChangeForamtSort(List<int> reqSortList, List<int> reqChampionList, Action<RetLadderChangeFormatSort> cb = null)
        {
            // Sends the new hero order and the champion list in two separate fields.
            ReqLadderChangeFormatSort req = new ReqLadderChangeFormatSort();
            req.heroes.AddRange(reqSortList);
            req.heroes_c.AddRange(reqChampionList);

            Action<RetLadderChangeFormatSort> callback = (RetLadderChangeFormatSort msg) =>
            {
                // The player's format detail is re-requested after every reply, whatever its
                // ret_code, so cached data follows the server even on a rejected change.
                ReqMyFormatDetail();

                if (msg.ret_code == 0)
                {
                    RoundControl.NeedUpdateRace = true;
                }

                if (cb != null)
                {
                    cb(msg);
                }
            };
            _Send(Command.REQ_LADDER_CHANGE_FORMAT_SORT,
                                req,
                                Command.RET_LADDER_CHANGE_FORMAT_SORT,
                                _Callback<RetLadderChangeFormatSort>(callback));
        }

        /// <summary>
        /// 报名人数</summary>
        public void ReqSignUpCount(Action<RetLadderSignUpCount> cb = null)
        {
            // The reply is passed to the callback only; no manager state is changed.
            Action<RetLadderSignUpCount> callback = (RetLadderSignUpCount msg) =>
            {
                if (cb != null)
                {
                    cb(msg);
                }
            };
            _Send(Command.REQ_LADDER_SIGN_UP_COUNT,
                new ReqLadderSignUpCount(),
                Command.RET_LADDER_SIGN_UP_COUNT,
                _Callback<RetLadderSignUpCount>(callback));
        }

        /// <summary>
        /// 竞猜底池信息</summary>
        public void ReqBetInfo(Action<RetLadderBetList> cb = null)
        {
            Action<RetLadderBetList> callback = (RetLadderBetList msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };
            ReqLadderBetList req = new ReqLadderBetList();

            _Send(Command.REQ_LADDER_BET_LIST,
                req,
                Command.RET_LADDER_BET_LIST,
                _Callback<RetLadderBetList>(callback));
        }

        /// <summary>
        /// requst lucky guess</summary>
        /// <param name="infos">heros group</param>
        /// <param name="type">跟注/看衰</param>
        public void ReqBet(LadderBetUnit infos, int type, Action<RetLadderBet> cb = null)
        {
            Action<RetLadderBet> callback = (RetLadderBet msg) =>
            {
                Update(infos, type, msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };

            // The bet is counted before the request is sent, so it is recorded even when the
            // server later rejects the bet.
            PhpCountManager.Instance.LadderBet(type, infos.user_id);

            ReqLadderBet req = new ReqLadderBet();
            req.user_id = infos.user_id;
            req.bet_type = type;

            _Send(Command.REQ_LADDER_BET,
                req,
                Command.RET_LADDER_BET,
                _Callback<RetLadderBet>(callback));
        }

        /// <summary>
        /// 赛季战报</summary>
        public void ReqBattleLog(Action<RetLadderBattleLog> cb = null)
        {
            Action<RetLadderBattleLog> callback = (RetLadderBattleLog msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };
            ReqLadderBattleLog req = new ReqLadderBattleLog();
            _Send(Command.REQ_LADDER_BATTLE_LOG,
                req,
                Command.RET_LADDER_BATTLE_LOG,
                _Callback<RetLadderBattleLog>(callback));
        }

        /// <summary>
        /// 擂台赛我的赛程</summary>
        public void ReqMyRace(Action<RetLadderMyRace> cb = null)
        {
            // Sends only when NeedUpdateRace is true and clears the flag first; otherwise it
            // returns at once and the callback is never called, so callers must not rely on it for
            // a fresh reply.
            if (RoundControl.NeedUpdateRace)
            {
                RoundControl.NeedUpdateRace = false;
            }
            else
            {
                return;
            }
            Action<RetLadderMyRace> callback = (RetLadderMyRace msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };
            _Send(Command.REQ_LADDER_MY_RACE,
                new ReqLadderMyRace(),
                Command.RET_LADDER_MY_RACE,
                _Callback<RetLadderMyRace>(callback));
        }

        /// <summary>
        /// 擂台赛给客户端的时间配置。</summary>
        public void ReqTimeConfig(Action<RetLadderTimeConfig> cb = null)
        {
            // On success the time configuration is handed to the time system before the callback
            // runs.
            Action<RetLadderTimeConfig> callback = (RetLadderTimeConfig msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };
            _Send(Command.REQ_LADDER_TIME_CONFIG,
                new ReqLadderTimeConfig(),
                Command.RET_LADDER_TIME_CONFIG,
                _Callback<RetLadderTimeConfig>(callback));
        }

        /// <summary>
        /// 复盘界面前八信息</summary>
        public void ReqReview(Action<RetLadderReview> cb = null)
        {
            // On success the review top eight is replaced and its event fired before the callback.
            Action<RetLadderReview> callback = (RetLadderReview msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };
            _Send(Command.REQ_LADDER_REVIEW,
                new ReqLadderReview(),
                Command.RET_LADDER_REVIEW,
                _Callback<RetLadderReview>(callback));
        }

        /// <summary>
        /// 我的战报</summary>
        public void ReqReviewSelf(Action<RetLadderReviewSelfBtInfo> cb = null)
        {
            // On success the player's own review battle info goes to the round record control
            // before the callback.
            Action<RetLadderReviewSelfBtInfo> callback = (RetLadderReviewSelfBtInfo msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };
            _Send(Command.REQ_LADDER_REVIEW_SELF_BT_INFO,
                new ReqLadderReviewSelfBtInfo(),
                Command.RET_LADDER_REVIEW_SELF_BT_INFO,
                _Callback<RetLadderReviewSelfBtInfo>(callback));
        }

        /// <summary>
        /// 领取奖励</summary>
        public void ReqAward(LadderRound Round, Action<RetLadderGetAward> cb = null)
        {
            // Round.Rewarded is set only when the reply's ret_code is 0. The callback is still
            // invoked for every reply.
            Action<RetLadderGetAward> callback = (RetLadderGetAward msg) =>
            {
                if (msg.ret_code == 0)
                {
                    Round.Rewarded = true;
                }
                if (cb != null)
                {
                    cb(msg);
                }
            };
            ReqLadderGetAward req = new ReqLadderGetAward();
            // The request carries the round number of the passed round object, which is the one
            // marked as rewarded on success.
            req.round = Round.Round;
            _Send(Command.REQ_LADDER_GET_AWARD,
                req,
                Command.RET_LADDER_GET_AWARD,
                _Callback<RetLadderGetAward>(callback));
        }


        /// <summary>
        /// 请求战报回放。</summary>
        public void ReqBattleReplay(int battle_id, Action<RetLadderBattleReplay> cb = null)
        {
            Action<RetLadderBattleReplay> callback = (RetLadderBattleReplay msg) =>
            {
                // Codes 1 and 2 show a text alert; the callback is still called for every reply,
                // and the replay is not started here.
                switch (msg.ret_code)
                {
                    case 1: AlertPup.Instance().AlertOfTextID("dwa_currency_92"); break;
                    case 2: AlertPup.Instance().AlertOfTextID("dwa_currency_91"); break;
                }

                if (cb != null)
                {
                    cb(msg);
                }
            };

            ReqLadderBattleReplay req = new ReqLadderBattleReplay();
            req.battle_id = battle_id;

            _Send(Command.REQ_LADDER_BATTLE_REPLAY,
                req,
                Command.RET_LADDER_BATTLE_REPLAY,
                _Callback<RetLadderBattleReplay>(callback));
        }


 


        /// <summary>
        /// 玩家首次查看buff变化。</summary>
        public void ReqBufDisplay(Action<RetLadderBuffDisplay> cb = null)
        {
            // On success marks the rule as shown, then calls the callback.
            Action<RetLadderBuffDisplay> callback = (RetLadderBuffDisplay msg) =>
            {
                Update(msg);
                if (cb != null)
                {
                    cb(msg);
                }
            };

            ReqLadderBuffDisplay req = new ReqLadderBuffDisplay();

            _Send(Command.REQ_LADDER_BUFF_DISPLAY,
                req,
                Command.RET_LADDER_BUFF_DISPLAY,
            _Callback<RetLadderBuffDisplay>(callback));
        }

        /// <summary>
        /// 前三名信息。</summary>
        public void ReqTopThree(Action<RetLadderTopThree> cb = null)
        {
            // No state is kept; the decoded reply goes straight to the optional callback.
            _Send(Command.REQ_LADDER_TOP_THREE, new ReqLadderTopThree(), Command.RET_LADDER_TOP_THREE, _Callback<RetLadderTopThree>(cb));
        }
        #endregion

        #region * network revoker 网络调用 *

        /// <summary>
        /// Wraps a typed callback into the byte handler the network layer expects. Deserialization
        /// happens even when cb is null; a failed parse is logged with the message type and the
        /// callback is skipped, so callers get no reply for a message that could not be decoded.
        /// </summary>
        private Action<byte[]> _Callback<T>(Action<T> cb)
        {
            return (byte[] data) =>
            {
                T obj = ProtobufHelper.DeSerialize<T>(data);
                if (null != obj)
                {
                    if (cb != null)
                    {
                        cb(obj);
                    }
                }
                else
                {
                    SuperDebug.LogError("message parse error! message type : " + typeof(T).ToString());
                }
            };
        }

        /// <summary>
        /// Sends the request with its expected reply command. When the service instance is null
        /// only an error is logged, and the reply handler, with any callback inside it, is never
        /// run.
        /// </summary>
        private void _Send<T>(Command c2sId, T data, Command s2cId, Action<byte[]> delega)
        {
            DOAService service = DOAService.Instance;
            if (service != null)
            {
                service.CallRemote(c2sId, data, s2cId, delega);
            }
            else
            {
                SuperDebug.LogError("Ladder Manager network connection failed!");
            }
        }
        #endregion
    }
} // namespace game.modules.ladder



// 复盘信息
namespace game.modules.ladder
{
    /// <summary>
    /// Keeps its owning manager and its own review top-eight list, which starts empty and is
    /// separate from the manager's ReviewTop8 that review replies fill.
    /// </summary>
    public class LadderReviewControl
    {
        private LadderManager owner;

        public LadderReviewControl(LadderManager mgr)
        {
            owner = mgr;
            // Starts as an empty list rather than null; its setter is private and no code sets it
            // after construction.
            ReviewTop8 = new List<LadderTopEight>();
        }

        #region * Read-Only States 只读状态 *
        public List<LadderTopEight> ReviewTop8
        {
            get;
            private set;
        }
        #endregion
    }
}
