/*
 * Draws one row of the battle report list from a ConsortiaBattleReportItem. For each side, a
 * player counts as present only if the item is non-null with a nonzero role_id; otherwise the
 * empty placeholder shows instead of the player widget. Win or loss is judged from the own side,
 * and one marker lights for the battle position. The replay button asks the server for the fight
 * record, hands it to PvpManager, stores winner and loser names in GuildManager and starts a guild
 * battle playback.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using MsgPb;
using jalvonia.game.common.network;
using jalvonia.game.modules.battle.pvp;
using game.common;

namespace game.modules.guild.guildbattle
{
	/// <summary>
	/// 军团战（战报）单次战报Widget
	/// </summary>
    public partial class WidgetSingleReport : SuperListCell
    {
        /// <summary>
        /// 该单次数据
        /// </summary>
        private ConsortiaBattleReportItem m_data;

        /// <summary>
        /// 胜利标记
        /// </summary>
        [UIChildAttribute("Image_list_bg_win")]
        private GameObject m_objWinBack = null;

        /// <summary>
        /// 失败标记
        /// </summary>
        [UIChildAttribute("Image_list_bg_lose")]
        private GameObject m_objLoseBack = null;

        /// <summary>
        /// 角色数据
        /// </summary>
        [UIChildAttribute("Panel_myself")]
        private WidgetReportPlayerData m_selfGuildBattleReport = null;

        /// <summary>
        /// 敌方数据
        /// </summary>
        [UIChildAttribute("Panel_rival")]
        private WidgetReportPlayerData m_enemyGuildBattleReport = null;

        /// <summary>
        /// 角色数据
        /// </summary>
        [UIChildAttribute("Panel_self_none")]
        private GameObject m_objSelfNone = null;

        /// <summary>
        /// 敌方数据
        /// </summary>
        [UIChildAttribute("Panel_rival_none")]
        private GameObject m_objEnemyNone = null;

        /// <summary>
        /// 军团战士
        /// </summary>
        [UIChildAttribute("Panel_xfz")]
        private GameObject m_objSoldier = null;

        /// <summary>
        /// 军团战精英
        /// </summary>
        [UIChildAttribute("Panel_mjz")]
        private GameObject m_objElite = null;

        /// <summary>
        /// 军团战司令
        /// </summary>
        [UIChildAttribute("Panel_tsz")]
        private GameObject m_objCommander = null;

        /// <summary>
        /// 重播按钮
        /// </summary>
        [UIChildAttribute("btn_hf")]
        private GameObject m_btnRepeat = null;



        #region 重载方法

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <returns><c>true</c>, if data was set, <c>false</c> otherwise.</returns>
        /// <param name="_data">Data.</param>
        public override bool SetData(object _data)
        {
            // Data of another type leaves m_data null and skips all drawing, but base.SetData is
            // still called.
            m_data = _data as ConsortiaBattleReportItem;
            if (m_data != null)
            {
                // ------鼠标点击区域------
                m_objSelfNone.SetActive(m_data.self == null || m_data.self.role_id == 0);
                m_objEnemyNone.SetActive(m_data.rival == null || m_data.rival.role_id == 0);
                // 可查看战报
                m_btnRepeat.SetActive(m_data.self != null 
                    && m_data.self.role_id != 0 
                    && m_data.rival != null 
                    && m_data.rival.role_id != 0 
                    && m_data.battle_report_id > -1);
                // ------我方------
                m_selfGuildBattleReport.gameObject.SetActive(m_data.self != null && m_data.self.role_id != 0);
                if (m_data.self != null)
                {
                    // The win check compares winner_role_id with self's role_id. The last argument
                    // tells the widget that the opponent slot is empty, which feeds its score
                    // calculation. SetInfo is reached even when self.role_id is 0, and then
                    // returns early.
                    m_selfGuildBattleReport.SetInfo(m_data.self
                        , m_data.winner_role_id == m_data.self.role_id
                        , (EGuildBattlePosType)m_data.battle_position
                        , (m_data.rival == null || m_data.rival.role_id == 0));
                }
                // ------敌方------
                m_enemyGuildBattleReport.gameObject.SetActive(m_data.rival != null && m_data.rival.role_id != 0);
                if (m_data.rival != null)
                {
                    m_enemyGuildBattleReport.SetInfo(m_data.rival
                        , m_data.winner_role_id == m_data.rival.role_id
                        , (EGuildBattlePosType)m_data.battle_position
                        , (m_data.self == null || m_data.self.role_id == 0));
                }
                // ------胜负背景标识------
                m_objWinBack.SetActive(m_data.self != null && m_data.winner_role_id == m_data.self.role_id);
                m_objLoseBack.SetActive(m_data.self == null || m_data.winner_role_id != m_data.self.role_id);
                // Positions 1, 2 and 3 light the soldier, elite and commander markers
                // respectively; any other value lights none.
                m_objSoldier.SetActive(m_data.battle_position == 1);   // 战士
                m_objElite.SetActive(m_data.battle_position == 2);  // 精英
                m_objCommander.SetActive(m_data.battle_position == 3);  // 司令
            }
            return base.SetData(_data);
        }

        #endregion
        #region 按钮相应
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnRepeat).onClick = OnBtnRepeatClickedCallback;
        }

        /// <summary>
        /// 按钮[重播大战
        /// </summary>
        /// <param name="obj">Object.</param>
        private void OnBtnRepeatClickedCallback(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var msg = new MsgPb.RequestSocialFightReportData();
            // The button is visible only when the id is above -1, so the value cast to uint here
            // is not negative.
            msg.id = (uint)m_data.battle_report_id;
            DOAService.Instance.CallRemote<RequestSocialFightReportData>(game.common.Command.REQUEST_SOCIAL_FIGHT_REPORT_DATA, msg, game.common.Command.RESPONSE_SOCIAL_FIGHT, response =>
            {
                var data = ProtobufHelper.DeSerialize<MsgPb.ResponseSocialFight>(response);
                // The decoded sequence is handed to PvpManager with the own side's role_id, and
                // the names are stored before StartPvp runs last.
                PvpManager.Instance.AnalyzePvpData(data.seq, m_data.self.role_id);
                // The static record with key 1 supplies the custome_id passed to StartPvp.
                SocietyBattleCurrencyObj socialFightObjTmp = StaticData.GetData<SocietyBattleCurrencyObj>(1);
                #region ReportInfo
                // Names are passed winner first: (self, rival) when self won, otherwise (rival,
                // self).
                bool isLeftWin = false;
                if (m_data.winner_role_id == m_data.self.role_id)
                {
                    isLeftWin = true;
                }

                if (isLeftWin)
                {
                    GuildManager.Instance.SetGuildBattleReportInfo(m_data.self.name, m_data.rival.name);
                }
                else
                {
                    GuildManager.Instance.SetGuildBattleReportInfo(m_data.rival.name, m_data.self.name);
                }
                #endregion
                
                PvpManager.Instance.StartPvp(EBattleType.GuildBattle, UIRandomLoadingTools.LoadingSituation.CommonBattle,
                                             socialFightObjTmp.custome_id, true);
            });
        }

        #endregion
    }
}
