/*
 * Shows the arena ranking tab. InitView hides the list cell and the self panel and sends an
 * areaQyReq. The reply is stored on ArenaDataManager.Instance.RankData, and RetRankData reads it
 * back and turns each item into a RankData row ranked by its list position. Rows with a positive
 * icon are players and use their head's hero and reported power. Rows with icon 0 get a randomly
 * chosen NPC hero and NPC power from the arena config for that rank. InitSuperList binds the rows,
 * scrolls to the top and fills the self panel.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.modules.arena;
using game.modules.guild;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ranking
{
	public class UICompetitionJJCSubView : MonoBehaviour
	{
		#region UI

		[UIChildAttribute("Image_list_jjc_fanwei")]
		SuperList m_SuperList;
		[UIChildAttribute("Panel_list_animation")]
		Animation m_ListAnimation;
		[UIChildAttribute("Panel_list_jjc_cell")]
		GameObject m_ListCell;
		//左侧个人信息
		[UIChildAttribute("Image_list_jjc_icon_myself")]
		GameObject m_SelfHeadIcon;
		[UIChildAttribute("Text_list_jjc_name_myself")]
		Text m_SelfNameText;
		[UIChildAttribute("Text_list_jjc_zdl_myself")]
		Text m_SelfZdlText;
		[UIChildAttribute("Text_list_jjc_lv_myself")]
		Text m_SelfLvText;
		[UIChildAttribute("Image_list_jjc_rank1_myself")]
		Image m_SelfRankImg;
		[UIChildAttribute("Text_list_jjc_rank_num_myself")]
		Text m_SelfRankText;
		[UIChildAttribute("Text_jjc_rank_wsb")]
		GameObject m_NoRankObj;
		[UIChildAttribute("Panel_jjc_myself")]
		GameObject m_mySelfObj;
		[UIChildAttribute("Btn_jjc_ckjl")]
		GameObject m_CkjlBtn;
		[UIChildAttribute("Text_jjc_tips")]
		Text m_TipsText;
		[UIChildAttribute("Text_list_jjc_vip_myself")]
		Text m_myVip;
		#endregion


		areaQyRet rankData;
		/// <summary>
		/// This list is reused across replies and cleared at the start of RetRankData, so rows from
		/// an earlier reply never accumulate.
		/// </summary>
		List<RankData> rankItemList = new List<RankData>();

		void Awake()
		{
			this.InitAllChildren();
		}

		#region MyRegion

		void OnDisable()
		{
			m_SuperList.Clear();
		}

		#endregion
		public void InitView()
		{
			m_ListCell.SetActive(false);
			m_mySelfObj.SetActive(false);
			this.RequestJJCRankInfo();

		}

		void RequestJJCRankInfo()
		{
			areaQyReq req = new areaQyReq();
			DOAService.Instance.CallRemote<areaQyReq>(
				game.common.Command.REQ_AREA_RANK,
				req,
				game.common.Command.RET_AREA_RANK,
				(msg) =>
				{
					// The reply is stored on ArenaDataManager before RetRankData runs, because
					// RetRankData reads it from there instead of from msg.
					ArenaDataManager.Instance.RankData = ProtobufHelper.DeSerialize<areaQyRet>(msg);
					m_mySelfObj.SetActive(true);
					RetRankData();
				}
			);
		}

		void RetRankData()
		{
			rankData = ArenaDataManager.Instance.RankData;
			rankItemList.Clear();
			for (int i = 0; i < rankData.items.Count; i++)
			{
				RankData data = new RankData();
				// Rank comes from position in the reply: items[0] is rank 1, items[1] is rank 2,
				// and so on.
				data.Rank = i + 1;
				// An empty guild string falls back to the localized text for having no guild.
				data.Guild = !rankData.items[i].guild.Equals(string.Empty) ? rankData.items[i].guild : TextCsv.Load("Localize_Text_Manual_Replace_116");//没有加入公会;
                if (rankData.items[i].icon > 0)
				{
					data.HeroId = StaticData.GetData<UserHeadObj>(rankData.items[i].icon).head_hero_id;
					data.Power = rankData.items[i].power;
				}
				else
				{
					// Random.Range with int arguments excludes the upper bound, so n runs from 0
					// to Length-1. The chosen NPC hero can therefore change each time the list is
					// rebuilt.
					int n = Random.Range(0, ArenaData.GetAreaDataByRank(i + 1).npc_hero_id.Length);
					data.HeroId = ArenaData.GetAreaDataByRank(i + 1).npc_hero_id[n];
					data.Power = ArenaData.GetNpcPowerByRank(i + 1);
				}

				data.userId = rankData.items[i].userid;
				data.Name = rankData.items[i].name;
				data.Icon = rankData.items[i].icon;
				data.Vip = rankData.items[i].viplv;
				data.Level = rankData.items[i].lv;

				// Icon 0 rows use the default fashion head of the NPC hero, and other rows use
				// their UserHeadObj icon. This matches the split on Icon in the cell's click
				// handler.
				if (data.Icon == 0)
				{
					data.heroIconName = game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig(data.HeroId).HeadIcon;
				}
				else
				{
					data.heroIconName = StaticData.GetData<UserHeadObj>(data.Icon).user_head_icon;
				}

				rankItemList.Add(data);
			}

			InitSuperList();
            m_ListAnimation.Play();
		}

		void InitSuperList()
		{
			m_SuperList.SetData<RankData>(rankItemList);
			// DisplayIndex(0) shows the list starting from its first row.
			m_SuperList.DisplayIndex(0);

			//左侧个人信息
			m_myVip.text = UserManager.Instance.UserInfo.vip_level.ToString();
			m_SelfNameText.text = UserManager.Instance.UserInfo.charname;
			m_SelfZdlText.text = UserManager.Instance.GetPlayerFightPower().ToString();
			m_SelfLvText.text = !GuildManager.Instance.HasGuild ? TextCsv.Load("Localize_Text_Manual_Replace_116"): GuildManager.Instance.Name;//没有加入公会
            // The own head icon comes from the reply's icon field, while the name, power, VIP and
            // guild come from the local managers.
            UserHeadObj ud = StaticData.GetData<UserHeadObj>(rankData.icon);
			TextureUtil.SetImageWithPng(m_SelfHeadIcon, ud.user_head_icon, GameUIPath.GoodsIcon);
			// rank_self 1 to 3 gets a medal image and 4 or higher a number. Zero or less shows the
			// no-rank marker, with both the image and the text hidden.
			if (rankData.rank_self > 0)
			{
				m_NoRankObj.SetActive(false);
				if (rankData.rank_self == 1)
				{
					m_SelfRankImg.gameObject.SetActive(true);
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(false);
					TextureUtil.SetImageWithPng(m_SelfRankImg.gameObject,"ranking_first", GameUIPath.Common, () => { m_SelfRankImg.SetNativeSize(); });
				}
				else if (rankData.rank_self == 2)
				{
					m_SelfRankImg.gameObject.SetActive(true);
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(false);
					TextureUtil.SetImageWithPng(m_SelfRankImg.gameObject,"ranking_second", GameUIPath.Common, () => { m_SelfRankImg.SetNativeSize(); });
				}
				else if (rankData.rank_self == 3)
				{
					m_SelfRankImg.gameObject.SetActive(true);
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(false);
					TextureUtil.SetImageWithPng(m_SelfRankImg.gameObject,"ranking_third", GameUIPath.Common, () => { m_SelfRankImg.SetNativeSize(); });
				}
				else
				{
					m_SelfRankImg.gameObject.SetActive(false);
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(true);
					m_SelfRankText.text = rankData.rank_self.ToString();
				}
			}
			else
			{
				m_SelfRankImg.gameObject.SetActive(false);
				m_SelfRankText.gameObject.SetActive(false);
				m_NoRankObj.SetActive(true);
			}
		}
	}
}
