/*
 * Runs the client side of a team dungeon mode: it asks the game server to create, join, quit, poll
 * and fight with a team, and keeps the latest server reply in one shared team snapshot. Each
 * public request method sends one protobuf message through DOAService with a matching private
 * handler. Each handler reads the reply's retcode and then either replaces the snapshot and opens
 * a panel, or shows a localized alert. The snapshot must arrive first, through StartTeamCustoms,
 * the create or join replies, or the accept replies, because most query methods read it without a
 * null check. Battle setup builds hero slots, derives enemy HP and attack from averaged team stats
 * and stage factors, and opens the loading panel.
 */
using game.CsvObj;
namespace game.modules.TeamCustoms
{
    using Assets.Scripts.game.modules.DailyActivity;
    using Assets.Scripts.lib.eventBus;
    using AssemblyCSharp;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.network;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common;
    using game.common.manager;
    using game.common.timer;
    using game.data;
    using game.modules.fashion;
    using game.modules.gamemain;
    using game.modules.hero;
    using game.modules.loading;
    using game.modules.skill;
    using MsgPb;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Lazy singleton reached only through Instance, since the constructor is private; all state
    /// below lives for the whole session.
    /// </summary>
    public class TeamCustomsManager
    {
        public const int AstrictLevel = 10;
        /// <summary>
        /// The repeating poll in TimeUpdateTeam passes the literal 5 rather than this constant.
        /// </summary>
        public const int UpdateTime = 5;
        public const int BoxNum = 2;
        /// <summary>
        /// Dispatched after a poll reply brings a changed team snapshot.
        /// </summary>
        public const string UpdateTeamEvent = "update_team_event";
        /// <summary>
        /// Dispatched by UpdateRetTeamHero after one member entry is swapped in.
        /// </summary>
        public const string UpdateHeroEvent = "update_hero_event";
        /// <summary>
        /// Dispatched once the server confirms a new forbid flag for the team.
        /// </summary>
        public const string UpdateJoinEvent = "update_join_event";
        /// <summary>
        /// Matches the literal 3 that the finish checks below compare against, meaning three stages
        /// done.
        /// </summary>
        public const int CustomsNum = 3;
        public const int RoleNum = 5;
        private static TeamCustomsManager _instance;
        /// <summary>
        /// Links each slot's FashionData to the server hero record that FightAction turns into
        /// battle data; lookups use FashionData's own equality.
        /// </summary>
        private Dictionary<FashionData, offlineHeroData> m_DictFashion = new Dictionary<FashionData, offlineHeroData>();
        /// <summary>
        /// Filled once in the constructor from the localized text table.
        /// </summary>
        public string DefaultContent;
        /// <summary>
        /// Whole team state from the last successful server reply; it stays null until the first
        /// one arrives, and only GetHot and AcceptAddInvite test for null.
        /// </summary>
        public retTeamClone RetTeamCloneData;
        /// <summary>
        /// Six hero slots read by FightAction; the constructor creates the slots empty.
        /// </summary>
        private FashionData[] m_HeroDataList;
        /// <summary>
        /// Red-dot state set by InitRedDotState, used by GetHot only while no snapshot exists yet.
        /// </summary>
        public bool isHot;

        private TeamCustomsManager()
        {
            this.DefaultContent = TextCsv.Load("Tips_clone_2", new object[0]);
            this.m_HeroDataList = new FashionData[6];
        }

