/*
 * Shows one guild's row in the guild score ranking and, when tapped, fetches that guild's brief
 * info from the server and opens the guild detail panel with it. SetData stores the row in m_Data
 * and fills the badge, score, level, name and rank. The click sends a request keyed by
 * m_Data.con_id, and ResponseGuildInfo reads m_Data.rank again when the reply arrives. SetData
 * must therefore run before any click.
 */
namespace game.modules.ranking
{
	using DG.Tweening;
	using jalvonia.game.common;
	using Assets.Scripts.lib.superList;
	using jalvonia.game.common.manager;
	using jalvonia.game.common.network;
	using jalvonia.game.common.ui;
	using jalvonia.game.common.ui.model;
	using game.common;
	using game.modules.guild;
	using game.modules.guild.guildList;
	using MsgPb;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
    using utils;

    public class UIGuildGHZJFSubCell : SuperListCell
    {
		[UIChild("Image_list_ghzjf_icon")]
        private Image m_GuildIcon;
        [UIChild("Text_list_ghzjf_name")]
        private Text m_GuildNameText;
		[UIChild("Text_list_ghzjf_sjjf")]
        private Text m_GuildScoreText;
        [UIChild("Text_list_ghzjf_dj")]
        private Text m_GuildLevelText;
        [UIChild("Image_list_ghzjf_rank1")]
        private Image m_RankImg;
        [UIChild("Text_list_ghzjf_rank_num")]
        private Text m_RankText;

        /// <summary>
        /// Row from the last SetData; read again by the click and by the asynchronous reply
        /// handler.
        /// </summary>
        private RankConsortiaBattleScoreUnit m_Data;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            ReqRankListConsortiaBriefInfo req = new ReqRankListConsortiaBriefInfo();
            req.con_id = m_Data.con_id;
            DOAService.Instance.CallRemote<ReqRankListConsortiaBriefInfo>(Command.REQ_RANK_LIST_CONSORTIA_BRIEF_INFO, req, Command.RET_RANK_LIST_CONSORTIA_BRIEF_INFO, ResponseGuildInfo);
        }

        public override bool SetData(object data)
        {
            gameObject.SetActive(true);
            // data must be a RankConsortiaBattleScoreUnit: any other type or null leaves m_Data
            // null, and InitCell then throws on its first field read.
            m_Data = data as RankConsortiaBattleScoreUnit;

            InitCell();
            return base.SetData(data);
        }

        private void InitCell()
        {
            // The badge image is found through the static SocietyBadgeObj entry for con_icon;
            // SetNativeSize runs only inside the callback handed to the loader, not straight after
            // this call.
            TextureUtil.SetImageWithPng(this.m_GuildIcon.gameObject, StaticData.GetData<SocietyBadgeObj>(m_Data.con_icon).badge_icon, GameUIPath.GoodsIcon, () =>
            {
                this.m_GuildIcon.SetNativeSize();
            });
            this.m_GuildScoreText.text = m_Data.score.ToString();
            this.m_GuildLevelText.text = m_Data.con_lv.ToString();
            this.m_GuildNameText.text = m_Data.con_name;
            UITotalRankingListManager.SetRankInfo(true, m_Data.rank, m_RankImg, m_RankText);
        }

        private void ResponseGuildInfo(byte[] msg)
        {
            RetRankListConsortiaBriefInfo retData = ProtobufHelper.DeSerialize<RetRankListConsortiaBriefInfo>(msg);
            // Any nonzero retcode is a failure: an alert is shown and no panel opens.
            if (retData.retcode != 0)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_79"));
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDetailsModel dataModel = new GuildDetailsModel();
            dataModel.GuildData = null;
            dataModel.GuildRankData = retData.info;
            // The detail model takes a zero-based position while rank is one-based, so a guild
            // ranked 3 is passed as 2.
            dataModel.RankInTotalRanking = m_Data.rank - 1;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildDetailView, dataModel);
        }


    }
}
