/*
 * Keeps the client's view of a player's ladder matches and decides what the ladder UI shows for
 * each match. LadderRound wraps one race message. It reads the round index, the battle result and
 * the two sides from it, and works out a four-step client phase by comparing the manager's global
 * sub state with a per-round table. LadderRoundControl keeps the current run's rounds from
 * RetLadderMyRace, along with the win/lose tallies. It answers outcome, notice and lineup-window
 * questions. On each main or sub state change it refreshes every round's phase, sets
 * NeedUpdateRace and dispatches EvtRoundUpdated. LadderRoundRecordControl rebuilds a sorted review
 * list from RetLadderReviewSelfBtInfo and marks itself for another request once the main state
 * reaches End.
 */
using System;
using System.Collections.Generic;
using MsgPb;
using UnityEngine;

namespace game.modules.ladder
{
    public class LadderRound
    {
        /// <summary>
        /// The phase a round is in from the client's side, set only by UpdateSubstate; the Show and
        /// Hide methods below turn it into UI flags.
        /// </summary>
        public enum ClientRoundState
        {
            Prepare,
            Lock,
            Fight,
            Reward,
        }

        /// <summary>
        /// First and second entries of the message's sides list, reset on every Update, each null
        /// when the list is too short to hold it.
        /// </summary>
        public MsgPb.LadderMyRaceOneSide MySide;
        public MsgPb.LadderMyRaceOneSide OtherSide;

