/*
 * Renders one arena ranking row from a RankData and opens a detail panel when the row is tapped.
 * Ranks 1 to 3 get a fixed medal image, and higher ranks show a number. A tap on a row with a
 * positive Icon asks UITotalRankingListManager for the real player's info. Any other row is a
 * robot: an ArenaDetial is built from the arena config entry for that rank, including a lineup
 * parsed from formt_observe, and the detail panel is opened with it.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.modules.arena;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.ranking
{
	public class UICompetitionJJCSubCell : SuperListCell
	{
		[UIChildAttribute("Image_list_jjc_icon")]
		GameObject m_HeadIcon;
		[UIChildAttribute("Text_list_jjc_name")]
		Text m_NameText;
		[UIChildAttribute("Text_list_jjc_zdl")]
		Text m_ZdlText;
		[UIChildAttribute("Text_list_jjc_lv")]
		Text m_LvText;
		[UIChildAttribute("Image_list_jjc_rank1")]
		Image m_RankImg;
		[UIChildAttribute("Text_list_jjc_rank_num")]
		Text m_RankText;
		[UIChildAttribute("Text_list_jjc_vip")]
		Text m_vip;

		/// <summary>
		/// Assigned in SetData; both InitView and OnItemClick read it.
		/// </summary>
		RankData data;

		void Awake()
		{
			this.InitAllChildren();
		}


		public override bool SetData(object _data)
		{
			data = _data as RankData;
			InitView();
			return base.SetData(_data);
		}

		public override void OnPointerClick(PointerEventData eventData)
		{
			OnItemClick();
		}

		void InitView()
		{
			TextureUtil.SetImageWithPng(m_HeadIcon, data.heroIconName, GameUIPath.GoodsIcon);

			// Only positive ranks change the rank image and text.
			if (data.Rank > 0)
			{
				m_RankText.gameObject.SetActive(false);
				m_RankImg.gameObject.SetActive(true);
				if (data.Rank == 1)
				{
					// SetNativeSize runs in the load callback, so the medal takes the loaded PNG's
					// size.
					TextureUtil.SetImageWithPng(m_RankImg.gameObject,"ranking_first", GameUIPath.Common, () => { m_RankImg.SetNativeSize(); });
				}
				else if (data.Rank == 2)
				{
					TextureUtil.SetImageWithPng(m_RankImg.gameObject,"ranking_second", GameUIPath.Common, () => { m_RankImg.SetNativeSize(); });
				}
				else if (data.Rank == 3)
				{
					TextureUtil.SetImageWithPng(m_RankImg.gameObject,"ranking_third", GameUIPath.Common, () => { m_RankImg.SetNativeSize(); });
				}
				
				else
				{
					m_RankImg.gameObject.SetActive(false);
					m_RankText.gameObject.SetActive(true);
					m_RankText.text = data.Rank.ToString();
				}
			}

			// m_LvText shows the guild string here, not a level.
			m_LvText.text = data.Guild;
			m_NameText.text = data.Name;
			m_vip.text = data.Vip.ToString();
			m_ZdlText.text = data.Power.ToString();
		}

		void OnItemClick()
		{
			SoundPlay.Instance.PlayEffectByID((int)Audio_uiType.BTN_Commit);
			if (data.Icon > 0)
			{
				//因为接口一样，玩家头像ID，头像为0的默认显示排行榜的 npc_hero_id
				//头像不为0的才显示阵容信息
				UITotalRankingListManager.Instance.RequestPlayerInfo(data.userId, true);
			}
			else
			{
				// For robot rows, the level, first-attack flag and lineup come from the arena
				// config for this rank, and the head icon comes from the default fashion of
				// HeroId.
				AreaObj config = ArenaData.GetAreaDataByRank(data.Rank);

				ArenaDetial arenaData = new ArenaDetial();
				arenaData.iconName = FashionTools.GetHeroDefaultFashionFromConfig(data.HeroId).HeadIcon;
				// userID is 0 and the chat and friend buttons are turned off, because no player
				// stands behind this entry.
				arenaData.userID = 0;
				arenaData.rank = data.Rank.ToString();
				arenaData.name = data.Name;
				arenaData.lv = config.robot_level;
				arenaData.xianshou = config.robot_first_attack;
				arenaData.power = data.Power;
				arenaData.guild = TextCsv.Load("Localize_Text_Manual_Replace_116");//没有加入公会
				arenaData.sign =TextCsv.Load("UI_pvp_autograph");//未添加个性签名
				arenaData.isShowChatBtnAndAddFriendBtn = false;
				// formt_observe holds hero entries separated by '$', and each entry holds fields
				// separated by '%' in the order monster id, level, quality, star. Example:
				// "1001%30%4%5" gives monster 1001 at level 30, quality 4 and star 5.
				string[] heroList = config.formt_observe.Split('$');
				for (int i = 0; i < heroList.Length; ++i)
				{
					ArenaHeroData arenaHeroData = new ArenaHeroData();
					string[] heroData = heroList[i].Split('%');
                    // Entries with fewer than four fields are skipped. Convert.ToInt32 throws a
                    // FormatException on a non-numeric field.
                    if (heroData.Length >= 4)
                    {
                        int monsterID = System.Convert.ToInt32(heroData[0]);
                        // heroID comes from the monster's default fashion, while iconName comes
                        // from the fashion named by the MonsterObj's fashion_id.
                        arenaHeroData.heroID = FashionTools.GetMonsterDefaultFashionFromConfig(monsterID).HeroId;
                        arenaHeroData.lv = System.Convert.ToInt32(heroData[1]);
                        arenaHeroData.quality = System.Convert.ToInt32(heroData[2]);
                        arenaHeroData.star = System.Convert.ToInt32(heroData[3]);
                        MonsterObj monsterObj = StaticData.GetData<MonsterObj>(monsterID);
                        FashionData fashionData = new FashionData(monsterObj.fashion_id);
                        arenaHeroData.iconName = fashionData.HeadIcon;

                        arenaData.heroDataList.Add(arenaHeroData);
                    }
				}

				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaMainDetial, arenaData);
			}
		}

		void RetFromtData(byte[] msg)
		{
		}
	}
}
