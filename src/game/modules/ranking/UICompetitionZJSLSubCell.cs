/*
 * Renders one ranking row from a TrialRankData: avatar, VIP level, floor count, score and name.
 * Ranks up to 3 show as an image and higher ranks as a number. The row turns itself active on
 * every SetData.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.ranking
{
	public class UICompetitionZJSLSubCell : SuperListCell
	{
		[UIChildAttribute("Image_list_zjsl_icon")]
		GameObject m_HeadIcon;
		[UIChildAttribute("Text_list_zjsl_name")]
		Text m_NameText;
		[UIChildAttribute("Text_list_zjsl_jf")]
		Text m_ScoreText;
		[UIChildAttribute("Text_list_zjsl_jrcs")]
		Text m_TodayFloorText;
		[UIChildAttribute("Image_list_zjsl_rank1")]
		Image m_RankImg;
		[UIChildAttribute("Text_list_zjsl_rank_num")]
		Text m_RankText;
		[UIChildAttribute("Text_list_zjsl_vip")]
		Text m_vip;

		TrialRankData data;

		void Awake()
		{
			this.InitAllChildren();
		}

		public override bool SetData(object _data)
		{
			data = _data as TrialRankData;
			InitView();
			return base.SetData(_data);
		}

		void InitView()
		{
			this.gameObject.SetActive(true);
			TextureUtil.SetImageWithPng(m_HeadIcon, data.headIcon, GameUIPath.GoodsIcon);

			// Ranks of 3 or less use the image name returned by ArenaData.GetRankImage, resized in
			// the load callback. Example: rank 4 instead shows the text "4".
			if (data.Rank <= 3)
			{
				m_RankImg.gameObject.SetActive(true);
				m_RankText.gameObject.SetActive(false);
				TextureUtil.SetImageWithPng(m_RankImg.gameObject, game.common.ArenaData.GetRankImage(data.Rank), GameUIPath.Common, () => { m_RankImg.SetNativeSize(); });
			}
			else
			{
				m_RankImg.gameObject.SetActive(false);
				m_RankText.gameObject.SetActive(true);
				m_RankText.text = data.Rank.ToString();
			}
			m_vip.text = data.vip.ToString();
			m_TodayFloorText.text = data.floorNum.ToString();
			m_ScoreText.text = data.score.ToString();
			m_NameText.text = data.Name.ToString();
		}
	}
}
