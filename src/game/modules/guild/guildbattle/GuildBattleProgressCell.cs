/*
 * Fills one row of the guild battle progress list from a ConsortiaBattleListItem, with the
 * consortia_id side on the left and the rival side on the right. SetData reads the current battle
 * phase from GuildManager. For each position type (normal, elite, commander) it shows a plain
 * count while that phase has not started, and a formatted result once it has. GetMemCount reads
 * the per-position counts and returns 0 for a side whose guild id is 0; SetEmpty fills such a side
 * with placeholders. InitAllChildren in Awake must bind the labels before SetData runs.
 */
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using MsgPb;
using Text = UnityEngine.UI.Text;

namespace game.modules.guild.guildbattle
{
    public class GuildBattleProgressCell : SuperListCell
    {
        private ConsortiaBattleListItem m_data;

		[UIChild("Text_name_blue")]
        private Text m_textLeftGName;
		[UIChild("Text_name_red")]
        private Text m_textRightGName;
		[UIChild("Text_zjf_num_blue")]
        private Text m_textLeftTotalIntegral;
		[UIChild("Text_zjf_num_red")]
        private Text m_textRightTotalIntegral;
		[UIChild("Text_tt_num_blue")]
        private Text m_textLeftNomalCount;
		[UIChild("Text_tt_num_red")]
        private Text m_textRightNormalCount;
		[UIChild("Text_jy_num_blue")]
        private Text m_textLeftEliteCount;
		[UIChild("Text_jy_num_red")]
        private Text m_textRightEliteCount;
		[UIChild("Text_wz_num_blue")]
        private Text m_textLeftKingState;
		[UIChild("Text_wz_num_red")]
        private Text m_textRightKingState;

        /// <summary>
        /// Placeholder that SetEmpty writes into every numeric label of a side that has no guild.
        /// </summary>
        private readonly string m_emptyStr = "-----";

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(object _data)
        {
            this.m_data = _data as ConsortiaBattleListItem;
            var curStatus = GuildManager.Instance.BattleStatus.CurrentStatus;
            // A guild id of 0 marks a side with no guild: that side gets SetEmpty placeholders,
            // and GetMemCount reports 0 for it.
            if (this.m_data.consortia_id == 0)
            {
                this.SetEmpty(true);
            }
            else
            {
                this.m_textLeftGName.text = this.m_data.consortia_name;
                this.m_textLeftTotalIntegral.text = this.m_data.self_battle_score.ToString();
                if (curStatus < EGuildBattleType.EliteBattle)
                {
                    this.m_textLeftNomalCount.text = this.m_data.battle_position_count[1].ToString();
                }
            }
            if (this.m_data.rival_consortia_id == 0)
            {
                this.SetEmpty(false);
            }
            else
            {
                this.m_textRightGName.text = this.m_data.rival_consortia_name;
                this.m_textRightTotalIntegral.text = this.m_data.rival_battle_score.ToString();
            }
            // Counts are indexed by the numeric value of the position type. Both sides are read
            // before the phase decides which text to show.
            var count = this.GetMemCount(UIGuildBattlePeopleStatus.PositionType.BATTLE_POSITION_NORMAL, true);
            var rightCount = this.GetMemCount(UIGuildBattlePeopleStatus.PositionType.BATTLE_POSITION_NORMAL, false);
            // Before the normal phase the labels show bare member counts, for example 4 and 5.
            // From that phase on, each count goes through GetBattleCount into BattleText20.
            if (curStatus < EGuildBattleType.NormalBattle)
            {
                this.m_textLeftNomalCount.text = count.ToString();
                this.m_textRightNormalCount.text = rightCount.ToString();
            }
            else
            {
                this.m_textLeftNomalCount.text = string.Format(GuildTextConst.BattleText20, this.GetBattleCount(count, true));
                this.m_textRightNormalCount.text = string.Format(GuildTextConst.BattleText20, this.GetBattleCount(rightCount, true));
            }
            count = this.GetMemCount(UIGuildBattlePeopleStatus.PositionType.BATTLE_POSITION_ELITE, true);
            rightCount = this.GetMemCount(UIGuildBattlePeopleStatus.PositionType.BATTLE_POSITION_ELITE, false);
            // Before the elite phase, elite slots are shown against a fixed 3, so 2 members on the
            // left reads "2/3". From that phase on, both sides at 0 show BattleText24. Otherwise
            // each side gets BattleText21 with its own count first and the other side's count
            // second.
            if (curStatus < EGuildBattleType.EliteBattle)
            {
                this.m_textLeftEliteCount.text = string.Concat(count, "/", 3);
                this.m_textRightEliteCount.text = string.Concat(rightCount, "/", 3);
            }
            else
            {
                if (count == 0 && rightCount == 0)
                {
                    this.m_textLeftEliteCount.text = GuildTextConst.BattleText24;
                    this.m_textRightEliteCount.text = GuildTextConst.BattleText24;
                }
                else
                {
                    this.m_textLeftEliteCount.text = string.Format(GuildTextConst.BattleText21, this.GetBattleCount(count, true), this.GetBattleCount(rightCount, true));
                    this.m_textRightEliteCount.text = string.Format(GuildTextConst.BattleText21, this.GetBattleCount(rightCount, true), this.GetBattleCount(count, true));
                }
            }

            count = this.GetMemCount(UIGuildBattlePeopleStatus.PositionType.BATTLE_POSITION_COMMANDER, true);
            rightCount = this.GetMemCount(UIGuildBattlePeopleStatus.PositionType.BATTLE_POSITION_COMMANDER, false);
            // Commander works like elite with a single slot: "1/1" or "0/1" before the commander
            // phase. After that, a side with a commander shows BattleText25 and a side without one
            // shows BattleText26, unless both counts are 0.
            if (curStatus < EGuildBattleType.CommanderBattle)
            {
                this.m_textLeftKingState.text = string.Concat(count, "/", 1);
                this.m_textRightKingState.text = string.Concat(rightCount, "/", 1);
            }
            else
            {
                if (count == 0 && rightCount == 0)
                {
                    this.m_textLeftKingState.text = GuildTextConst.BattleText24;
                    this.m_textRightKingState.text = GuildTextConst.BattleText24;
                }
                else
                {
                    this.m_textLeftKingState.text = count > 0 ? GuildTextConst.BattleText25 : GuildTextConst.BattleText26;
                    this.m_textRightKingState.text = rightCount > 0 ? GuildTextConst.BattleText25 : GuildTextConst.BattleText26;
                }
            }
            // Base SetData runs last, after every label is written, and its result is returned.
            return base.SetData(_data);
        }

