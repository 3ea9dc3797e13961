/*
 * Draws one member slot of a team-clone team. A filled slot shows the member's head, stars, level,
 * quality pips, name and invite progress; an empty slot shows an add marker and placeholder name.
 * Awake finds every child by name and hides the optional parts. SetHeroData stores the member and
 * slot index, then redraws. Clicking the head acts by slot. An empty slot fetches the invite list
 * and opens the friend popup. The player's own slot opens the hero swap panel. Another member's
 * slot requests that player's info.
 */
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.modules.card;
using game.modules.equip;
using game.modules.fashion;
using game.modules.ranking;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsHeroView : MonoBehaviour
	{
		private GameObject[] _star;
		private Text Text_hero_icon_lv;
		private GameObject Image_hero_icon_frame ;
		/// <summary>
		/// Filled in reverse name order: index 0 is Image_hero_icon_star7 and index 6 is
		/// Image_hero_icon_star1.
		/// </summary>
		private List<GameObject> _starList;
		private GameObject Image_hero_icon;
		private GameObject Image_bg;
		private GameObject _heroAdd;
		private MsgPb.Teamuser _teamuser;
		/// <summary>
		/// Slot position; index 0 marks the team leader.
		/// </summary>
		private int _index;
		private GameObject Image_leader_tag;
		private GameObject Image_shuaxin_frame;
		private GameObject Panel_hero_head;
		private GameObject Text_icon_jindu1;
		private Text Text_icon_jindu_num1;
		private Text Text_icon_jindu_num2;
		private Text Text_icon_name1;
		private List<GameObject> _hero_quality_star_list;
		private GameObject Panel_hero_quality;
		void Awake()
		{

			/////////////////////////品阶显示
			Panel_hero_quality    = PublicTools.FindChild(gameObject, "Panel_hero_quality");
			// Six quality pips named Image_hero_quality1 to 6, stored at indices 0 to 5.
			_hero_quality_star_list = new List<GameObject>();
			for (int i=1; i<=6; i++)
			{
				_hero_quality_star_list.Add(PublicTools.FindChild(Panel_hero_quality, "Image_hero_quality"+i));
			}

			Text_icon_jindu1 = PublicTools.FindChild(gameObject, "Text_icon_jindu1");
			Text_icon_jindu_num1 = PublicTools.FindChild(gameObject, "Text_icon_jindu_num1").GetComponent<Text>();
			Text_icon_jindu_num2 = PublicTools.FindChild(gameObject, "Text_icon_jindu_num2").GetComponent<Text>();
			Text_icon_name1 = PublicTools.FindChild(gameObject, "Text_icon_name1").GetComponent<Text>();
			Panel_hero_head = PublicTools.FindChild(gameObject, "Panel_hero_head");
			Image_leader_tag = PublicTools.FindChild(gameObject, "Image_leader_tag");
			Image_shuaxin_frame = PublicTools.FindChild(gameObject, "Image_shuaxin_frame");
			Image_hero_icon_frame = PublicTools.FindChild(gameObject, "Image_hero_icon_frame");

			GameObject starObj = PublicTools.FindChild(gameObject, "Panel_hero_icon_star");
			_star = new  GameObject[7];
			for (int i =0; i< 7; i++)
			{
				_star[i] = PublicTools.FindChild(starObj, "Image_hero_icon_star"+(i+1));
				_star[i].SetActive(false);
			}
			Text_hero_icon_lv = PublicTools.FindChild(gameObject, "Text_hero_icon_lv").GetComponent<Text>();
			Text_hero_icon_lv.gameObject.SetActive(false);
			Image_hero_icon = PublicTools.FindChild(gameObject, "Image_hero_icon");
			Image_hero_icon.SetActive(false);
			Image_bg = PublicTools.FindChild(gameObject, "Image_bg");
			Image_bg.SetActive(false);
			_starList = new List<GameObject> ();
			for (int i = 7; i >= 1; i--)
			{
				GameObject j = PublicTools.FindChild(gameObject, "Image_hero_icon_star"+i);
				_starList.Add(j);
				j.SetActive(false);
			}
			_heroAdd = PublicTools.FindChild(gameObject, "Image_hero_add");
			_heroAdd.SetActive(false);

			UIEventListener.Get(Panel_hero_head).onClick = OnHeadClick;

		}

		void OnHeadClick(GameObject obj)
		{
			// A null member means an empty slot: fetch the invite list first so the friend popup
			// can show per-friend counts.
			if(_teamuser == null){
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
				reqTeamInvList retinvli = new reqTeamInvList();
				DOAService.Instance.CallRemote<reqTeamInvList>(common.Command.REQ_TEAM_INVITELIST, retinvli, common.Command.RET_TEAM_INVITELIST, RetTeamInvitelist);
			}else{
				SoundPlay.Instance.PlayEffectByID(35);
				// On the player's own slot, swapping is blocked once the stage is passed.
				// Otherwise the swap panel opens with the current hero, and the picked hero ID
				// goes to ReplaceHero.
				if(TeamCustomsManager.Instance.CheckIsMine(_teamuser))
				{
					if(TeamCustomsManager.Instance.IsPass())
					{
						AlertPup.Instance().AlertOfTextID("Tips_clone_1");
					}else{
						CardChangeModel cardChangeModel  = new CardChangeModel();

						cardChangeModel.EmbattleEnterType = EmbattleType.TEAM_CUSTOMS;
						cardChangeModel.sortType = Assets.Scripts.game.modules.DailyActivity.SortType.TeamCustoms;
						cardChangeModel.AllEmbattleHeroIdList = new List<int>{_teamuser.hero};
						cardChangeModel.GetHeroIdAction = (int heroId)=>
						{
							TeamCustomsManager.Instance.ReplaceHero(heroId);
						};
							
						DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.CardChangeNew, cardChangeModel);
					}
				}else{
					// Any other member's slot opens that player's info.
					UITotalRankingListManager.Instance.RequestPlayerInfo(_teamuser.userid);
				}
			}
		}
		void RetTeamInvitelist(byte[] obj)
		{
			// The response becomes the friend popup's model, where it supplies each friend's
			// invite count.
			retTeamInvList bhii = ProtobufHelper.DeSerialize<retTeamInvList> (obj);
			teamcustoms.TeamCustomsFriendViewModel model = new teamcustoms.TeamCustomsFriendViewModel ();
			model.tril = bhii;
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamCustomsFriendView,model);
		}
		
		void RetFromtData(byte[] msg)
		{
		}
		/// <summary>
		/// Pass null for an empty slot; index 0 shows the leader tag.
		/// </summary>
		public void SetHeroData(MsgPb.Teamuser t,int index)
		{
			_teamuser = t;
			_index  = index;
			RefreshUi();
		}
		/// <summary>
		/// Refreshs the ui..
		/// </summary>
		void RefreshUi()
		{
			//上阵英雄  
			if(null != _teamuser)
			{
				HeroObj _teamHeroCSVData = StaticData.GetData<HeroObj>(_teamuser.hero);
				Image_leader_tag.SetActive(_index ==0);
				// The refresh frame appears only on the player's own slot.
				Image_shuaxin_frame.SetActive(TeamCustomsManager.Instance.CheckIsMine(_teamuser));
				//星级调整
				int fda = 7;
				for (int i = 0; i < fda; i++)
				{
					_starList[i].SetActive(false);
					// Because _starList is reversed, a star value of 3 turns on indices 0 to 2,
					// which are Image_hero_icon_star7, star6 and star5.
					if(i+1 <= _teamuser.star)
					{
						_starList[i].SetActive(true);
					}
				}
				
				
				//头像
				Image_hero_icon.SetActive(true);
				Image_bg.SetActive(true);

				// The head icon comes from the member's fashion ID, not from the hero config.
				FashionData data = new FashionData(_teamuser.fashion);
				TextureUtil.SetImageWithPng(Image_hero_icon, data.HeadIcon, GameUIPath.GoodsIcon);

				// A level of 0 or below hides the level label.
				if(_teamuser.level >0)
				{
					Text_hero_icon_lv.gameObject.SetActive(true);
					Text_hero_icon_lv.text = ""+_teamuser.level;
				}else{
					Text_hero_icon_lv.gameObject.SetActive(false);
				}

				
				/////////////////////////品阶显示
				QualityFameBigObj csv_QualityFameBigObj = StaticData.GetData<QualityFameBigObj>(_teamHeroCSVData.quality_id+_teamuser.quality);
				// The frame uses the tens digit of aptitude_color plus one, e.g. 35 gives 35/10=3,
				// 3%10=3, +1, so head_4.
				TextureUtil.SetImageWithPng(Image_hero_icon_frame, "head_" + (int)(_teamHeroCSVData.aptitude_color  / 10 % 10 + 1), GameUIPath.Common);

				Panel_hero_quality.SetActive(true);
				// The quality row is keyed by the hero's quality_id plus the member's quality,
				// e.g. 1000 + 3 reads row 1003. Pips up to its quality_star are shown in its
				// quality_colour image, and the rest are hidden.
				for (int i=1; i<=6; i++)
				{
					if(i <= csv_QualityFameBigObj.quality_star)
					{
						TextureUtil.SetImageWithPng(_hero_quality_star_list[i-1], EquipTypeConst.EquipQualityPath + csv_QualityFameBigObj.quality_colour,GameUIPath.Common);
						_hero_quality_star_list[i-1].SetActive(true);
					}else
					{
						_hero_quality_star_list[i-1].SetActive(false);
					}
				}
				
				_heroAdd.SetActive(false);
				
				Text_icon_jindu1.SetActive(true);
				// Progress reads finish over TeamCustomsFriendCell.MAX_NUM, e.g. 2/3.
				Text_icon_jindu_num1.text=_teamuser.finish.ToString();
				Text_icon_jindu_num2.text="/"+TeamCustomsFriendCell.MAX_NUM;
				Text_icon_name1.text=_teamuser.name;
			}
			else
			{
				// Empty slot: hide every hero part, show the add marker and placeholder name, and
				// reset the frame to head_1.
				Panel_hero_quality.SetActive(false);
				for (int i = 0; i < 7; i++)
				{
					_starList[i].SetActive(false);

				}
				
				Image_hero_icon.SetActive(false);
				Image_bg.SetActive(false);
				_heroAdd.SetActive(true);
				
				Text_hero_icon_lv.gameObject.SetActive(false);
				Image_leader_tag.SetActive(false);
				Image_shuaxin_frame.SetActive(false);
				Text_icon_jindu1.SetActive(false);
				Text_icon_name1.text=TextCsv.Load("Auto_UICloneHeroItemPrefab_2");
				TextureUtil.SetImageWithPng(Image_hero_icon_frame, "head_" + 1, GameUIPath.Common);
			}
		}

	}
}
