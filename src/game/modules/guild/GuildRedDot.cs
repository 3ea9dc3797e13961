using System;
using game.common.timer;
using jalvonia.game.common.manager;
using game.common.manager;

namespace game.modules.guild
{
    /// <summary>
    /// The guild's red points, worked out from what GuildManager holds: one per guild function
    /// (an unlocked function with something to do or claim), the scene buttons that group them,
    /// and CheckGuildRedDot for the main view's guild button. Functions whose state the client
    /// does not keep (log, rank, skill research, shop) have no red point.
    /// </summary>
    public static class GuildRedDot
    {
        private static GuildManager Guild
        {
            get { return GuildManager.Instance; }
        }

        /// <summary>
        /// In a guild whose level reaches the function's unlock level (a function with no unlock
        /// level is open).
        /// </summary>
        public static bool CheckFuncIsUnlock(EGuildFuncType funcType)
        {
            if (!Guild.HasGuild)
            {
                return false;
            }
            int level;
            return !StaticConfig.DictGuildFuncUnlock.TryGetValue(funcType, out level) || level <= Guild.Level;
        }

        private static bool IsManagement
        {
            get
            {
                var position = (EGuildMBRPositionType)Guild.Position;
                return position == EGuildMBRPositionType.Leader || position == EGuildMBRPositionType.ViceChairman || position == EGuildMBRPositionType.Elite;
            }
        }

        #region 大厅

        /// <summary>
        /// A contribution is left today, or an activity chest is reached and not claimed.
        /// </summary>
        public static bool CheckGuildContributeAwards
        {
            get
            {
                if (!CheckFuncIsUnlock(EGuildFuncType.Contribute))
                {
                    return false;
                }
                if (Guild.TodayContributeTimes < StaticData.GetData<CommonObj>(1).society_contribute_time)
                {
                    return true;
                }
                for (int giftId = 1; giftId <= Guild.GuildContributeGiftType.Count; giftId++)
                {
                    if (!Guild.GuildContributeGiftType[giftId - 1]
                        && Guild.GuildTodayTotalLiveness >= GuildCommonUse.GetFinalContributeNeed(giftId, Guild.OldLevel))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The player may still ask for an exchange today, or has been asked.
        /// </summary>
        public static bool CheckGuildEXChange
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.ExChange) && (Guild.ExchangeCanAskFor || Guild.ExchangeHaveSendNotify); }
        }

        public static bool CheckGuildLog
        {
            get { return false; }
        }

        /// <summary>
        /// Applications wait for the leader or a vice leader.
        /// </summary>
        public static bool CheckGuildApply
        {
            get
            {
                var position = (EGuildMBRPositionType)Guild.Position;
                return Guild.HasGuild
                    && (position == EGuildMBRPositionType.Leader || position == EGuildMBRPositionType.ViceChairman)
                    && UserManager.Instance.UserInfo.consortia_apply_count > 0;
            }
        }

        public static bool CheckGuildInfo
        {
            get { return CheckGuildContributeAwards || CheckGuildEXChange || CheckGuildLog || CheckGuildApply; }
        }

        #endregion

        public static bool CheckGuildNotice
        {
            get { return Guild.HasGuild && !Guild.HasReadNotice && !string.IsNullOrEmpty(Guild.Notice); }
        }

        public static bool CheckGuildRank
        {
            get { return false; }
        }

        public static bool CheckGuildSTRC
        {
            get { return false; }
        }

        public static bool CheckGuildShop
        {
            get { return false; }
        }