        /// <summary>
        /// Returns 0 for a side whose guild id is 0 without reading its count array, so an absent
        /// rival never indexes rival_battle_position_count.
        /// </summary>
        private int GetMemCount(UIGuildBattlePeopleStatus.PositionType type, bool isLeft)
        {
            if (isLeft)
            {
                if (this.m_data.consortia_id == 0)
                    return 0;
                return this.m_data.battle_position_count[(int)type];
            }
            else
            {
                if (this.m_data.rival_consortia_id == 0)
                    return 0;
                return this.m_data.rival_battle_position_count[(int)type];
            }
        }

        /// <summary>
        /// Counts of 0 or less come back as plain text. Positive counts are wrapped in a rich-text
        /// color tag, one color when isWin is true and another when it is false; for example, 3
        /// with isWin true becomes "3" inside the first tag.
        /// </summary>
        private string GetBattleCount(int count, bool isWin)
        {
            if (count <= 0)
                return count.ToString();
            if (isWin)
                return string.Concat("<color=#00ff00>", count, "</color>");
            return string.Concat("<color=#ff805e>", count, "</color>");
        }

        /// <summary>
        /// Writes BattleText24 as the side's name and m_emptyStr into its numbers. SetData still
        /// writes the count labels after this call, so for an empty side those placeholders are
        /// replaced by 0-based texts.
        /// </summary>
        public void SetEmpty(bool isLeft)
        {
            if (isLeft)
            {
                this.m_textLeftGName.text = GuildTextConst.BattleText24;
                this.m_textLeftTotalIntegral.text = m_emptyStr;
                this.m_textLeftNomalCount.text = m_emptyStr;
                this.m_textLeftEliteCount.text = m_emptyStr;
                this.m_textLeftKingState.text = m_emptyStr;
            }
            else
            {
                this.m_textRightGName.text = GuildTextConst.BattleText24;
                this.m_textRightTotalIntegral.text = m_emptyStr;
                this.m_textRightNormalCount.text = m_emptyStr;
                this.m_textRightEliteCount.text = m_emptyStr;
                this.m_textRightKingState.text = m_emptyStr;
            }
        }
    }
}