        /// <summary>
        /// Checks the unlock of FuncAlmostFamous first and shows its reason text when locked. The
        /// accept request goes out only when the player has no team yet, which means no snapshot or
        /// a teamid of 0. Its reply goes to RetTeamAccptHandler, which opens panels with both flags
        /// true, unlike AcceptJoinTeam.
        /// </summary>
        public void AcceptAddInvite(int teamid)
        {
            string content = string.Empty;
            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAlmostFamous, out content))
            {
                if ((this.RetTeamCloneData == null) || (this.RetTeamCloneData.teamid == 0))
                {
                    reqAcceptJoin param = new reqAcceptJoin();
                    param.teamid = teamid;
                    DOAService.Instance.CallRemote<reqAcceptJoin>(Command.REQ_TEAM_ACCEPT, param, Command.RET_TEAM_ACCEPT, new Action<byte[]>(this.RetTeamAccptHandler));
                }
                else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_87", new object[0]));
                }
            }
            else
            {
                AlertPup.Instance().Alert(content);
            }
        }

        /// <summary>
        /// Sends the same accept request as AcceptAddInvite but with no unlock or team check, and
        /// routes the reply to AcceptJoinTeamHandler.
        /// </summary>
        public void AcceptJoinTeam(int teamid)
        {
            reqAcceptJoin param = new reqAcceptJoin();
            param.teamid = teamid;
            DOAService.Instance.CallRemote<reqAcceptJoin>(Command.REQ_TEAM_ACCEPT, param, Command.RET_TEAM_ACCEPT, new Action<byte[]>(this.AcceptJoinTeamHandler));
        }

        /// <summary>
        /// On code 0 the changed snapshot in chg replaces the stored one and the panel reopens with
        /// both flags false. Codes 1 to 4 each have their own tip, and any other code, negatives
        /// included, falls through to Tips_clone_12.
        /// </summary>
        private void AcceptJoinTeamHandler(byte[] obj)
        {
            retAcceptJoin receivedData = ProtobufHelper.DeSerialize<retAcceptJoin>(obj);
            if (receivedData.retcode == 0)
            {
                this.UpdateRetTeamClone(receivedData.chg);
                this.OpenTeamCustemsPanel(false, false);
            }
            else if (receivedData.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_8", new object[0]);
            }
            else if (receivedData.retcode == 2)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_9", new object[0]);
            }
            else if (receivedData.retcode == 3)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_10", new object[0]);
            }
            else if (receivedData.retcode == 4)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_11", new object[0]);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_12", new object[0]);
            }
        }

        /// <summary>
        /// Sends the timestamp of the stored snapshot so the server can answer whether anything
        /// changed. It needs RetTeamCloneData to be set, and TimeUpdateTeam calls it repeatedly.
        /// </summary>
        public void CallRemoteUpdateTeam()
        {
            reqTeamCheckcg param = new reqTeamCheckcg();
            param.timestamp = this.RetTeamCloneData.timestamp;
            DOAService.Instance.CallRemote<reqTeamCheckcg>(Command.REQ_TEAM_CHECK, param, Command.RET_TEAM_CHECK, new Action<byte[]>(this.CallRemoteUpdateTeamHandler));
        }

        /// <summary>
        /// Only code 3 carries a new snapshot, which is stored before listeners are told through
        /// UpdateTeamEvent. Code 2 shows a tip, and any other code leaves the snapshot untouched
        /// with no message.
        /// </summary>
        private void CallRemoteUpdateTeamHandler(byte[] obj)
        {
            retTeamCheckcg receivedData = ProtobufHelper.DeSerialize<retTeamCheckcg>(obj);
            if (receivedData.retcode == 3)
            {
                this.UpdateRetTeamClone(receivedData.chg);
                EventBus.Instance.Dispatch(UpdateTeamEvent);
            }
            else if (receivedData.retcode == 2)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_18", new object[0]);
            }
        }

        /// <summary>
        /// The captain is whoever sits first in the users list; an empty list gives false without
        /// touching index 0.
        /// </summary>
        public bool CheckIsCaptain()
        {
            return ((this.RetTeamCloneData.users.Count > 0) && (this.RetTeamCloneData.users[0].userid == UserManager.Instance.UserInfo.charid));
        }

        /// <summary>
        /// A member counts as finished from finish 3 upward, so 4 also passes here, though IsPass
        /// needs exactly 3.
        /// </summary>
        public bool CheckIsFinish(Teamuser t)
        {
            return (t.finish >= 3);
        }

        /// <summary>
        /// True whenever the stored forbid flag is nonzero; SetJoinTeam flips this value through
        /// the server.
        /// </summary>
        public bool CheckIsJoin()
        {
            return (this.RetTeamCloneData.forbid != 0);
        }

        public bool CheckIsMine(Teamuser tu)
        {
            return (tu.userid == UserManager.Instance.UserInfo.charid);
        }

        /// <summary>
        /// Asks the server for a new team led by the given hero; CreateTeamHandler takes the reply.
        /// </summary>
        public void CreateTeam(int heroid)
        {
            reqNewTeam param = new reqNewTeam();
            param.heroid = heroid;
            DOAService.Instance.CallRemote<reqNewTeam>(Command.REQ_TEAM_NEW, param, Command.RET_TEAM_NEW, new Action<byte[]>(this.CreateTeamHandler));
        }

        /// <summary>
        /// On code 0 the new snapshot in main is stored and the panel opens; because teamid is now
        /// set, OpenTeamCustemsPanel picks the team view. Code 1 and all other codes each get their
        /// own tip.
        /// </summary>
        private void CreateTeamHandler(byte[] obj)
        {
            retNewTeam receivedData = ProtobufHelper.DeSerialize<retNewTeam>(obj);
            if (receivedData.retcode == 0)
            {
                this.UpdateRetTeamClone(receivedData.main);
                this.OpenTeamCustemsPanel(false, false);
            }
            else if (receivedData.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_3", new object[0]);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_4", new object[0]);
            }
        }

        /// <summary>
        /// Fills up to six battle slots from m_HeroDataList. A slot is used only when its
        /// FashionData is non-null, has HeroId above 0 and has an entry in m_DictFashion, and the
        /// attack, defence, hp and skill rate of the used slots are summed into totals.
        /// </summary>
        private void FightAction()
        {
            BaseRoleData[] mineData = new BaseRoleData[6];
            int heroCount = 0;
            double attack = 0.0;
            double defence = 0.0;
            double hp = 0.0;
            double skillRateSum = 0.0;
            string seat = string.Empty;
            for (int i = 0; i < 6; i++)
            {
                mineData[i] = null;
                if ((i < this.m_HeroDataList.Length) && ((this.m_HeroDataList[i] != null) && ((this.m_HeroDataList[i].HeroId > 0) && (this.m_DictFashion.ContainsKey(this.m_HeroDataList[i])))))
                {
                    if (!string.IsNullOrEmpty(seat))
                    {
                        seat = seat + "$";
                    }
                    // seat is built as index%userid pairs joined by $, so slots 0 and 2 held by
                    // users 11 and 22 give 0%11$2%22.
                    seat = seat + i + "%" + this.m_DictFashion[this.m_HeroDataList[i]].userid;
                    mineData[i] = new ServerHeroData(this.m_DictFashion[this.m_HeroDataList[i]]);
                    attack += mineData[i].GetStaticAttribute(AttributeType.attack);
                    defence += mineData[i].GetStaticAttribute(AttributeType.defence);
                    hp += mineData[i].GetStaticAttribute(AttributeType.hp);
                    skillRateSum += mineData[i].GetStaticAttribute(AttributeType.skill_little_rate);
                    heroCount++;
                }
            }
            double enemyHp = 0.0;
            double enemyAttack = 0.0;
            // The local member's finish count picks the factor set: 0 uses set 1, 1 uses set 2, 2
            // uses set 3. Any other value leaves enemy HP and attack at 0.
            if (this.GetMineTeamuser().finish == 0)
            {
                // Enemy HP for the first stage (finish == 0): average team attack times the
                // stage's daily_instance_hp1 factor, raised by the average skill_little_rate read
                // as a percent. Example: attack 3000 over 3 heroes, factor 2, skill rates summing
                // 30 gives 1000 * 2 * (0.1 + 1) = 2200. If no hero qualified, heroCount is 0 and every
                // average divides by zero.
                enemyHp = (((attack / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hp1) * (((skillRateSum / 100.0) / ((double) heroCount)) + 1.0));
                // Enemy attack is the average hp times the stage hero-number factor divided by
                // daily_instance_atk, plus the average defence. Example: hp 9000 over 3 heroes
                // gives 3000, times 2 and divided by 4 gives 1500, plus an average defence of 200
                // gives 1700.
                enemyAttack = (((hp / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hero_number1) / ((double) StaticData.GetData<CommonObj>(1).daily_instance_atk)) + (defence / ((double) heroCount));
            }
            else if (this.GetMineTeamuser().finish == 1)
            {
                enemyHp = (((attack / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hp2) * (((skillRateSum / 100.0) / ((double) heroCount)) + 1.0));
                enemyAttack = (((hp / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hero_number2) / ((double) StaticData.GetData<CommonObj>(1).daily_instance_atk)) + (defence / ((double) heroCount));
            }
            else if (this.GetMineTeamuser().finish == 2)
            {
                enemyHp = (((attack / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hp3) * (((skillRateSum / 100.0) / ((double) heroCount)) + 1.0));
                enemyAttack = (((hp / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hero_number3) / ((double) StaticData.GetData<CommonObj>(1).daily_instance_atk)) + (defence / ((double) heroCount));
            }
            BattleLoadingViewModel param = new BattleLoadingViewModel();
            param.type = 4;
            param.BattleType = BattleType.TeamCustoms;
            param.mineData = mineData;
            // The stage row is cur_stage plus finish plus 1. With cur_stage 3 and finish 1 this
            // reads CloneCustomObj 5, and its custom_id selects the CustomeLevelObj for the fight.
            param.levelObj = StaticData.GetData<CustomeLevelObj>(StaticData.GetData<CloneCustomObj>((this.RetTeamCloneData.cur_stage + this.GetMineTeamuser().finish) + 1).custom_id);
            param.hp = enemyHp;
            param.attack = enemyAttack;
            param.loadingSituation = UIRandomLoadingTools.LoadingSituation.Crone;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, param, false);
        }

        /// <summary>
        /// Counts team members with finish of 3 or more, using CheckIsFinish.
        /// </summary>
        public int GetFinishNum()
        {
            int finishNum = 0;
            foreach (Teamuser user in this.RetTeamCloneData.users)
            {
                if (this.CheckIsFinish(user))
                {
                    finishNum++;
                }
            }
            return finishNum;
        }

        /// <summary>
        /// Before any snapshot exists the red-dot flag decides. After that the mode shows as hot
        /// while the local player has not started, meaning finish is 0 or the player is missing
        /// from the list.
        /// </summary>
        public bool GetHot()
        {
            if (this.RetTeamCloneData == null)
            {
                return this.isHot;
            }
            return !this.HasPlan();
        }

        /// <summary>
        /// Scans the whole list and keeps the last entry matching the local charid; it returns null
        /// when the player is not in the team.
        /// </summary>
        public Teamuser GetMineTeamuser()
        {
            Teamuser user = null;
            foreach (Teamuser user2 in this.RetTeamCloneData.users)
            {
                if (user2.userid == UserManager.Instance.UserInfo.charid)
                {
                    user = user2;
                }
            }
            return user;
        }

        /// <summary>
        /// True only when the local player is in the list and has finish above 0; the loop stops at
        /// the first match.
        /// </summary>
        public bool HasPlan()
        {
            bool flag = false;
            using (List<Teamuser>.Enumerator enumerator = this.RetTeamCloneData.users.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Teamuser current = enumerator.Current;
                    if (current.userid == UserManager.Instance.UserInfo.charid)
                    {
                        flag = current.finish > 0;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Reads teamid from the snapshot, so it needs RetTeamCloneData to be set;
        /// OpenTeamCustemsPanel relies on it to choose a view.
        /// </summary>
        public bool HasTeam()
        {
            return (this.RetTeamCloneData.teamid != 0);
        }

        /// <summary>
        /// Handler that AddEvent registers for the red-dot data event. isHot needs both the stored
        /// red-dot state and the FunNightMareLevel unlock. The main view is notified only when the
        /// result is hot, so a false result sends nothing.
        /// </summary>
        private void InitRedDotState(SimpleEvent se)
        {
            string content = string.Empty;
            bool flag = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FunNightMareLevel, out content);
            this.isHot = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.TeamCustom) && flag;
            if (this.isHot)
            {
                SimpleEvent evt = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
                evt.data = new object[] { MainViewRedDotType.TrialRedDot };
                EventBus.Instance.Dispatch(evt);
            }
        }

        /// <summary>
        /// Starts as true, so a player missing from the list may still battle. Otherwise battle is
        /// allowed while finish is below 3.
        /// </summary>
        public bool IsCanBattle()
        {
            bool flag = true;
            using (List<Teamuser>.Enumerator enumerator = this.RetTeamCloneData.users.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Teamuser current = enumerator.Current;
                    if (current.userid == UserManager.Instance.UserInfo.charid)
                    {
                        flag = current.finish < 3;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Needs finish to equal 3 exactly, and a player missing from the list gives false.
        /// </summary>
        public bool IsPass()
        {
            bool flag = false;
            using (List<Teamuser>.Enumerator enumerator = this.RetTeamCloneData.users.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Teamuser current = enumerator.Current;
                    if (current.userid == UserManager.Instance.UserInfo.charid)
                    {
                        flag = current.finish == 3;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Asks the server to put the player into any open team with the given hero. Every failure
        /// code shares the single Tips_clone_12 message.
        /// </summary>
        public void JoinTeam(int heroid)
        {
            reqRapidJoin param = new reqRapidJoin();
            param.hero = heroid;
            DOAService.Instance.CallRemote<reqRapidJoin>(Command.REQ_TEAM_RAPID_JOIN, param, Command.RET_TEAM_RAPID_JOIN, new Action<byte[]>(this.JoinTeamHandler));
        }

        private void JoinTeamHandler(byte[] obj)
        {
            retRapidJoin receivedData = ProtobufHelper.DeSerialize<retRapidJoin>(obj);
            if (receivedData.retcode == 0)
            {
                this.UpdateRetTeamClone(receivedData.main);
                this.OpenTeamCustemsPanel(false, false);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_12", new object[0]);
            }
        }

        /// <summary>
        /// With a team, value is passed to the team view; without one, select is passed to the
        /// selection view. The unused flag is ignored.
        /// </summary>
        public void OpenTeamCustemsPanel(bool value, bool select)
        {
            if (this.HasTeam())
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamCustomsView, null, value);
            }
            else
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamCustomsSelectView, null, select);
            }
        }

        /// <summary>
        /// Sends an empty message; the reply handler decides which panel follows.
        /// </summary>
        public void QuitTeam()
        {
            retQuitTeam param = new retQuitTeam();
            DOAService.Instance.CallRemote<retQuitTeam>(Command.REQ_TEAM_OUT, param, Command.RET_TEAM_OUT, new Action<byte[]>(this.QuitTeamHandler));
        }

        /// <summary>
        /// On code 0 the returned snapshot replaces the stored one. Its teamid is then expected to
        /// be 0, so reopening the panel lands on the selection view.
        /// </summary>
        private void QuitTeamHandler(byte[] obj)
        {
            retQuitTeam receivedData = ProtobufHelper.DeSerialize<retQuitTeam>(obj);
            if (receivedData.retcode == 0)
            {
                this.UpdateRetTeamClone(receivedData.main);
                this.OpenTeamCustemsPanel(false, false);
            }
            else if (receivedData.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_5", new object[0]);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_6", new object[0]);
            }
        }

        /// <summary>
        /// Asks to swap the player's hero. A successful reply updates only the player's own member
        /// entry, not the whole snapshot.
        /// </summary>
        public void ReplaceHero(int heroid)
        {
            reqTeamModHero param = new reqTeamModHero();
            param.heroid = heroid;
            DOAService.Instance.CallRemote<reqTeamModHero>(Command.REQ_TEAM_MOD, param, Command.RET_TEAM_MOD, new Action<byte[]>(this.ReplaceHeroHandler));
        }

        /// <summary>
        /// Code 0 passes the returned member to UpdateRetTeamHero. Codes 1 and 2 each have their
        /// own tip, and all other codes share Tips_clone_14.
        /// </summary>
        private void ReplaceHeroHandler(byte[] obj)
        {
            retTeamModHero receivedData = ProtobufHelper.DeSerialize<retTeamModHero>(obj);
            if (receivedData.retcode == 0)
            {
                this.UpdateRetTeamHero(receivedData.hero);
            }
            else if (receivedData.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_8", new object[0]);
            }
            else if (receivedData.retcode == 2)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_13", new object[0]);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_14", new object[0]);
            }
        }

        /// <summary>
        /// Reply path for AcceptAddInvite. Code 0 stores chg and opens the chosen view with both
        /// flags true. Codes 1 to 6 show their own text, and any other code shows nothing.
        /// </summary>
        private void RetTeamAccptHandler(byte[] obj)
        {
            retAcceptJoin receivedData = ProtobufHelper.DeSerialize<retAcceptJoin>(obj);
            if (receivedData.retcode == 0)
            {
                this.UpdateRetTeamClone(receivedData.chg);
                this.OpenTeamCustemsPanel(true, true);
            }
            else if (receivedData.retcode == 1)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_88", new object[0]));
            }
            else if (receivedData.retcode == 2)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_89", new object[0]));
            }
            else if (receivedData.retcode == 3)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_90", new object[0]));
            }
            else if (receivedData.retcode == 4)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Tool_3258", new object[0]));
            }
            else if (receivedData.retcode == 5)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_21", new object[0]);
            }
            else if (receivedData.retcode == 6)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_91", new object[0]));
            }
        }

        /// <summary>
        /// Success only opens the result view; it does not change the snapshot, so team state is
        /// refreshed only by a later poll or request.
        /// </summary>
        private void RetTeamCustomsFinish(byte[] obj)
        {
            retTeamEnd receivedData = ProtobufHelper.DeSerialize<retTeamEnd>(obj);
            if (receivedData.retcode == 0)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamCustomsResultView, null);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_17", new object[0]);
            }
        }

        public void SetJoinTeam()
        {
            reqForbidTeam param = new reqForbidTeam();
            // Asks for the opposite of the current state: a nonzero forbid sends 0, and a forbid
            // of 0 sends 1.
            param.flag = !this.CheckIsJoin() ? 1 : 0;
            DOAService.Instance.CallRemote<reqForbidTeam>(Command.REQ_TEAM_RAPID_SET, param, Command.RET_TEAM_RAPID_SET, new Action<byte[]>(this.SetJoinTeamHandler));
        }

        /// <summary>
        /// Stores the flag the server echoes back rather than the one requested, so local state
        /// stays in line with the server.
        /// </summary>
        private void SetJoinTeamHandler(byte[] obj)
        {
            retForbidTeam receivedData = ProtobufHelper.DeSerialize<retForbidTeam>(obj);
            if (receivedData.retcode == 0)
            {
                this.RetTeamCloneData.forbid = receivedData.flag;
                EventBus.Instance.Dispatch(UpdateJoinEvent);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_7", new object[0]);
            }
        }

        /// <summary>
        /// Asks the server for battle data; the embattle screen opens only after the reply
        /// succeeds.
        /// </summary>
        public void StartBattle()
        {
            reqTeambt param = new reqTeambt();
            DOAService.Instance.CallRemote<reqTeambt>(Command.REQ_TEAM_BT, param, Command.RET_TEAM_BT, new Action<byte[]>(this.StartBattleHandler));
        }

        /// <summary>
        /// On success, builds a six-slot embattle model from the server's hero list. Slot i is
        /// filled only when the reply has an entry at i with typeID above 0. Each filled slot gets
        /// a new FashionData with the server's quality and power, and is linked to its source
        /// record in a local dictionary.
        /// </summary>
        private void StartBattleHandler(byte[] obj)
        {
            retTeambt receivedData = ProtobufHelper.DeSerialize<retTeambt>(obj);
            if (receivedData.retcode == 0)
            {
                DailyEmbattleModel model = new DailyEmbattleModel();
                model.EmbattleEnterType = EmbattleType.TEAM_CUSTOMS;
                model.HeroDataList = new FashionData[6];
                Dictionary<FashionData, offlineHeroData> dictFashion = new Dictionary<FashionData, offlineHeroData>();
                for (int index = 0; index < 6; index++)
                {
                    if ((index < receivedData.heros.Count) && (receivedData.heros[index].typeID > 0))
                    {
                        model.HeroDataList[index] = new FashionData(receivedData.heros[index].fashion);
                        model.HeroDataList[index].Quality = receivedData.heros[index].quality;
                        model.HeroDataList[index].Power = receivedData.heros[index].power;
                        // Dictionary.Add throws if two slots produce keys that compare equal.
                        dictFashion.Add(model.HeroDataList[index], receivedData.heros[index]);
                    }
                    else
                    {
                        model.HeroDataList[index] = null;
                    }
                }
                // Gene data is keyed by owner userid, and Add throws when two heroes from the same
                // user both carry a gene. The finished map replaces what HeroOfflineGeneManager
                // holds.
                Dictionary<ulong, herogenelist> geneDict = new Dictionary<ulong, herogenelist>();
                foreach (offlineHeroData hero in receivedData.heros)
                {
                    if (hero.gene != null)
                    {
                        geneDict.Add(hero.userid, hero.gene);
                    }
                }
                HeroOfflineGeneManager.Instance.SetData(geneDict);
                // The embattle view runs this later. It reads model.HeroDataList at that moment,
                // so it uses whatever slots the model holds then, and it uses the dictFashion
                // captured here instead of m_DictFashion. The stat sums, stage factor choice and
                // level lookup follow FightAction.
                model.FightAction = delegate
                {
                    BaseRoleData[] mineData = new BaseRoleData[6];
                    int heroCount = 0;
                    double attack = 0.0;
                    double defence = 0.0;
                    double hp = 0.0;
                    double skillRateSum = 0.0;
                    string seat = string.Empty;
                    for (int i = 0; i < 6; i++)
                    {
                        mineData[i] = null;
                        if ((i < model.HeroDataList.Length) && ((model.HeroDataList[i] != null) && ((model.HeroDataList[i].HeroId > 0) && (dictFashion.ContainsKey(model.HeroDataList[i])))))
                        {
                            if (!string.IsNullOrEmpty(seat))
                            {
                                seat = seat + "$";
                            }
                            seat = seat + i + "%" + dictFashion[model.HeroDataList[i]].userid;
                            mineData[i] = new ServerHeroData(dictFashion[model.HeroDataList[i]]);
                            attack += mineData[i].GetStaticAttribute(AttributeType.attack);
                            defence += mineData[i].GetStaticAttribute(AttributeType.defence);
                            hp += mineData[i].GetStaticAttribute(AttributeType.hp);
                            skillRateSum += mineData[i].GetStaticAttribute(AttributeType.skill_little_rate);
                            heroCount++;
                        }
                    }
                    double enemyHp = 0.0;
                    double enemyAttack = 0.0;
                    if (this.GetMineTeamuser().finish == 0)
                    {
                        // Same first-stage enemy HP formula as FightAction. Dividing by heroCount has
                        // no guard when no hero qualifies.
                        enemyHp = (((attack / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hp1) * (((skillRateSum / 100.0) / ((double) heroCount)) + 1.0));
                        enemyAttack = (((hp / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hero_number1) / ((double) StaticData.GetData<CommonObj>(1).daily_instance_atk)) + (defence / ((double) heroCount));
                    }
                    else if (this.GetMineTeamuser().finish == 1)
                    {
                        enemyHp = (((attack / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hp2) * (((skillRateSum / 100.0) / ((double) heroCount)) + 1.0));
                        enemyAttack = (((hp / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hero_number2) / ((double) StaticData.GetData<CommonObj>(1).daily_instance_atk)) + (defence / ((double) heroCount));
                    }
                    else if (this.GetMineTeamuser().finish == 2)
                    {
                        enemyHp = (((attack / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hp3) * (((skillRateSum / 100.0) / ((double) heroCount)) + 1.0));
                        enemyAttack = (((hp / ((double) heroCount)) * StaticData.GetData<CommonObj>(1).daily_instance_hero_number3) / ((double) StaticData.GetData<CommonObj>(1).daily_instance_atk)) + (defence / ((double) heroCount));
                    }
                    BattleLoadingViewModel param = new BattleLoadingViewModel();
                    param.type = 4;
                    param.BattleType = BattleType.TeamCustoms;
                    param.mineData = mineData;
                    // Looks up the stage row the same way FightAction does: cur_stage plus finish
                    // plus 1, then its custom_id.
                    param.levelObj = StaticData.GetData<CustomeLevelObj>(StaticData.GetData<CloneCustomObj>((this.RetTeamCloneData.cur_stage + this.GetMineTeamuser().finish) + 1).custom_id);
                    param.hp = enemyHp;
                    param.attack = enemyAttack;
                    param.loadingSituation = UIRandomLoadingTools.LoadingSituation.Crone;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, param, false);
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Embattle, model, false);
            }
            else if (receivedData.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_15", new object[0]);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_16", new object[0]);
            }
        }

        /// <summary>
        /// Main entry point: it fetches the full team snapshot, and the lambda carries value
        /// through so it serves as both panel flags.
        /// </summary>
        public void StartTeamCustoms(bool value = true)
        {
            reqTeamClone param = new reqTeamClone();
            DOAService.Instance.CallRemote<reqTeamClone>(Command.REQ_TEAM_INFO, param, Command.RET_TEAM_INFO, delegate (byte[] obj) {
                this.StartTeamCustomsHandler(obj, value);
            });
        }

        /// <summary>
        /// The reply is stored without any retcode check, so whatever the server sends becomes the
        /// snapshot before the panel opens.
        /// </summary>
        private void StartTeamCustomsHandler(byte[] obj, bool value)
        {
            this.UpdateRetTeamClone(ProtobufHelper.DeSerialize<retTeamClone>(obj));
            this.OpenTeamCustemsPanel(value, value);
        }

        /// <summary>
        /// Reports the end of a won battle; RetTeamCustomsFinish handles the reply.
        /// </summary>
        public void StopWinnerBattle()
        {
            reqTeamEnd param = new reqTeamEnd();
            DOAService.Instance.CallRemote<reqTeamEnd>(Command.REQ_TEAM_BT_END, param, Command.RET_TEAM_BT_END, new Action<byte[]>(this.RetTeamCustomsFinish));
        }

        /// <summary>
        /// Registers a repeating poll every 5 timer units and also polls once right away, so the
        /// first refresh does not wait a full interval. UnTimeUpdateTeam is its counterpart.
        /// </summary>
        public void TimeUpdateTeam()
        {
            TimerManager.Instance.Register(new Action(this.CallRemoteUpdateTeam), 5, true);
            this.CallRemoteUpdateTeam();
        }

        /// <summary>
        /// Stops the repeating poll that TimeUpdateTeam started; it passes a new delegate for the
        /// same method on this instance.
        /// </summary>
        public void UnTimeUpdateTeam()
        {
            TimerManager.Instance.UnRegister(new Action(this.CallRemoteUpdateTeam));
        }

        /// <summary>
        /// Replaces the snapshot reference as a whole with no merge, so any field missing from the
        /// new reply is gone.
        /// </summary>
        private void UpdateRetTeamClone(retTeamClone rtc)
        {
            this.RetTeamCloneData = rtc;
        }

        /// <summary>
        /// Swaps in the member entry whose userid matches and stops at the first hit. Listeners are
        /// told through UpdateHeroEvent even when no entry matched and nothing changed.
        /// </summary>
        private void UpdateRetTeamHero(Teamuser hero)
        {
            for (int i = 0; i < this.RetTeamCloneData.users.Count; i++)
            {
                if (this.RetTeamCloneData.users[i].userid == hero.userid)
                {
                    this.RetTeamCloneData.users[i] = hero;
                    break;
                }
            }
            EventBus.Instance.Dispatch(UpdateHeroEvent);
        }

        /// <summary>
        /// Must run before the red-dot data event fires; otherwise InitRedDotState never runs and
        /// isHot stays false.
        /// </summary>
        public void AddEvent()
        {
            EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", new Action<SimpleEvent>(this.InitRedDotState));
        }

        /// <summary>
        /// Creates the single instance on first access through the null-coalescing assignment.
        /// </summary>
        public static TeamCustomsManager Instance
        {
            get
            {
                return (_instance ?? (_instance = new TeamCustomsManager()));
            }
        }
    }
}
