/*
 * Runs a ranking board of players with a score and a floor count, plus a panel for the local
 * player. InitView hides the template cell and the self panel, then sends the rank request. The
 * reply is stored on TrialManager. SetData reads it back and builds rankItemList, merging in the
 * local player's own score and floor. SetRank then binds that list and fills the self panel.
 * Clicking a row requests that user's detail and opens a detail panel, using the same
 * rankItemList, so row indexes refer to the list as last built.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.common;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using jalvonia.game.common.manager;
using game.modules.fashion;

namespace game.modules.ranking
{
	public class UICompetitionZJSLSubView : MonoBehaviour
	{
		[UIChild("Image_list_zjsl_fanwei")]
		private SuperList m_SuperList;

		[UIChild("Panel_list_animation")]
		private Animation m_ListAnimation;

		[UIChild("Panel_list_zjsl_cell")]
		private GameObject m_ListCell;
		
		[UIChild("Image_list_zjsl_icon_myself")]
		private GameObject m_SelfHeadIcon;

		[UIChild("Text_list_zjsl_name_myself")]
		private Text m_SelfNameText;

		[UIChild("Text_list_zjsl_jf_myself")]
		private Text m_SelfScoreText;
		
		[UIChild("Text_list_zjsl_jrcs_myself")]
		private Text m_SelfTodayFloorText;
		
		[UIChild("Image_list_zjsl_rank1_myself")]
		private Image m_SelfRankImg;
		[UIChild("Text_list_zjsl_rank_num_myself")]
		private Text m_SelfRankText;
		
		[UIChild("Text_zjsl_rank_wsb")]
		private GameObject m_NoRankObj;
		[UIChild("Btn_zjsl_ckjl")]
		private GameObject m_CkjlBtn;
		
		[UIChild("Text_zjsl_tips")]
		private Text m_TipsText;
		
		[UIChild("Panel_zjsl_myself")]
		private GameObject _mySelfRoot;

		[UIChild("Text_list_zjsl_vip_myself")] 
		private Text _myVip;

		List<TrialRankData> rankItemList = new List<TrialRankData>();
		private RetCliRank _rankData;


		private void Awake()
		{
			this.InitAllChildren();
			// Registered once per component in Awake; the list reports the clicked row's index
			// into rankItemList.
			m_SuperList.CellClickIndexHandle += CellClickIndexHandle;
		}

		void CellClickIndexHandle(int index)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

			reqDetail req = new reqDetail();
			// The index is read again inside the reply callback, so it refers to whatever row sits
			// at that position when the reply arrives.
			req.userid = rankItemList[index].userId;
			DOAService.Instance.CallRemote<reqDetail>(Command.REQ_DETAIL, req, Command.RET_DETAIL, msg =>
			{
				retDetail sizeInfo = ProtobufHelper.DeSerialize<retDetail>(msg);

				RankDetial data = new RankDetial();
				data.iconName = StaticData.GetData<UserHeadObj>(sizeInfo.icon).user_head_icon;
				data.vipLevel = sizeInfo.viplv;
				data.id = rankItemList[index].HeroId;
				data.lv = sizeInfo.level;
				data.name = rankItemList[index].Name;
				data.power = sizeInfo.power;
				data.rank = rankItemList[index].Rank.ToString();
				data.sign = sizeInfo.sign;
				data.integral = rankItemList[index].score;
				// An empty or null guild name falls back to a localized text.
				data.guild = !string.IsNullOrEmpty(sizeInfo.guildname)
				             ? sizeInfo.guildname
				             : TextCsv.Load("Localize_Text_Manual_Replace_116");

				
				// Each hero in the reply becomes one ArenaHeroData, kept in reply order.
				for (int i = 0; i < sizeInfo.heros.Count; i++)
				{
					ArenaHeroData heroData = new ArenaHeroData();
					heroData.heroID = sizeInfo.heros[i].hero;
					heroData.iconName = StaticData.GetData<HeroFashionObj>(sizeInfo.heros[i].fashion).icon;
					heroData.lv = sizeInfo.heros[i].lv;
					heroData.star =sizeInfo.heros[i].star;
					heroData.quality = sizeInfo.heros[i].quality;

					data.heroDataList.Add(heroData);
				}

				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialRankDetail, data);
			});

		}

		private void OnDisable()
		{
			// The list is emptied when hidden; showing the board again depends on InitView sending
			// a fresh request.
			m_SuperList.Clear();
		}

		// 排行榜信息初始化
		public void InitView()
		{
			m_ListCell.SetActive(false);

			// Kept hidden until the reply arrives, where it is shown again before the data is
			// filled.
			_mySelfRoot.SetActive(false);
			
			RequestZJSLRankInfo();
		}
		
		//网络协议 - 竞速勇者排行榜请求
		private void RequestZJSLRankInfo()
		{
			ReqCliRank req = new ReqCliRank();

			DOAService.Instance.CallRemote<ReqCliRank>(Command.REQ_CLIM_RANK, req, Command.RET_CLIM_RANK, (msg) =>
			{
				_mySelfRoot.SetActive(true);
				
				// Stored first because SetData reads the reply from TrialManager rather than from
				// this callback, and SetRank needs what SetData built.
				TrialManager.Instance.RankData = ProtobufHelper.DeSerialize<RetCliRank>(msg);

				SetData();
				SetRank();
			});
		}

		private void SetData()
		{
			_rankData = TrialManager.Instance.RankData;
			// Cleared so a repeated reply replaces the rows instead of appending to them.
			rankItemList.Clear();
			for (int i = 0; i < _rankData.items.Count; i++)
			{
				TrialRankData dt = new TrialRankData();
				dt.userId = _rankData.items[i].userid;
				// The first Rank is the server position plus one; SortRankList uses it as the last
				// tie-breaker.
				dt.Rank = i + 1;
				dt.HeroId = StaticData.GetData<UserHeadObj>(_rankData.items[i].icon).head_hero_id;
				dt.Name = _rankData.items[i].name;
				dt.floorNum = _rankData.items[i].floor;
				dt.score = _rankData.items[i].score;
				dt.headIcon = StaticData.GetData<UserHeadObj>(_rankData.items[i].icon).user_head_icon;
				dt.vip = _rankData.items[i].viplv;
				rankItemList.Add(dt);
			}

			//如果在50名之后,顶50显示自己
			if (_rankData.floor > 0 && _rankData.score > 0)
			{
				TrialRankData rankData = null;

				for (int i = 0; i < rankItemList.Count; i++)
				{
					if (rankItemList[i].userId == UserManager.Instance.UserInfo.charid)
					{
						rankData = rankItemList[i];
						break;
					}
				}

				if (rankData != null)
				{
					// The player's own figures overwrite the list entry, so the list is re-sorted
					// because the position may change.
					rankData.floorNum = _rankData.floor;
					rankData.score = _rankData.score;

					//顶名次
					SortRankList(rankItemList);

				}
				//在后50名,名字放在第五十个后面
				else
				{
					TrialRankData dt = new TrialRankData();
					dt.userId = UserManager.Instance.UserInfo.charid;
					// Rank gets rank_mine + 51, e.g. rank_mine 3 gives 54. That is above every
					// server row numbered 1 to 50, so on equal score and floor the player sorts
					// after them.
					dt.Rank = _rankData.rank_mine + 51;
					dt.HeroId = StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon).head_hero_id;
					dt.Name = UserManager.Instance.UserInfo.charname;
					dt.floorNum = _rankData.floor;
					dt.score = _rankData.score;
					dt.vip = (int) UserManager.Instance.UserInfo.vip_level;
					// Unlike server rows, this head icon comes from the hero's default fashion
					// config.
					dt.headIcon = FashionTools.GetHeroDefaultFashionFromConfig(dt.HeroId).HeadIcon;
					rankItemList.Add(dt);

					SortRankList(rankItemList);

					// Only the single last row is dropped. If the player sorted last, that row is
					// the player's, and rank_mine keeps its earlier value.
					if (rankItemList.Count > 50)
					{
						rankItemList.RemoveAt(rankItemList.Count - 1);
					}
				}
			}

			// Renumbers every row 1..n in sorted order and records the player's new 1-based
			// position in rank_mine.
			for (int i = 0; i < rankItemList.Count; i++)
			{
                rankItemList[i].Rank = i + 1;
                if (rankItemList[i].userId == UserManager.Instance.UserInfo.charid)
                {
                    _rankData.rank_mine = i + 1;
                }
            }
        }

		private void SetRank()
		{
			m_SuperList.SetData(rankItemList);
			// Scrolls the list back to its first row.
			m_SuperList.DisplayIndex(0);

			m_SelfNameText.text = UserManager.Instance.UserInfo.charname;

			m_SelfScoreText.text = _rankData.score.ToString();

			m_SelfTodayFloorText.text = _rankData.floor.ToString();

			_myVip.text = UserManager.Instance.UserInfo.vip_level.ToString();
			
			UserHeadObj headObj = StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon);

			TextureUtil.SetImageWithPng(m_SelfHeadIcon.gameObject, headObj.user_head_icon, GameUIPath.GoodsIcon);

			// Positions 1 to 3 show an image and later positions show the number as text; zero or
			// below shows the no-rank object instead.
			if (_rankData.rank_mine > 0)
			{
				m_NoRankObj.SetActive(false);

				if (_rankData.rank_mine == 1)
				{
					m_SelfRankImg.gameObject.SetActive(true);
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(false);

					// The image is sized to its texture only after the load callback fires.
					TextureUtil.SetImageWithPng(m_SelfRankImg.gameObject,"ranking_first",GameUIPath.Common,()=> 
					{
						m_SelfRankImg.SetNativeSize();
					});

				}
				else if (_rankData.rank_mine == 2)
				{
					m_SelfRankImg.gameObject.SetActive(true);
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(false);

					TextureUtil.SetImageWithPng(m_SelfRankImg.gameObject,"ranking_second",GameUIPath.Common,()=> 
					{
						m_SelfRankImg.SetNativeSize();
					});

				}
				else if (_rankData.rank_mine == 3)
				{
					m_SelfRankImg.gameObject.SetActive(true);
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(false);

					TextureUtil.SetImageWithPng(m_SelfRankImg.gameObject,"ranking_third",GameUIPath.Common,()=> 
					{
						m_SelfRankImg.SetNativeSize();
					});

				}
				else
				{
					m_SelfRankImg.gameObject.SetActive(false);    
					m_NoRankObj.SetActive(false);
					m_SelfRankText.gameObject.SetActive(true);
					m_SelfRankText.text = _rankData.rank_mine.ToString();
				}

			}
			else
			{
					m_SelfRankImg.gameObject.SetActive(false);
					m_SelfRankText.gameObject.SetActive(false);
				m_NoRankObj.SetActive(true);
            }

			m_ListAnimation.Play();
		}
		
		/// <summary>
		/// Orders by score descending, then floorNum descending, then Rank ascending. For example,
		/// two rows with score 10 and floors 5 and 7 put the floor-7 row first. The parameter hides
		/// the field of the same name, but the callers pass that field anyway.
		/// </summary>
		private void SortRankList(List<TrialRankData> rankItemList)
		{
			rankItemList.Sort((x, y) =>
			{
				if (x.score < y.score)
					return 1;
				else if (x.score == y.score)
				{
					if (x.floorNum < y.floorNum)
					{
						return 1;
					}
					else if (x.floorNum == y.floorNum)
					{
						if (x.Rank < y.Rank)
							return -1;
						else if (x.Rank == y.Rank)
							return 0;
						else
							return 1;
					}
					else
					{
						return -1;
					}
				}
				else
				{
					return -1;
				}
			});
		}
	}
}