        /// <summary>
        /// The message last passed to Update. The getters below return -1, 0 or false while it is
        /// null instead of reading it.
        /// </summary>
        private MsgPb.LadderMyRace InnerData;
        /// <summary>
        /// Keyed by round index 0 to 12: keys 0 to 9 hold the e-rounds and keys 10 to 12 the
        /// c-rounds. Each array holds the round's beg, lock and end sub states, then the next
        /// round's beg. The last round uses the null sub state in that slot. UpdateSubstate reads
        /// the four positions in that order.
        /// </summary>
        private static readonly Dictionary<int, MsgPb.LadderSubState[]> RoundMap = new Dictionary<int,MsgPb.LadderSubState[]>()
        {
            {0, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound1_beg, LadderSubState.LadderSubState_eRound1_lock, LadderSubState.LadderSubState_eRound1_end, LadderSubState.LadderSubState_eRound2_beg }},
            {1, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound2_beg, LadderSubState.LadderSubState_eRound2_lock, LadderSubState.LadderSubState_eRound2_end, LadderSubState.LadderSubState_eRound3_beg }},
            {2, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound3_beg, LadderSubState.LadderSubState_eRound3_lock, LadderSubState.LadderSubState_eRound3_end, LadderSubState.LadderSubState_eRound4_beg }},
            {3, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound4_beg, LadderSubState.LadderSubState_eRound4_lock, LadderSubState.LadderSubState_eRound4_end, LadderSubState.LadderSubState_eRound5_beg }},
            {4, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound5_beg, LadderSubState.LadderSubState_eRound5_lock, LadderSubState.LadderSubState_eRound5_end, LadderSubState.LadderSubState_eRound6_beg }},
            {5, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound6_beg, LadderSubState.LadderSubState_eRound6_lock, LadderSubState.LadderSubState_eRound6_end, LadderSubState.LadderSubState_eRound7_beg }},
            {6, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound7_beg, LadderSubState.LadderSubState_eRound7_lock, LadderSubState.LadderSubState_eRound7_end, LadderSubState.LadderSubState_eRound8_beg }},
            {7, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound8_beg, LadderSubState.LadderSubState_eRound8_lock, LadderSubState.LadderSubState_eRound8_end, LadderSubState.LadderSubState_eRound9_beg }},
            {8, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound9_beg, LadderSubState.LadderSubState_eRound9_lock, LadderSubState.LadderSubState_eRound9_end, LadderSubState.LadderSubState_eRound10_beg}},
            {9, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_eRound10_beg, LadderSubState.LadderSubState_eRound10_lock, LadderSubState.LadderSubState_eRound10_end, LadderSubState.LadderSubState_cRound1_beg}},
            {10, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_cRound1_beg, LadderSubState.LadderSubState_cRound1_lock, LadderSubState.LadderSubState_cRound1_end, LadderSubState.LadderSubState_cRound2_beg}},
            {11, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_cRound2_beg, LadderSubState.LadderSubState_cRound2_lock, LadderSubState.LadderSubState_cRound2_end, LadderSubState.LadderSubState_cRound3_beg}},
            {12, new MsgPb.LadderSubState[]{LadderSubState.LadderSubState_cRound3_beg, LadderSubState.LadderSubState_cRound3_lock, LadderSubState.LadderSubState_cRound3_end, LadderSubState.LadderSubState_null}},
        };

        /// <summary>
        /// Goes through Update, so the phase and sides are set from the start; this means
        /// LadderManager.Instance must already exist.
        /// </summary>
        public LadderRound(MsgPb.LadderMyRace msg)
        {
            Update(msg);

        }

        /// <summary>
        /// Zero-based round index and the key for RoundMap, Get and GetRoundText. A server value of
        /// -1 is reported as 0, and -1 comes back only when there is no data.
        /// </summary>
        public int Round
        {
            get
            {
                if (InnerData == null)
                {
                    return -1;
                }
                if (InnerData.round == -1)
                {
                    return 0;
                }
                return InnerData.round;
            }
        }

        /// <summary>
        /// One-based form of Round: server round 3 gives 4. A server round of -1 gives 0, not 1, so
        /// it does not always equal Round + 1.
        /// </summary>
        public int RoundNumber
        {
            get
            {
                if (InnerData == null)
                {
                    return -1;
                }
                if (InnerData.round == -1)
                {
                    return 0;
                }

                return InnerData.round + 1;
            }
        }

        public ClientRoundState State
        {
            get;
            private set;
        }

        /// <summary>
        /// award_state 1 reads as true and anything else as false. The setter writes into the held
        /// message, so the next Update with a fresh message replaces it.
        /// </summary>
        public bool Rewarded
        {
            get
            {
                return InnerData != null ? InnerData.award_state == 1 : false;
            }

            set
            {
                InnerData.award_state = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Item id from the message, or 0 while no message is held.
        /// </summary>
        public int RewardID
        {
            get
            {
                return InnerData != null ? InnerData.award_item_id : 0;
            }
        }

        /// <summary>
        /// Win, Lose and Ready read battle_state as 1, 2 and 0, so at most one of them is true for
        /// a given message.
        /// </summary>
        public bool Win
        {
            get
            {
                return InnerData != null ? InnerData.battle_state == 1 : false;
            }
        }

        public bool Lose
        {
            get
            {
                return InnerData != null ? InnerData.battle_state == 2 : false;
            }
        }

        public bool Ready
        {
            get
            {
                return InnerData != null ? InnerData.battle_state == 0 : false;
            }
        }

        public int BattleID
        {
            get
            {
                return InnerData != null ? InnerData.battle_id : 0;
            }
        }

        /// <summary>
        /// InnerData must be assigned before UpdateSubstate, because the phase lookup reads Round
        /// from it.
        /// </summary>
        public void Update(MsgPb.LadderMyRace msg)
        {
            InnerData = msg;

            UpdateSubstate();

            // The guard conditions read as "list too short": an empty sides list gives two nulls,
            // and a one-entry list gives MySide only.
            MySide = 0 >= InnerData.sides.Count ? null : InnerData.sides[0];
            OtherSide = 1 >= InnerData.sides.Count ? null : InnerData.sides[1];
        }

        /// <summary>
        /// Can be called again without a new message: OnSubStateChanged does this for every held
        /// round when the global sub state moves.
        /// </summary>
        public void UpdateSubstate()
        {
            MsgPb.LadderSubState[] sub;
            // A Round outside 0 to 12 has no entry, and then State keeps whatever value it had.
            if (RoundMap.TryGetValue(Round, out sub))
            {
                MsgPb.LadderSubState current = LadderManager.Instance.SubState;
                // The <= and >= tests treat the numeric order of LadderSubState as time order. For
                // round 1, eRound2_lock gives Lock and eRound2_end gives Fight. eRound3_beg, which
                // is also round 2's Prepare, gives Reward.
                if (current <= sub[0])
                {
                    State = ClientRoundState.Prepare;
                }
                else if (current == sub[1])
                {
                    State = ClientRoundState.Lock;
                }
                else if (current == sub[2])
                {
                    State = ClientRoundState.Fight;
                }
                else if (current >= sub[3])
                {
                    State = ClientRoundState.Reward;
                }
            }
        }

        /// <summary>
        /// The VS panel covers Prepare and Lock. Fight and Reward both return false.
        /// </summary>
        public bool ShowVS()
        {
            return State == ClientRoundState.Prepare || State == ClientRoundState.Lock;
        }

        public bool ShowBZZ()
        {
            // Outside the Eliminate and Champion stages this is false whatever the round's phase.
            var main = LadderManager.Instance.MainState;
            if (main != LadderState.LadderState_Eliminate && main != LadderState.LadderState_Champion)
            {
                return false;
            }

            return State == ClientRoundState.Prepare; // 只在未锁定时显示
        }

        public bool ShowPlayAndShare()
        {
            return State == ClientRoundState.Reward;
        }

        /// <summary>
        /// HideWinLose and ShowFight are both true only in Fight, so the result stays hidden while
        /// the battle plays.
        /// </summary>
        public bool HideWinLose()
        {
            return State == ClientRoundState.Fight;
        }

        public bool ShowFight()
        {
            return State == ClientRoundState.Fight;
        }

        public bool ShowBox()
        {
            return State == ClientRoundState.Reward;
        }

        /// <summary>
        /// Same stage check as ShowBZZ, but Lock is accepted as well as Prepare.
        /// </summary>
        public bool ShowTime()
        {
            var main = LadderManager.Instance.MainState;
            return (State == ClientRoundState.Prepare || State == ClientRoundState.Lock)
                && (main == LadderState.LadderState_Eliminate || main == LadderState.LadderState_Champion);
        }

        /// <summary>
        /// Reads the global main and sub state, not this round's own, so every round shows the same
        /// countdown. A pair with no time config gives a zero span.
        /// </summary>
        public TimeSpan CD()
        {
            var main = LadderManager.Instance.MainState;
            var sub = LadderManager.Instance.SubState;
            var time = LadderManager.Instance.TimeSystem.Get(main, sub);
            if (time != null)
            {
                return time.TimeToEnd();
            }
            else
            {
                return new TimeSpan();
            }
        }

        /// <summary>
        /// One text key per round index 0 to 12; any other Round, including -1 for a round with no
        /// data, gives an empty string.
        /// </summary>
        public string GetRoundText()
        {
            switch (Round)
            {
                case 0:
                    return LadderManager.GetText("dwa_currency_39");
                case 1:
                    return LadderManager.GetText("dwa_currency_40");
                case 2:
                    return LadderManager.GetText("dwa_currency_41");
                case 3:
                    return LadderManager.GetText("dwa_currency_42");
                case 4:
                    return LadderManager.GetText("dwa_currency_43");
                case 5:
                    return LadderManager.GetText("dwa_currency_44");
                case 6:
                    return LadderManager.GetText("dwa_currency_45");
                case 7:
                    return LadderManager.GetText("dwa_currency_46");
                case 8:
                    return LadderManager.GetText("dwa_currency_47");
                case 9:
                    return LadderManager.GetText("dwa_currency_48");
                case 10:
                    return LadderManager.GetText("dwa_currency_49");
                case 11:
                    return LadderManager.GetText("dwa_currency_50");
                case 12:
                    return LadderManager.GetText("dwa_currency_51");
                default:
                    return string.Empty;
            }
        }
    }
    public class LadderRoundControl : LadderStateListener
    {
        /// <summary>
        /// Both names are event keys sent through EventBus.
        /// </summary>
        public const string EvtRoundUpdated = "LadderManager:RoundUpdated";
        public const string EvtNewRoundAdded = "LadderManager:NewRoundAdded";

        /// <summary>
        /// Supplies MainState, SubState and SignedUp, and is where this object is registered as a
        /// state listener.
        /// </summary>
        private LadderManager owner = null;

        /// <summary>
        /// 是否需要重新请求一次比赛数据. 比赛结束之后不再请求. (从服务器返回骶出错信息)
        /// </summary>
        public bool NeedUpdateRace = true;

        /// <summary>
        /// The end sub state of each of the 13 rounds. Entering one of these does not set
        /// NeedUpdateRace in OnSubStateChanged.
        /// </summary>
        private readonly static MsgPb.LadderSubState[] DontRequestRaceInfosFromServer = new MsgPb.LadderSubState[]
        {
            MsgPb.LadderSubState.LadderSubState_eRound1_end,
            MsgPb.LadderSubState.LadderSubState_eRound2_end,
            MsgPb.LadderSubState.LadderSubState_eRound3_end,
            MsgPb.LadderSubState.LadderSubState_eRound4_end,
            MsgPb.LadderSubState.LadderSubState_eRound5_end,
            MsgPb.LadderSubState.LadderSubState_eRound6_end,
            MsgPb.LadderSubState.LadderSubState_eRound7_end,
            MsgPb.LadderSubState.LadderSubState_eRound8_end,
            MsgPb.LadderSubState.LadderSubState_eRound9_end,
            MsgPb.LadderSubState.LadderSubState_eRound10_end,
            MsgPb.LadderSubState.LadderSubState_cRound1_end,
            MsgPb.LadderSubState.LadderSubState_cRound2_end,
            MsgPb.LadderSubState.LadderSubState_cRound3_end,
        };

        /// <summary>
        /// The null sub state plus the beg sub state of each round: the windows in which
        /// RefreshBuZhenView and CanBuZhen can return true.
        /// </summary>
        public readonly static MsgPb.LadderSubState[] CanBuZhenStates = new MsgPb.LadderSubState[]
        {
            LadderSubState.LadderSubState_null,
            LadderSubState.LadderSubState_eRound1_beg,
            LadderSubState.LadderSubState_eRound2_beg,
            LadderSubState.LadderSubState_eRound3_beg,
            LadderSubState.LadderSubState_eRound4_beg,
            LadderSubState.LadderSubState_eRound5_beg,
            LadderSubState.LadderSubState_eRound6_beg,
            LadderSubState.LadderSubState_eRound7_beg,
            LadderSubState.LadderSubState_eRound8_beg,
            LadderSubState.LadderSubState_eRound9_beg,
            LadderSubState.LadderSubState_eRound10_beg,
            LadderSubState.LadderSubState_cRound1_beg,
            LadderSubState.LadderSubState_cRound2_beg,
            LadderSubState.LadderSubState_cRound3_beg,
        };

        /// <summary>
        /// RoundList has to be created before Reset, because Reset clears it.
        /// </summary>
        public LadderRoundControl(LadderManager mgr)
        {
            owner = mgr;
            RoundList = new List<LadderRound>();

            owner.AddStateListener(this);

            Reset();
        }

        public List<LadderRound> RoundList
        {
            get;
            private set;
        }

        public LadderRound CurRound
        {
            get;
            private set;
        }

        public int Win
        {
            get;
            private set;
        }

        public int Lose
        {
            get;
            private set;
        }

        public int Score
        {
            get;
            private set;
        }

        public bool Out
        {
            get;
            private set;
        }

        /// <summary>
        /// Tallies are overwritten from the message. Entries already held are updated in place by
        /// list position, and entries at positions past the old count are appended. For example,
        /// with 3 held and 5 received, entries 0 to 2 are updated and 3 and 4 are added.
        /// </summary>
        public void Update(MsgPb.RetLadderMyRace msg)
        {
            Lose = msg.los_cnt;
            Win = msg.win_cnt;
            Score = msg.score;
            Out = msg.is_out == 1;

            int count = msg.races.Count;
            int oldCount = RoundList.Count;

            if (oldCount <= count)
            {
                for (int i = 0; i < oldCount; i++)
                {
                    RoundList[i].Update(msg.races[i]);
                }
            }

            int newCount = count - oldCount;
            for (int i = 0; i < newCount; i++)
            {
                var round = new LadderRound(msg.races[oldCount + i]);
                RoundList.Add(round);
            }

            // CurRound is the last entry by list position, not by Round. GetLast is the lookup by
            // highest Round.
            CurRound = RoundList.Count <= 0 ? null : RoundList[RoundList.Count - 1];

            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(EvtRoundUpdated);
        }

        /// <summary>
        /// Linear search that returns the first entry whose Round matches, or null. A race sent
        /// with round -1 reads as Round 0, so Get(0) can find it.
        /// </summary>
        public LadderRound Get(int nRound)
        {
            for (int i = 0; i < RoundList.Count; i++)
            {
                if (RoundList[i].Round == nRound)
                {
                    return RoundList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the entry with the highest Round; on a tie the earlier entry wins; null when the
        /// list is empty.
        /// </summary>
        public LadderRound GetLast()
        {
            LadderRound ret = null;

            for (int i = 0; i < RoundList.Count; i++)
            {
                if (ret == null)
                {
                    ret = RoundList[i];
                }
                else if (ret.Round < RoundList[i].Round)
                {
                    ret = RoundList[i];
                }
            }
            return ret;
        }

        /// <summary>
        /// True once the player is out or has won round index 12.
        /// </summary>
        public bool RoundFinished()
        {
            return Out || IsChampion();
        }

        /// <summary>
        /// Branch order matters because each later test would also hold for deeper runs. For
        /// example, an out player holding indices 0 to 10 who lost index 10 fails the runner-up and
        /// top-4 tests and gets the top-8 text. Every branch needs Out, so a player still in, or a
        /// champion, gets an empty string.
        /// </summary>
        public string GetFinishInfo()
        {
            string ret = string.Empty;
            if (IsRunUp())
            {
                ret = LadderManager.GetText("dwa_currency_63", Win, Lose);
            }
            else if (IsTop4())
            {
                ret = LadderManager.GetText("dwa_currency_62", Win, Lose);
            }
            else if (IsTop8())
            {
                ret = LadderManager.GetText("dwa_currency_61", Win, Lose);
            }
            else if (EndAtEliminate())
            {
                ret = LadderManager.GetText("dwa_currency_60", Win, Lose);
            }
            else if (Out)
            {
                ret = LadderManager.GetText("dwa_currency_60", Win, Lose);
            }
            return ret;
        }

        /// <summary>
        /// A champion must not be out and must hold a won entry for round index 12.
        /// </summary>
        public bool IsChampion()
        {
            if (Out)
            {
                return false;
            }

            var lastRound = Get(12);
            return lastRound != null && lastRound.Win;
        }

        /// <summary>
        /// IsRunUp, IsTop4 and IsTop8 each need Out and a lost entry for index 12, 11 or 10
        /// respectively.
        /// </summary>
        public bool IsRunUp()
        {
            if (Out)
            {
                var lastRound = Get(12);
                return lastRound != null && lastRound.Lose;
            }
            return false;
        }

        public bool IsTop4()
        {
            if (Out)
            {
                var round = Get(11);
                return round != null && round.Lose;
            }

            return false;
        }

        public bool IsTop8()
        {
            if (Out)
            {
                var round = Get(10);
                return round != null && round.Lose;
            }
            return false;
        }

        /// <summary>
        /// This counts held rounds, not indices. Ten or fewer entries means the player never
        /// reached index 10, the first championship round.
        /// </summary>
        public bool EndAtEliminate()
        {
            // An out player with more than ten entries gets false here and falls to the Out branch
            // of GetFinishInfo, which uses the same text.
            return Out && RoundList.Count <= 10;
        }

        /// <summary>
        /// With no current round the result is empty, whatever the stage.
        /// </summary>
        public string GetNotice()
        {
            if (CurRound == null)
            {
                return string.Empty;
            }

            // In Eliminate the notice shows the 1-based round number: Round 4 gives 5. Reward has
            // no case and falls through to an empty string.
            if (owner.MainState == MsgPb.LadderState.LadderState_Eliminate)
            {
                switch (CurRound.State)
                {
                    case LadderRound.ClientRoundState.Prepare:
                        return LadderManager.GetText("dwa_currency_68", (CurRound.Round + 1));
                    case LadderRound.ClientRoundState.Lock:
                        return LadderManager.GetText("dwa_currency_68", (CurRound.Round + 1));
                    case LadderRound.ClientRoundState.Fight:
                        return LadderManager.GetText("dwa_currency_69", (CurRound.Round + 1));
                }
            }
            else if (owner.MainState == MsgPb.LadderState.LadderState_Champion)
            {
                // In Champion the opponent's name fills the text, or an empty string when there is
                // no second side. Only indices 10 to 12 in Prepare, Lock or Fight give text.
                var enemy = CurRound.OtherSide == null ? string.Empty : CurRound.OtherSide.name;
                if (CurRound.Round == 10)
                {
                    switch (CurRound.State)
                    {
                        case LadderRound.ClientRoundState.Prepare:
                        case LadderRound.ClientRoundState.Lock:
                            return LadderManager.GetText("dwa_currency_70", enemy);
                        case LadderRound.ClientRoundState.Fight:
                            return LadderManager.GetText("dwa_currency_71", enemy);

                    }
                }
                if (CurRound.Round == 11)
                {
                    switch (CurRound.State)
                    {
                        case LadderRound.ClientRoundState.Prepare:
                        case LadderRound.ClientRoundState.Lock:
                            return LadderManager.GetText("dwa_currency_72", enemy);
                        case LadderRound.ClientRoundState.Fight:
                            return LadderManager.GetText("dwa_currency_73", enemy);

                    }
                }
                if (CurRound.Round == 12)
                {
                    switch (CurRound.State)
                    {
                        case LadderRound.ClientRoundState.Prepare:
                        case LadderRound.ClientRoundState.Lock:
                            return LadderManager.GetText("dwa_currency_74", enemy);
                        case LadderRound.ClientRoundState.Fight:
                            return LadderManager.GetText("dwa_currency_75", enemy);

                    }
                }
            }
            else
            {
                // Every main state other than Eliminate and Champion gets this one notice,
                // whatever the current round's phase.
                return LadderManager.GetText("dwa_currency_67");
            }
            return string.Empty;
        }

        private void Reset()
        {
            // Puts the rounds and tallies back to their state at construction; the constructor and
            // OnMainStateChanged call it.
            RoundList.Clear();
            CurRound = null;

            Win = 0;
            Lose = 0;
            Score = 0;
            Out = false;
        }

        // 大阶段改变
        public void OnMainStateChanged(MsgPb.LadderState old)
        {
            // Every main state change asks for race data again. Leaving the Eliminate and Champion
            // stages also clears the rounds and tallies and notifies listeners.
            NeedUpdateRace = true;
            var newState = owner.MainState;
            if (newState != MsgPb.LadderState.LadderState_Eliminate &&
                newState != MsgPb.LadderState.LadderState_Champion)
            {
                Reset();
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(EvtRoundUpdated);
            }
        }

        // 小阶段改变
        public void OnSubStateChanged(MsgPb.LadderSubState old)
        {
            // Each held round first recomputes its phase against the new global sub state.
            int i;
            for (i = 0; i < RoundList.Count; i++)
            {
                RoundList[i].UpdateSubstate();
            }

            bool needReqRace = true;
            var newSate = owner.SubState;
            for (i = 0; i < DontRequestRaceInfosFromServer.Length; i++)
            {
                if (newSate == DontRequestRaceInfosFromServer[i])
                {
                    needReqRace = false;
                    break;
                }
            }

            // Only sets the flag here and never clears it; a player who is out, or a move into an
            // end state, leaves it as it was.
            if (needReqRace && !Out)
            {
                NeedUpdateRace = true;
            }
            

            // Sent on every sub state change, whether or not new data was asked for.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(EvtRoundUpdated);
        }

        /// <summary>
        /// Unlike CanBuZhen, this needs SignedUp and ignores Out. During SignUp it is true only in
        /// a listed sub state.
        /// </summary>
        public bool RefreshBuZhenView()
        {
            if (!owner.SignedUp)
            {
                return false;
            }

            var main = owner.MainState;
            var sub = owner.SubState;

            if (main == LadderState.LadderState_SignUp || main == LadderState.LadderState_Eliminate || main == LadderState.LadderState_Champion)
            {
                for (int i = 0; i < CanBuZhenStates.Length; i++)
                {
                    if (sub == CanBuZhenStates[i])
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike RefreshBuZhenView, this does not check SignedUp and accepts any sub state during
        /// SignUp; once the player is out it is always false.
        /// </summary>
        public bool CanBuZhen()
        {
            if (Out)
            {
                return false;
            }

            var main = owner.MainState;
            if (main == LadderState.LadderState_SignUp)
            {
                return true;
            }

            var sub = owner.SubState;
            if (main == LadderState.LadderState_Champion || main == LadderState.LadderState_Eliminate)
            {
                for (int i = 0; i < CanBuZhenStates.Length; i++)
                {
                    if (CanBuZhenStates[i] == sub)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Each e-round's beg, lock and end states share one text key; c-rounds and every other sub
        /// state give an empty string.
        /// </summary>
        public string ZSCCurrentRound() 
        {
            switch (owner.SubState)
            {
                case LadderSubState.LadderSubState_eRound1_beg:
                case LadderSubState.LadderSubState_eRound1_lock:
                case LadderSubState.LadderSubState_eRound1_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_1");
                }
                case LadderSubState.LadderSubState_eRound2_beg:
                case LadderSubState.LadderSubState_eRound2_lock:
                case LadderSubState.LadderSubState_eRound2_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_2");
                }
                case LadderSubState.LadderSubState_eRound3_beg:
                case LadderSubState.LadderSubState_eRound3_lock:
                case LadderSubState.LadderSubState_eRound3_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_3");
                }
                case LadderSubState.LadderSubState_eRound4_beg:
                case LadderSubState.LadderSubState_eRound4_lock:
                case LadderSubState.LadderSubState_eRound4_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_4");
                }
                case LadderSubState.LadderSubState_eRound5_beg:
                case LadderSubState.LadderSubState_eRound5_lock:
                case LadderSubState.LadderSubState_eRound5_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_5");
                }
                case LadderSubState.LadderSubState_eRound6_beg:
                case LadderSubState.LadderSubState_eRound6_lock:
                case LadderSubState.LadderSubState_eRound6_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_6");
                }
                case LadderSubState.LadderSubState_eRound7_beg:
                case LadderSubState.LadderSubState_eRound7_lock:
                case LadderSubState.LadderSubState_eRound7_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_7");
                }
                case LadderSubState.LadderSubState_eRound8_beg:
                case LadderSubState.LadderSubState_eRound8_lock:
                case LadderSubState.LadderSubState_eRound8_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_8");
                }
                case LadderSubState.LadderSubState_eRound9_beg:
                case LadderSubState.LadderSubState_eRound9_lock:
                case LadderSubState.LadderSubState_eRound9_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_9");
                }
                case LadderSubState.LadderSubState_eRound10_beg:
                case LadderSubState.LadderSubState_eRound10_lock:
                case LadderSubState.LadderSubState_eRound10_end:
                {
                    return LadderManager.GetText("UI_DWAZSC2_10");
                }
                default:
                {
                    return string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Holds the player's finished-run review, kept apart from the live rounds in
    /// LadderRoundControl.
    /// </summary>
    public class LadderRoundRecordControl : LadderStateListener
    {
        public const string EvtRoundRecordChange = "LadderManager:RoundRecordChanged";
        private LadderManager owner = null;

        public LadderRoundRecordControl(LadderManager mgr)
        {
            // Starts true so the first view asks for the record.
            NeedUpdate = true;
            owner = mgr;
            owner.AddStateListener(this);
            RoundList = new List<LadderRound>();
        }

        public List<LadderRound> RoundList { get; private set; }
        public int Win { get; private set; }
        public int Lose { get; private set; }
        public int Score { get; private set; }
        public int Rank { get; private set; }
        public int GameRule { get; private set; }

        /// <summary>
        /// Set to true at construction and when the main state reaches End; set to false by
        /// ReqLadderRoundRecord.
        /// </summary>
        public bool NeedUpdate { get; private set; }

        /// <summary>
        /// Unlike LadderRoundControl.Update, the list is rebuilt from scratch on each message
        /// rather than merged.
        /// </summary>
        public void Update(MsgPb.RetLadderReviewSelfBtInfo msg)
        {
            Lose = msg.los_cnt;
            Win = msg.win_cnt;
            Score = msg.score;
            GameRule = msg.buff_id;
            Rank = msg.rank;

            RoundList.Clear();
            for (int i = 0; i < msg.races.Count; i++)
            {
                var round = new LadderRound(msg.races[i]);
                RoundList.Add(round);
            }

            // Ascending by Round: server rounds 2, 0 and 1 end up as 0, 1, 2. Subtraction is
            // enough because Round stays between -1 and the small server indices.
            RoundList.Sort((LadderRound r1, LadderRound r2) =>
            {
                return r1.Round - r2.Round;
            });

            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(EvtRoundRecordChange);
        }

        public void OnMainStateChanged(MsgPb.LadderState old)
        {
            var newState = owner.MainState;
            if (newState == MsgPb.LadderState.LadderState_End)
            {
                NeedUpdate = true;
            }
        }

        public void ReqLadderRoundRecord()
        {
            // The flag is cleared before the request goes out, so a repeat call made while a reply
            // is pending sees NeedUpdate false.
            NeedUpdate = false;
            owner.ReqReviewSelf(null);
        }

        /// <summary>
        /// The review list reacts only to main state changes, so nothing happens here.
        /// </summary>
        public void OnSubStateChanged(MsgPb.LadderSubState old)
        {

        }
    }
}
