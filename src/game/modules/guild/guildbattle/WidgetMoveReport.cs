/*
 * Runs the scrolling broadcast of guild battle reports. AddReports keeps only the reports for the
 * current phase, turns each decided fight into a text line, appends lines not seen before, and
 * starts the Image_broadcast animation if it is not already playing. OneReportFinishMove, when
 * called, moves to the next line, wrapping back to the first, and replays the animation, so the
 * lines cycle. ReportReset and ReportStatusChange empty the queue.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using DG.Tweening;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbattle
{
    public class WidgetMoveReport : MonoBehaviour
    {
        [UIChild("Text_broadcast")]
        private Text m_textReport;
        [UIChild("this")]
        private Animation m_moveAnim;

        /// <summary>
        /// Set by PlayAnim and cleared only by ReportStatusChange. While it is true, AddReports
        /// appends lines without restarting the animation.
        /// </summary>
        private bool m_isPlaying;
        private int m_index;
        /// <summary>
        /// Queued lines. AddReports skips any string that is already present, so the list holds no
        /// duplicates.
        /// </summary>
        private List<string> m_listReport = new List<string>();

        public void ReportStatusChange()
        {
            // Unlike ReportReset, this also clears the playing flag and the index, so the next
            // AddReports that queues lines restarts from the first one.
            this.m_listReport.Clear();
            this.m_textReport.text = string.Empty;
            this.m_isPlaying = false;
            this.m_index = 0;
        }

        public void ReportReset()
        {
            // Leaves m_isPlaying and m_index as they are, so a running animation keeps going and
            // later lines are only appended.
            this.m_listReport.Clear();
            this.m_textReport.text = string.Empty;
        }

        public void AddReports(RetConsortiaBattleReportList battleReprot)
        {
            if (battleReprot == null)
                return;
            var listReport = this.GetReportsByBattleType(battleReprot);
            for (int i = 0; i < listReport.Count; i++)
            {
                // A fight whose winner_role_id matches neither side yields null and produces no
                // line.
                ConsortiaBattleReportRoleItem winRole = this.GetWinGuild(listReport[i]);
                string strReport = null;
                if (winRole == listReport[i].self)
                {
                    // The score comes from GuildCommonUse for the fight's position, with the last
                    // argument true when the loser's role_id is 0. BattleText15 names both sides;
                    // BattleText16 names only the winner when the loser slot is empty.
                    var score = GuildCommonUse.GetGuildBattleIntegral((EGuildBattlePosType)listReport[i].battle_position, true, listReport[i].rival.role_id == 0);
                    if (listReport[i].rival.role_id != 0)
                        strReport = string.Format(GuildTextConst.BattleText15, GuildManager.Instance.Name,
                            listReport[i].self.name,
                            battleReprot.rival_consortia_name,
                            listReport[i].rival.name, score);
                    else
                        strReport = string.Format(GuildTextConst.BattleText16, GuildManager.Instance.Name,
                            listReport[i].self.name,
                            score);
                }
                else if (winRole == listReport[i].rival)
                {
                    var score = GuildCommonUse.GetGuildBattleIntegral((EGuildBattlePosType)listReport[i].battle_position, true, listReport[i].self.role_id == 0);
                    if (listReport[i].self.role_id != 0)
                        strReport = string.Format(GuildTextConst.BattleText15, battleReprot.rival_consortia_name,
                            listReport[i].rival.name,
                            GuildManager.Instance.Name,
                            listReport[i].self.name, score);
                    else
                        strReport = string.Format(GuildTextConst.BattleText16, battleReprot.rival_consortia_name,
                            listReport[i].rival.name,
                            score);
                }
                if (string.IsNullOrEmpty(strReport))
                    continue;
                // Contains compares whole strings, so two fights that produce identical text
                // collapse into one line.
                if (this.m_listReport.Contains(strReport))
                    continue;
                this.m_listReport.Add(strReport);
            }
            if (this.m_isPlaying)
                return;
            // Starts only when idle, and then always restarts from the first queued line.
            if (this.m_listReport.Count > 0)
            {
                this.m_index = 0;
                this.PlayAnim();
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            this.m_textReport.text = string.Empty;
        }

        private void OnEnable()
        {
            // Re-enabling the object restarts the broadcast from the first line but leaves
            // m_isPlaying unchanged.
            if (this.m_listReport.Count > 0)
            {
                this.m_index = 0;
                this.m_textReport.text = this.m_listReport[m_index];
                this.m_moveAnim["Image_broadcast"].time = 0;
                this.m_moveAnim.Play("Image_broadcast");
            }
        }

        private void PlayAnim()
        {
            this.m_isPlaying = true;
            // The guard keeps the previous text when the index is past the end, for example after
            // ReportReset empties the list during playback.
            if (this.m_index < this.m_listReport.Count)
            {
                this.m_textReport.text = this.m_listReport[this.m_index];
            }
            // Rewinding the state's time to 0 makes Play run the clip from its start.
            this.m_moveAnim["Image_broadcast"].time = 0;
            this.m_moveAnim.Play("Image_broadcast");
        }

        private ConsortiaBattleReportRoleItem GetWinGuild(ConsortiaBattleReportItem report)
        {
            if (report.winner_role_id == report.self.role_id)
                return report.self;
            else if (report.winner_role_id == report.rival.role_id)
                return report.rival;
            return null;
        }

        /// <summary>
        /// Returns an empty list before the normal phase. Otherwise it keeps only items whose
        /// battle_position matches the phase: 1 for normal, 2 for elite, 3 for commander.
        /// </summary>
        private List<ConsortiaBattleReportItem> GetReportsByBattleType(RetConsortiaBattleReportList battleReport)
        {
            List<ConsortiaBattleReportItem> listReport = new List<ConsortiaBattleReportItem>();
            if (GuildManager.Instance.BattleStatus.CurrentStatus < EGuildBattleType.NormalBattle)
                return listReport;
            for (int i = 0; i < battleReport.items.Count; i++)
            {
                var item = battleReport.items[i];
                switch (GuildManager.Instance.BattleStatus.CurrentStatus)
                {
                    case EGuildBattleType.NormalBattle:
                        if (item.battle_position == 1)
                            listReport.Add(item);
                        break;
                    case EGuildBattleType.EliteBattle:
                        if (item.battle_position == 2)
                            listReport.Add(item);
                        break;
                    case EGuildBattleType.CommanderBattle:
                        if (item.battle_position == 3)
                            listReport.Add(item);
                        break;
                }
            }
            return listReport;
        }

        public void OneReportFinishMove()
        {
            // Advances and wraps around: with 3 lines, index 2 goes back to 0, so the lines cycle
            // for as long as this keeps being called.
            this.m_index++;
            if (this.m_index >= this.m_listReport.Count)
                this.m_index = 0;
            this.PlayAnim();
        }
    }
}
