/*
 * Holds the local player's own guild state on top of the general GuildData fields: guild progress,
 * personal contribution and liveness, impeachment, exchange, treasure hunt, guild battle, guild
 * boss and red packet counters. Most of it is filled in one pass by the protected SetData from a
 * RetConsortiaInfo reply, and protected setters keep other classes from writing those values. A
 * number of flags, lists and counters have public setters or are public fields, and SetData leaves
 * many of them untouched. Those keep whatever other code last wrote, across refreshes.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.guild.guildbattle;
using jalvonia.game.common.manager;
using game.modules.guild.guildTreasure.boss;
using MsgPb;
using game.modules.guild.guildbosslevel;

namespace game.modules.guild
{
    public class GuildManagerData : GuildData
    {
        #region properities
        /// <summary>
        /// Public flag that SetData never writes, so it keeps its value until other code changes
        /// it.
        /// </summary>
        public bool NeedShowGuildLevelUp { get; set; }
        /// <summary>
        /// 创建公会奖励
        /// </summary>
        public int CreateGuildPrize { get; protected set; }
        public int OpenLevel { get; protected set; }

        /// <summary>
        /// Backing field for HasGuild; it starts false and is written here only through the
        /// property's protected setter.
        /// </summary>
        private bool m_hasGuild = false;

        public bool HasGuild
        {
            get {
                return m_hasGuild;
            }
            protected set
            {
                m_hasGuild = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so reads before the first SetData return an empty list. SetData
        /// then assigns the message's train_skill list reference itself.
        /// </summary>
        private List<ConsortiaTrainSkillData> m_guildSkillList = new List<ConsortiaTrainSkillData>();
        public List<ConsortiaTrainSkillData> GuildSkillList
        {
            get
            {
                return m_guildSkillList;
            }
            protected set
            {
                m_guildSkillList = value;
            }
        }
        public int Exp { get; protected set; }
        public int TodayExp { get; protected set; }
        public int TodayContributePeople { get; protected set; }
        public int TodayContributeTimes { get; protected set; }
        public int GuildTodayTotalLiveness { get; protected set; }
        public int GuildTotalLiveness { get; protected set; }
        public int SelfTodayTotalLiveness { get; protected set; }
        public int SelfTotalLiveness { get; protected set; }

        /// <summary>
        /// One flag per daily contribution reward tier; it stays empty until SetData rebuilds it
        /// through GetContributeGiftType.
        /// </summary>
        private List<bool> m_guildContributeGiftType = new List<bool>();
        public List<bool> GuildContributeGiftType
        {
            get { return m_guildContributeGiftType; }
            protected set { m_guildContributeGiftType = value; }
        }


        public bool HasReadNotice { get; protected set; }
        public int ChangeNameTimes { get; protected set; }
        public UInt64 ImpeachmentId { get; protected set; }
        public string ImpeachmentName { get; protected set; }
        public bool HasImpeachment { get; protected set; }
        public bool NeedReview { get; protected set; }


        public int TodayRecruitTimes { get; protected set; }
        public int ViceChairmanNum { get; protected set; }
        public int EliteNum { get; protected set; }
        public int Position { get; protected set; }
        public bool HasLeave { get; protected set; }
        public int OldPosition { get; protected set; }
        public string Notice { get; protected set; }
        public int OldLevel { get; protected set; }
        public int SelfTodayContributeExp { get; protected set; }
        public int SelfTotalContributeExp { get; protected set; }
        public int AccelerateTimes { get; protected set; }
        public int BeAcceleratedTimes { get; protected set; }
        public int BattleIntegral { get; protected set; }
        public bool HasJoinBattle { get; protected set; }
        public bool WasInBattle { get; protected set; }
        public int LotteryTimes { get; protected set; }
        public int LotteryAwardTimes { get; protected set; }

        public int ExchangeTodayAskForCount { get; protected set; }
        /// <summary>
        /// True while today's ask-for count is below the daily limit read from CommonObj row 1 on
        /// every access. For example, a limit of 3 with 2 asks gives 3 - 2 = 1 &gt; 0, true; with 3
        /// asks it gives 0, false.
        /// </summary>
        public bool ExchangeCanAskFor
        {
            get
            {
                return StaticData.GetData<CommonObj>(1).guild_exchange_get_times - ExchangeTodayAskForCount > 0;
            }
        }
        public bool ExchangeHaveSendNotify { get; set; }
        /// <summary>
        /// 今日赠送过体力的玩家ID
        /// </summary>
        public List<UInt64> ExchangeTodaySendUser { get; protected set; }
        public bool HasGetPositionAward { get; protected set; }


        #region 公会野外猎宝个人操作

        protected TreasureBossBattle m_treasureBattleController;
        public int TodayTreasureBossChangeTimes { get; protected set; }
        public List<int> UnlockTreasureArea { get; protected set; }
        public int FreeTreasureAreaCount { get; protected set; }
        public int EndTreasureAreaCount { get; protected set; }
        public int EmptyTrainItemCount { get; protected set; }
        public List<int> EmptyTrainID { get; protected set; }
        public bool HasNewGuildTreasureAreaCanSearch { get; set; }
        /// <summary>
        /// Public list that SetData does not reset, so its contents persist across guild info
        /// refreshes.
        /// </summary>
        public List<int> IsTreasureHeros = new List<int>();
        public int AreaId { get; protected set; }
        public int StartHp { get; protected set; }
        public int LeftHp { get; protected set; }
        public int Round { get; protected set; }
        public MsgPb.RetConsortiaTreasureBattle BattleInfo { get; protected set; }
        /// <summary>
        /// Compares the current user's charid with the winner id of PvpManager's current AutoBtSeq.
        /// The result reflects whatever battle that manager holds at the moment of reading, not the
        /// stored BattleInfo.
        /// </summary>
        public bool IsWin
        {
            get { return UserManager.Instance.UserInfo.charid == jalvonia.game.modules.battle.pvp.PvpManager.Instance.AutoBtSeq.sucess_userid; }
        }
        #endregion

        #region 公会战个人操作

        /// <summary>
        /// SetData calls Init on this status on every refresh.
        /// </summary>
        public GuildBattleStatus BattleStatus;
        /// <summary>
        /// Cleared in place at the end of each SetData, so anyone holding this list sees it
        /// emptied.
        /// </summary>
        public List<int> ReportList = new List<int>();

        /// <summary>
        /// Stores the winner and loser names for the latest battle report; both properties have
        /// private setters, so this method is their only writer.
        /// </summary>
        public void SetGuildBattleReportInfo(string victory, string loser)
        {
            ReportVictoryName = victory;
            ReportLoserName = loser;
        }

        public string ReportVictoryName { get; private set; }
        public string ReportLoserName { get; private set; }

        #endregion


        // 公会战
        public bool HasEnsureBattlePositionChange { get; set; }
        /// <summary>
        /// These guild battle flags and counters have public setters and are not written by
        /// SetData.
        /// </summary>
        public bool HasBattleReport { get; set; }
        public bool HasFeatsAward { get; set; }
        public int CanGetFeatsAwardNum { get; set; }


        // 公会BBOSS
        public int BossLevelChallengeTimes { get; protected set; }
        /// <summary>
        /// Public boss battle state that SetData does not touch.
        /// </summary>
        public GuildBossLevelData GuildBossBattleData { get; set; }
        public bool IsGuildBossBattling { get; set; }

        /// <summary>
        /// SetData replaces this with the message's boss_mission_can_award list, so the initial
        /// empty list only matters before the first refresh.
        /// </summary>
        public List<int> BossLevelAward = new List<int>();

        #region 公会红包protected

        //红包
        public bool HaveRedPacket { get; protected set; }
        /// <summary>
        /// SetData fills none of the send and grab counters or red packet statuses below; it sets
        /// only HaveRedPacket.
        /// </summary>
        public int LeftSendRedPacketTimes { get; protected set; }
        public int SendRedPacketTotalTimes { get; protected set; }
        public int LeftGrabRedPacketTimes { get; protected set; }
        public int GrabRedPacketTotalTimes { get; protected set; }
        public RedPacketStatus GuildGoldReadPacketStatus { get; protected set; }
        public RedPacketStatus GuildDiamondReadPacketStatus { get; protected set; }
        public RedPacketStatus GuildSRPointReadPacketStatus { get; protected set; }
        /// <summary>
        /// SetData leaves these three public lists untouched, so their contents persist across
        /// refreshes.
        /// </summary>
        public List<HongbaoInfo> ListCanGrabGuildRedPacket = new List<HongbaoInfo>();
        public List<HongbaoInfo> ListCanGrabPersonalRedPacket = new List<HongbaoInfo>();
        public List<FormatText> ListHaveGrabbedRedPacket = new List<FormatText>();
        #endregion

        #endregion

        #region public&protected fun

        #region request data

        protected enum EGuildInfoRetcodeType
        {
            Success,
            NoGuild,
            NoGuildMember
        }

        protected enum GuildSkillType
        {
            Attack = 1,
            Defence,
            Hp,
            Sale
        }

        /// <summary>
        /// Copies a RetConsortiaInfo reply into the inherited GuildData fields and this class's own
        /// properties. It then resets per-refresh state: battle status through Init, the panel list
        /// and the report list. Properties not named here keep their previous values.
        /// </summary>
        protected void SetData(RetConsortiaInfo retConsortiaInfo)
        {
            ID = retConsortiaInfo.id;
            Exp = retConsortiaInfo.exp;
            TodayExp = retConsortiaInfo.today_exp;
            Icon = retConsortiaInfo.icon;
            Level = retConsortiaInfo.level;
            ApplyLevel = retConsortiaInfo.apply_level;
            Name = retConsortiaInfo.name;
            Introduce = retConsortiaInfo.introduce;
            CurrentPeopleCount = retConsortiaInfo.people_count;
            // Level 0 skips the table lookup and fixes capacity at 1. Any other level reads
            // people_num from that level's SocietyLevelObj row; level 3, for example, uses row 3.
            if (retConsortiaInfo.level == 0)
            {
                MaxPeopleCount = 1;
            }
            else
            {
                MaxPeopleCount = StaticData.GetData<SocietyLevelObj>(retConsortiaInfo.level).people_num;
            }
            Rank = retConsortiaInfo.rank;
            FightPower = retConsortiaInfo.force_value;
            TodayContributeTimes = retConsortiaInfo.player_today_contribute_times;
            TodayContributePeople = retConsortiaInfo.today_contribute_people;
            GuildTodayTotalLiveness = retConsortiaInfo.today_contribute;
            SelfTodayTotalLiveness = retConsortiaInfo.player_today_contribute;
            SelfTotalLiveness = retConsortiaInfo.player_total_contribute;
            GuildTotalLiveness = retConsortiaInfo.total_contribute;
            // Expands the contribute_award bit mask into one bool per reward tier.
            GuildContributeGiftType = GetContributeGiftType(retConsortiaInfo.contribute_award);
            HasReadNotice = retConsortiaInfo.has_read_notice;
            ChangeNameTimes = retConsortiaInfo.change_name_times;
            ImpeachmentId = retConsortiaInfo.impeachment_id;
            ImpeachmentName = retConsortiaInfo.impeachment_name;
            // Only exactly 1 counts as an active impeachment; 0 or any other number gives false.
            HasImpeachment = retConsortiaInfo.has_impeachment == 1;
            NeedReview = retConsortiaInfo.need_review;
            ViceChairmanNum = retConsortiaInfo.sub_chairman_count;
            EliteNum = retConsortiaInfo.elite_count;
            Position = retConsortiaInfo.position;
            OldPosition = retConsortiaInfo.old_position;
            HasLeave = retConsortiaInfo.has_leave;
            Notice = retConsortiaInfo.notice;
            TodayRecruitTimes = retConsortiaInfo.player_today_recruit_times;
            OldLevel = retConsortiaInfo.old_level;
            SelfTodayContributeExp = retConsortiaInfo.player_today_exp;
            SelfTotalContributeExp = retConsortiaInfo.player_total_exp;
            LeaderName = retConsortiaInfo.chairman_name;
            LeaderId = retConsortiaInfo.chairman_role_id;
            GuildSkillList = retConsortiaInfo.train_skill;
            HasJoinBattle = retConsortiaInfo.player_has_join_consortia_battle;
            WasInBattle = retConsortiaInfo.join_consortia_battle_match;
            LotteryTimes = retConsortiaInfo.lottery_times;
            LotteryAwardTimes = retConsortiaInfo.lottery_prize_times;
            ExchangeHaveSendNotify = retConsortiaInfo.player_has_exchange_send_notify;
            ExchangeTodayAskForCount = retConsortiaInfo.consortia_exchange_get_times;
            ExchangeTodaySendUser = retConsortiaInfo.consortia_exchange_send_userid;
            TodayTreasureBossChangeTimes = retConsortiaInfo.today_treasure_boss_change_times;
            UnlockTreasureArea = retConsortiaInfo.lock_treasure_area;
            FreeTreasureAreaCount = retConsortiaInfo.free_treasure_area_cnt;
            EndTreasureAreaCount = retConsortiaInfo.end_treasure_area_cnt;
            EmptyTrainItemCount = retConsortiaInfo.empty_train_item_cnt;
            BossLevelChallengeTimes = retConsortiaInfo.today_boss_challenge_times;
            BossLevelAward = retConsortiaInfo.boss_mission_can_award;
            BattleStatus.Init();
            HasGetPositionAward = retConsortiaInfo.has_award_position;
            HaveRedPacket = retConsortiaInfo.hongbao_red_point;
            // AddGuildPanel builds a new list on every read, so each refresh assigns a fresh list
            // and leaves any earlier list reference unchanged.
            AllGuildPanelVo = AddGuildPanel;
            ReportList.Clear();
        }
        #endregion

        /// <summary>
        /// 工会等级、活跃等对应奖励Bool值
        /// </summary>
        /// <param name="contributeAward"></param>
        /// <returns></returns>
        protected List<bool> GetContributeGiftType(int contributeAward)
        {
            // Bit i of contributeAward becomes entry i, and the list length equals the number of
            // SocietyDailyContributeObj rows. For example, 5 (binary 101) with three rows gives
            // true, false, true, and a set bit beyond the row count is ignored.
            List<bool> getContributeAward = new List<bool>();
            // Only the row count of this static table is used, not its contents.
            var count = StaticData.GetList<SocietyDailyContributeObj>();
            for (int i = 0; i < count.Count; i++)
            {
                getContributeAward.Add(((contributeAward >> i) & 1) == 1);
            }
            return getContributeAward;
        }

        /// <summary>
        /// Lists 15 guild panels in a fixed order and returns a new list instance on each read.
        /// </summary>
        private List<OpenPanelVO> AddGuildPanel
        {
            get
            {
                var openPanelVo = new List<OpenPanelVO>();
                openPanelVo.Add(ModuleVoAssemble.guildInfolView);
                openPanelVo.Add(ModuleVoAssemble.guildSceneView);
                openPanelVo.Add(ModuleVoAssemble.guildTreasureHuntBossView);
                openPanelVo.Add(ModuleVoAssemble.guildTreasureHuntInfo);
                openPanelVo.Add(ModuleVoAssemble.guildSkillView);
                openPanelVo.Add(ModuleVoAssemble.guildTreasureScene);
                openPanelVo.Add(ModuleVoAssemble.guildTrainCenter);
                openPanelVo.Add(ModuleVoAssemble.guildRedPacketEnterView);
                openPanelVo.Add(ModuleVoAssemble.guildRedPacketMainView);
                openPanelVo.Add(ModuleVoAssemble.guildLotteryView);
                openPanelVo.Add(ModuleVoAssemble.guildBattleView);
                openPanelVo.Add(ModuleVoAssemble.guildBattleLineUpView);
                openPanelVo.Add(ModuleVoAssemble.guildBossMainView);
                openPanelVo.Add(ModuleVoAssemble.guildBossFightView);
                openPanelVo.Add(ModuleVoAssemble.shopGuildExploitView);
                return openPanelVo;
            }
        }

        #endregion
        /// <summary>
        /// Null until the first SetData assigns it from AddGuildPanel.
        /// </summary>
        public List<OpenPanelVO> AllGuildPanelVo;
        public bool isChangeLeaderName;

        /// <summary>
        /// These public effect flags are never written by SetData, so they keep their values across
        /// refreshes.
        /// </summary>
        public bool HasPlayNormalBattleEffect;
        public bool HasPlayEliteBattleEffect;
        public bool HasPlayCommanderBattleEffect;
    }
}