        /// <summary>
        /// A training position is empty.
        /// </summary>
        public static bool CheckGuildTrainingCenter
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.TrainningCenter) && Guild.EmptyTrainItemCount > 0; }
        }

        /// <summary>
        /// A new treasure area can be searched.
        /// </summary>
        public static bool CheckGuildTreasure
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.Treasure) && Guild.HasNewGuildTreasureAreaCanSearch; }
        }

        #region 娱乐

        /// <summary>
        /// A free lottery draw is left today.
        /// </summary>
        public static bool CheckGuildLottery
        {
            get
            {
                return CheckFuncIsUnlock(EGuildFuncType.Lottery) && StaticData.IsIDExists<SocietyLevelObj>(Guild.Level)
                    && Guild.LotteryTimes < StaticData.GetData<SocietyLevelObj>(Guild.Level).lottery_free_num;
            }
        }

        /// <summary>
        /// A red packet can be grabbed or sent.
        /// </summary>
        public static bool CheckGuildRedPacket
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.RedPacketEnter) && Guild.HaveRedPacket; }
        }

        public static bool CheckGuildEntertainment
        {
            get { return CheckGuildLottery || CheckGuildRedPacket; }
        }

        #endregion

        #region 公会战

        /// <summary>
        /// During sign-up the guild has not joined; only the leader and vice leaders sign up.
        /// </summary>
        public static bool CheckGuildBattleSignUp
        {
            get
            {
                var position = (EGuildMBRPositionType)Guild.Position;
                return CheckFuncIsUnlock(EGuildFuncType.GuildBattle) && Guild.BattleStatus != null
                    && Guild.BattleStatus.CurrentStatus == EGuildBattleType.SignUp && !Guild.HasJoinBattle
                    && (position == EGuildMBRPositionType.Leader || position == EGuildMBRPositionType.ViceChairman);
            }
        }

        /// <summary>
        /// During preparation the battle positions changed and were not confirmed.
        /// </summary>
        public static bool CheckGuildBattleNeedLineUp
        {
            get
            {
                return CheckFuncIsUnlock(EGuildFuncType.GuildBattle) && Guild.BattleStatus != null
                    && Guild.BattleStatus.CurrentStatus == EGuildBattleType.Prepare && Guild.HasEnsureBattlePositionChange;
            }
        }

        public static bool CheckGuildBattleHaveNewReport
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.GuildBattle) && Guild.HasBattleReport; }
        }

        public static bool CheckGuildBattleFeatsAward
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.GuildBattle) && (Guild.HasFeatsAward || Guild.CanGetFeatsAwardNum > 0); }
        }

        public static bool CheckGuildBattle
        {
            get { return CheckGuildBattleSignUp || CheckGuildBattleNeedLineUp || CheckGuildBattleHaveNewReport || CheckGuildBattleFeatsAward; }
        }

        #endregion

        public static bool CheckSwimingPoolParty
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.Pool) && SwimmingManager.Instance.GetSwimmingRedDot(); }
        }

        #region 公会Boss

        /// <summary>
        /// Today is a boss day (society_open_date: 0 Sunday to 6 Saturday, 7 every day).
        /// </summary>
        public static bool CheckBossLevelIsOpen
        {
            get
            {
                if (!CheckFuncIsUnlock(EGuildFuncType.BossLevel))
                {
                    return false;
                }
                int today = (int)TimeUtils.GetTime(ServerTime.Instance.GetTime()).DayOfWeek;
                int[] openDate = StaticData.GetData<SocietyBossCommonObj>(1).society_open_date;
                for (int i = 0; i < openDate.Length; i++)
                {
                    if (openDate[i] == 7 || openDate[i] == today)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Now is inside the challenge hours (society_open_time: begin and end, "HH:MM").
        /// </summary>
        public static bool CheckGuildBossLevelTimes
        {
            get
            {
                string[] openTime = StaticData.GetData<SocietyBossCommonObj>(1).society_open_time;
                if (openTime.Length < 2)
                {
                    return true;
                }
                DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
                int now = time.Hour * 100 + time.Minute;
                int beginHour, beginMinute, endHour, endMinute;
                RightNoticeManager.ParseTime(openTime[0], out beginHour, out beginMinute);
                RightNoticeManager.ParseTime(openTime[1], out endHour, out endMinute);
                return beginHour * 100 + beginMinute <= now && now < endHour * 100 + endMinute;
            }
        }

        /// <summary>
        /// A challenge is left today.
        /// </summary>
        public static bool CheckGuildBossChallengeTimes
        {
            get { return Guild.BossLevelChallengeTimes < StaticData.GetData<SocietyBossCommonObj>(1).society_challenge_time; }
        }

        public static bool CheckGuildBossLevel
        {
            get { return CheckBossLevelIsOpen && CheckGuildBossLevelTimes && (CheckGuildBossChallengeTimes || Guild.BossLevelAward.Count > 0); }
        }

        #endregion

        /// <summary>
        /// A manager has not claimed today's position award.
        /// </summary>
        public static bool CheckGuildPositionAward
        {
            get { return CheckFuncIsUnlock(EGuildFuncType.GovernmentOfficial) && IsManagement && !Guild.HasGetPositionAward; }
        }

        /// <summary>
        /// The main view's guild button.
        /// </summary>
        public static bool CheckGuildRedDot
        {
            get
            {
                return Guild.HasGuild && (CheckGuildInfo || CheckGuildNotice || CheckGuildTrainingCenter || CheckGuildTreasure
                    || CheckGuildEntertainment || CheckGuildBattle || CheckSwimingPoolParty || CheckGuildBossLevel || CheckGuildPositionAward);
            }
        }
    }
}
