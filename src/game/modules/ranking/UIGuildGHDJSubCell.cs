/*
 * Shows one guild in the guild-level board. SetData fills icon, name, chief, level and rank from a
 * RankConsortiaLevelUnit. A click requests that guild's brief info by con_id and, if the reply
 * succeeds, opens the guild detail panel.
 */
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using jalvonia.game.common.network;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;

namespace game.modules.ranking
{
	public class UIGuildGHDJSubCell : SuperListCell
	{
		[UIChild("Image_list_ghdj_icon")]
		private GameObject m_GuildIcon;
		[UIChild("Text_list_ghdj_name")]
		private Text m_GuildNameText;
		[UIChild("Text_list_ghdj_chief")]
		private Text m_GuildChiefText;
		[UIChild("Text_list_ghdj_dj")]
		private Text m_GuildLevelText;
		[UIChild("Image_list_ghdj_rank1")]
		private Image m_RankImg;
		[UIChild("Text_list_ghdj_rank_num")]
		private Text m_RankText;

		private RankConsortiaLevelUnit m_Data;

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
			this.gameObject.SetActive(true);
			// The row is kept so the click handler can send its con_id and rank.
			m_Data = data as RankConsortiaLevelUnit;
			InitCell(m_Data);
			return base.SetData(data);
		}

		private void InitCell(RankConsortiaLevelUnit data)
		{
			TextureUtil.SetImageWithPng(m_GuildIcon, StaticData.GetData<SocietyBadgeObj>(data.con_icon).badge_icon, GameUIPath.GoodsIcon);
			m_GuildChiefText.text = data.con_charman_name;
			m_GuildLevelText.text = data.con_lv.ToString();
			m_GuildNameText.text = data.con_name;

			// The shared helper chooses between a rank image and a rank number for the 1-based
			// rank.
			UITotalRankingListManager.SetRankInfo(true, data.rank, m_RankImg, m_RankText);
		}

		private void ResponseGuildInfo(byte[] msg)
		{
			RetRankListConsortiaBriefInfo info = ProtobufHelper.DeSerialize<RetRankListConsortiaBriefInfo>(msg);

			// A non-zero retcode only shows an alert; no sound plays and no panel opens.
			if (info.retcode != 0)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_79"));
				return;
			}

			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			//工会排行榜请求公会信息接口
			game.modules.guild.guildList.GuildDetailsModel model = new game.modules.guild.guildList.GuildDetailsModel();
			// No list data is passed; the panel gets the brief-info reply instead.
			model.GuildData = null;
			model.GuildRankData = info.info;
			// Converts the 1-based rank to a 0-based one, e.g. third place passes 2.
			model.RankInTotalRanking = m_Data.rank - 1;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildDetailView, model);
		}
	}
}
