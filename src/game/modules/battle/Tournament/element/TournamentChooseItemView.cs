/*
 * Shows one side of the tournament hero pick: name, first-move mark, turn indicator, countdown and
 * up to six hero cells. SetLeftData and SetRightData read the owner or the opponent from
 * TournamentManager. The right side takes the negation of the same first-move and selection flags.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using game.common.tools;
using game.modules.battle.tournament.view;
using UnityEngine;
using jalvonia.game.common.manager;
using game.modules.bag;
using MsgPb;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.utils;

namespace game.modules.battle.Tournament.element
{
    public class TournamentChooseItemView : MonoBehaviour
	{
		[UIChildAttribute("Panel_countdown")]
		private GameObject Panel_countdown;

		[UIChildAttribute("Text_time")]
		private Text Text_time;

		[UIChildAttribute("Image_zdxs")]
		private GameObject Image_zdxs;

		[UIChildAttribute("Text_name")]
		private Text Text_name;

		[UIChildAttribute("Image_round")]
		private GameObject Image_round;

		[UIListAttribute("Image_frame_hero_",1,6,false)]
		private List<GameObject> Image_frame_hero;

	    List<UITournamentChooseCell> _cellList;

        /// <summary>
        /// Creates six pick cells at 0.8 scale and parents one into each hero frame; cells and
        /// frames stay hidden until SetHeroData runs.
        /// </summary>
        private void Awake()
        {
			this.InitAllChildren();
			_cellList = new List<UITournamentChooseCell>();
			for (int i = 0; i < 6; i++)
			{
				var go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UITournamentChooseCellPrefab.prefab",null,true);
				_cellList.Add(go.AddComponent<UITournamentChooseCell>());
				go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				go.SetActive(false);
				Image_frame_hero[i].SetActive(false);
				DisplayUtil.addChild(Image_frame_hero[i],go);
			}

        }


		/// <summary>
		/// num is how many empty frames to show after the heroes already picked.
		/// </summary>
		public void SetLeftData(int num)
		{

			SetName(TournamentManager.Instance.OwnerInfo.name);
			SetFirstly(TournamentManager.Instance.IsLeftFirstly());
			SetHeroData(TournamentManager.Instance.OwnerHeroList,num,true);
			Image_round.SetActive(TournamentManager.Instance.IsSelectHero());

		}

		public void SetRightData(int num)
		{

			SetName(TournamentManager.Instance.OppInfo.name);
			SetFirstly(!TournamentManager.Instance.IsLeftFirstly());
			SetHeroData(TournamentManager.Instance.OppHeroList, num, false);
			Image_round.SetActive(!TournamentManager.Instance.IsSelectHero());

		}

		private void SetFirstly(bool value)
		{
			Image_zdxs.SetActive(value);

		}

		private void SetName(string n)
		{
			Text_name.text = n;
		}

		/// <summary>
		/// Cells show for the first ids.Count slots and frames for ids.Count + num slots, so num
		/// empty frames follow the picked heroes. With two heroes and num 1, cells 0–1 and frames
		/// 0–2 show. Entries past six are not shown.
		/// </summary>
		private void SetHeroData(List<roomHeroInfo> ids, int num, bool isLeft)
		{
			for (int i = 0; i < 6; i++)
			{
				if (i < ids.Count)
				{
					Image_frame_hero[i].SetActive(true);
					_cellList[i].gameObject.SetActive(true);
					_cellList[i].SetNotListData(ids[i],isLeft);
				}
				else
				{
					 _cellList[i].gameObject.SetActive(false);
				}
				
				if (i < ids.Count + num)
				{
					Image_frame_hero[i].SetActive(true);
				}
				else
				{
					Image_frame_hero[i].SetActive(false);
				}
			}
		}


        public void SetTime(ulong num)
		{
			Text_time.text = num.ToString();
		}

		public void ShowTime(bool value)
		{
			Panel_countdown.SetActive(value);		
		}


	}
}
