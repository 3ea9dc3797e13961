/*
 * Shows one guild in the guild-power board. SetData takes a ListGuildData, passes it to a
 * UIGuildData on the same object if one is found, and fills the level, badge and rank. A click
 * opens the guild detail panel with that same data, with no server request.
 */
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.modules.guild;
using UnityEngine.EventSystems;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;

namespace game.modules.ranking
{
	public class UIGuildGHZDLSubCell : SuperListCell
	{
		[UIChild("Image_list_ghzdl_icon")]
		private Image m_GuildIcon;
		[UIChild("Text_list_ghzdl_name")]
		private Text m_GuildNameText;
		[UIChild("Text_list_ghzdl_chief")]
		private Text m_GuildChiefText;
		[UIChild("Text_list_ghzdl_zzdl")]
		private Text m_GuildPowerText;
		[UIChild("Image_list_ghzdl_rank1")]
		private Image m_RankImg;
		[UIChild("Text_list_ghzdl_rank_num")]
		private Text m_RankText;
		[UIChild("Text_list_ghzdl_dj")]
		private Text m_GuildLevel;
		[UIChild("this")]
		private UIGuildData m_guildData;

		private ListGuildData m_data;

		private void Awake()
		{
			this.InitAllChildren();
		}

		private void SetRank(int rank)
		{
			// Rank here is 0-based: 0, 1 and 2 map to a special-rank image, and from 3 the text
			// shows rank + 1, so 3 shows "4".
			m_RankText.gameObject.SetActive(rank >= 3);
			m_RankImg.gameObject.SetActive(rank < 3);
			if (rank < 3)
			{
				TextureUtil.SetImageWithPng(m_RankImg.gameObject, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)rank), GameUIPath.Common);
			}
			else
			{
				m_RankText.text = (rank + 1).ToString();
			}
		}

		public override bool SetData(object _data)
		{
			this.gameObject.SetActive(true);

			m_data = _data as ListGuildData;
			// For null or non-ListGuildData data, only the base call runs and the cell keeps its
			// previous contents.
			if (m_data == null)
			{
				return base.SetData(_data);
			}

			if (m_guildData != null)
			{
				m_guildData.SetInfo(m_data);
			}
			m_GuildLevel.text = m_data.Level.ToString();
			TextureUtil.SetImageWithPng(m_GuildIcon.gameObject, StaticData.GetData<SocietyBadgeObj>(m_data.Icon).badge_icon, GameUIPath.GoodsIcon, () =>
				{
					// The icon is sized to its texture once the load callback fires.
					m_GuildIcon.SetNativeSize();
				});
			SetRank(m_data.Rank);
			return base.SetData(_data);
		}

		public override void OnPointerClick(PointerEventData eventData)
		{
			GuildDebug.LogClientNomal("打开公会详细面板");
			game.modules.guild.guildList.GuildDetailsModel model = new game.modules.guild.guildList.GuildDetailsModel();

			model.GuildData = m_data;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildDetailView, model);
		}
	}
}
