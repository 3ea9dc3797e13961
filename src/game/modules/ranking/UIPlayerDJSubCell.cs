/*
 * Shows one row of the player level ranking. SetData stores the row and fills the head icon, name,
 * level, guild name, VIP level and rank. A tap plays the button sound and asks
 * UITotalRankingListManager for that player's info by user_id, so SetData must run before any
 * click.
 */
namespace game.modules.ranking
{
	using jalvonia.game.common.manager;
	using game.common;
	using MsgPb;
	using Assets.Scripts.lib.superList;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	public class UIPlayerDJSubCell : SuperListCell
	{
		[UIChild("Image_list_dj_rank1")]
		private Image m_RankImg;
		[UIChild("Text_list_dj_rank_num")]
		private Text m_RankText;
		[UIChild("Text_list_dj_ssgh")]
		private Text m_GuildText;
		[UIChild("Image_list_dj_icon")]
		private GameObject m_HeadIcon;
		[UIChild("Text_list_dj_name")]
		private Text m_NameText;
		[UIChild("Text_list_dj_lv")]
		private Text m_LvText;
		[UIChild("Text_list_dj_vip")]
		private Text m_VipText;

		private RankUserLevelUnit m_Data;

		void Awake()
		{
			this.InitAllChildren();
		}

		public override void OnPointerClick(PointerEventData eventData)
		{
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			UITotalRankingListManager.Instance.RequestPlayerInfo(m_Data.user_id, false);
		}

		public override bool SetData(object data)
		{
			gameObject.SetActive(true);
			// A value of another type or null leaves m_Data null, and InitCell then throws on it.
			m_Data = data as RankUserLevelUnit;
			InitCell(m_Data);
			return base.SetData(data);
		}

		private void InitCell(RankUserLevelUnit data)
		{
			// The head image comes from the static UserHeadObj entry for user_icon; no callback is
			// passed, so unlike the guild cell no SetNativeSize follows the load.
			TextureUtil.SetImageWithPng(m_HeadIcon, StaticData.GetData<UserHeadObj>(data.user_icon).user_head_icon, GameUIPath.GoodsIcon, null);
			this.m_NameText.text = data.user_name;
			this.m_LvText.text = data.user_lv.ToString();
			this.m_GuildText.text = data.consortia_name;
			this.m_VipText.text = data.user_viplv.ToString();
			UITotalRankingListManager.SetRankInfo(true, data.rank, m_RankImg, m_RankText);
		}
	}
}
