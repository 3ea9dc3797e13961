/*
 * Works out the current guild battle phase from server time and static configuration. Init reads
 * each phase start time into a time-of-day threshold and caches a first phase. CurrentStatus
 * recomputes and re-caches the phase on every read, and GetCountDownTime counts down to the next
 * threshold using that cached phase. Which day it is inside a repeating cycle of battle days plus
 * rest days, counted from an offset opening date, decides whether the day is a rest day. The same
 * count also gives the season and round numbers.
 */
using System;
using game.common.timer;

namespace game.modules.guild.guildbattle
{
    public class GuildBattleStatus
    {
        private EGuildBattleType m_currentStatus;
        private long m_signUpTime;
        private long m_setPositionTime;
        private long m_normalBattleTime;
        private long m_eliteBattleTime;
        private long m_commanderTime;
        private long m_vacuoTime;

        public GuildBattleStatus()
        {
        }

        public EGuildBattleType CurrentStatus
        {
            get
            {
                // The time of day is rebuilt from only the hour, minute and second, then compared
                // with the thresholds as seconds since midnight.
                var  dateTime = TimeUtils.GetTime(ServerTime.Instance.GetTime());
                long time = TimeUtils.GetSecondsWithTime(dateTime.Second, dateTime.Minute, dateTime.Hour, 0, 0, 0);
                m_currentStatus = GetBattleStatus(time);
                return m_currentStatus;
            }
        }

        public int BattleSeason
        {
            get
            {
                CommonObj commonObj = StaticData.GetData<CommonObj>(1);
                // The cycle length is in seconds because OpenServerDays is in seconds. With 5
                // battle days and 2 rest days the cycle is 604800, so 700000 elapsed seconds gives
                // 700000 / 604800 + 1 = season 2.
                int dayCount = (commonObj.society_battle_round + commonObj.society_battle_rest) * 86400;
                int season = this.OpenServerDays / dayCount + 1;
                // Before the unlock day the elapsed time is negative, and a quotient of -1 or
                // lower is clamped to season 1.
                if (season <= 0)
                {
                    return 1;
                }
                else
                {
                    return season;
                }
            }
        }

        public int BattleRound
        {
            get
            {
                CommonObj commonObj = StaticData.GetData<CommonObj>(1);
                // The zero-based day index in the cycle becomes a one-based round, except for the
                // index equal to the battle-day count, which keeps that value. With 5 battle days
                // and 1 rest day, indexes 0 to 4 give rounds 1 to 5, and rest index 5 also shows
                // 5.
                int days = this.OpenServerDays / 86400 % (commonObj.society_battle_round + commonObj.society_battle_rest);
                if (days != commonObj.society_battle_round)
                {
                    days++;
                }
                else
                {
                    days = commonObj.society_battle_round;
                }

                // A negative elapsed time gives a negative remainder in C#, and the result is
                // clamped to round 1.
                if (days <= 0)
                {
                    return 1;
                }
                else
                {
                    return days;
                }
            }
        }

        public long GetCountDownTime(long currentTime)
        {
            // Uses the phase cached by the last Init call or CurrentStatus read, not a freshly
            // computed one.
            switch (m_currentStatus)
            {
                case EGuildBattleType.None:
                    // After the last threshold the target is tomorrow's sign-up. With sign-up at
                    // 36000 and the time at 80000, 36000 + 86400 - 80000 = 42400 seconds remain.
                    // Before sign-up the target is today's sign-up.
                    if (currentTime >= m_vacuoTime)
                    {
                        return m_signUpTime + 86400L - currentTime;
                    }
                    else
                    {
                        return m_signUpTime - currentTime;
                    }
                case EGuildBattleType.Resting:
                    // A rest day counts down to midnight.
                    return 86400L - currentTime;
                case EGuildBattleType.SignUp:
                    return m_setPositionTime - currentTime;
                case EGuildBattleType.Prepare:
                    return m_normalBattleTime - currentTime;
                case EGuildBattleType.NormalBattle:
                    return m_eliteBattleTime - currentTime;
                case EGuildBattleType.EliteBattle:
                    return m_commanderTime - currentTime;
                case EGuildBattleType.CommanderBattle:
                    return m_vacuoTime - currentTime;
                default:
                    return 0;
            }
        }

        private int OpenServerDays
        {
            get
            {
                // Both ends are cut to the zero hour of their day, and the opening point is moved
                // back one day so the opening day itself counts. The unlock day count is then
                // subtracted, so the result is in seconds and can be negative before unlock.
                long openServerTiem = TimeUtils.GetDateZeroHour(ServerTime.Instance.OpenServerTime - 86400);
                long currentTime = TimeUtils.GetDateZeroHour(ServerTime.Instance.GetTime());
                CommonObj commonObj = StaticData.GetData<CommonObj>(1);
                return (int)(currentTime - openServerTiem - SystemUnlockObj.GetGuildBattleUnlockDay * 86400);
            }
        }

        public DateTime CurrentTime
        {
            get; private set;
        }


        public void Init()
        {
            SocietyBattleCurrencyObj obj = StaticData.GetData<SocietyBattleCurrencyObj>(1);
            // Only the x component of each configured time pair is kept, as that phase's start
            // threshold.
            m_signUpTime = (long)GuildCommonUse.GetBattleTimes(obj.registration_time).x;
            m_setPositionTime = (long)GuildCommonUse.GetBattleTimes(obj.adjustment_time).x;
            m_normalBattleTime = (long)GuildCommonUse.GetBattleTimes(obj.pioneer_time).x;
            m_eliteBattleTime = (long)GuildCommonUse.GetBattleTimes(obj.reggie_time).x;
            m_commanderTime = (long)GuildCommonUse.GetBattleTimes(obj.command_time).x;
            m_vacuoTime = (long)GuildCommonUse.GetBattleTimes(obj.vacuum_time).x;

            var dateTime = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            long time = TimeUtils.GetSecondsWithTime(dateTime.Second, dateTime.Minute, dateTime.Hour, 0, 0, 0);
            m_currentStatus = this.GetBattleStatus(time);
        }

        private EGuildBattleType GetBattleStatus(long currentTime)
        {
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);

            // Only the day index equal to the battle-day count is a rest day; every other index
            // falls through to the time checks.
            int days = this.OpenServerDays / 86400 % (commonObj.society_battle_round + commonObj.society_battle_rest);
            if (days == commonObj.society_battle_round)
            {
                return EGuildBattleType.Resting;
            }
            else
            {
                // The checks run from the latest threshold down, which assumes the start times
                // increase from sign-up to the last threshold. Times before sign-up or after the
                // last threshold give None.
                if (currentTime >= m_vacuoTime) { return EGuildBattleType.None; }
                if (currentTime >= m_commanderTime) { return EGuildBattleType.CommanderBattle; }
                if (currentTime >= m_eliteBattleTime) { return EGuildBattleType.EliteBattle; }
                if (currentTime >= m_normalBattleTime) { return EGuildBattleType.NormalBattle; }
                if (currentTime >= m_setPositionTime) { return EGuildBattleType.Prepare; }
                if (currentTime >= m_signUpTime) { return EGuildBattleType.SignUp; }
                return EGuildBattleType.None;
            }
        }
    }
}
