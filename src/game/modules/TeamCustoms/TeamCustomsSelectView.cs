/*
 * Lets the player pick one of six heroes from RetTeamCloneData.stage_hero and then create or join
 * a team with that hero. Open fills the six cells in stage_hero order and selects the first one.
 * Selecting a cell highlights it and shows the hero's card art, four reward items and the bag
 * count of the hero's scroll item. The create and join buttons both use the hero at _curIndex.
 * They only act when the player owns that hero or holds at least one of its scroll items.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.network;
using game.common;
using jalvonia.game.common.ui.model;
using game.modules.fashion;
using game.common.info.data;
using Assets.Scripts.lib.gameObjectFactory;
using AssemblyCSharp;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsSelectView : ViewBase
	{
		[UIChildAttribute("Btn_cjdw")]
		private GameObject Btn_cjdw;
		[UIChildAttribute("Btn_ksjr")]
		private GameObject Btn_ksjr;
		[UIChildAttribute("Btn_question")]
		private GameObject Btn_question;
		[UIChildAttribute("Image_juese")]
		private GameObject Image_juese;
		[UIChildAttribute("Text_jln")]
		private Text Text_jln;
		[UIListAttribute("Panel_tx",1,6)]
		private List<GameObject> Panel_hero;
		[UIListAttribute("icon_jlbox",1,5)]
		private List<GameObject> icon_jlbox;

		private List<UIItemHead> _awardList;
		private UIItemHead _scrollItem;
		private List<TeamCustomsSelectHeadCell> _heroList;
		/// <summary>
		/// -1 means no cell is selected. Open sets it back to -1 so its CellClickIndexHandle(0)
		/// call is not skipped by the same-index check.
		/// </summary>
		private int _curIndex = -1;

		public TeamCustomsSelectView()
		{
		}

		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(this.Btn_cjdw).onClick = new Action<GameObject>(this.OnCreateClick);
			UIEventListener.Get(this.Btn_ksjr).onClick = new Action<GameObject>(this.OnAddClick);
			this._heroList = new List<TeamCustomsSelectHeadCell>();
			for (int i = 0; i < 6; i++)
			{
				// Copy of the loop index so each click lambda keeps its own cell index.
				int temp = i;
				this._heroList.Add(this.Panel_hero[i].AddComponent<TeamCustomsSelectHeadCell>());
				UIEventListener.Get(this._heroList[i].gameObject).onClick = ((GameObject o) => { this.CellClickIndexHandle(temp); });
			}
			UIEventListener.Get(this.Btn_question).onClick = new Action<GameObject>(this.OnQuestionClick);
		}

		private void OnQuestionClick(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			UIRuleModel uIRuleModel = new UIRuleModel();
			uIRuleModel.ruleStr = TextCsv.Load("rule_road_to_fame", new object[0]);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, uIRuleModel);
		}

		private void CellClickIndexHandle(int index)
		{
			SoundPlay.Instance.PlayEffectByID(4);
			// Clicking the cell that is already selected only plays the sound.
			if (this._curIndex != index)
			{
				this._curIndex = index;
				// The cell index is also the index into stage_hero, matching the order in which
				// Open fills the cells.
				HeroObj data = StaticData.GetData<HeroObj>(TeamCustomsManager.Instance.RetTeamCloneData.stage_hero[this._curIndex]);
				FashionData heroDefaultFashionFromConfig = FashionTools.GetHeroDefaultFashionFromConfig(data.ID);
				for (int i = 0; i < 6; i++)
				{
					if (i == index)
					{
						this._heroList[i].SetSelected(true);
						// The callback resizes Image_juese to the native size of the loaded card
						// art.
						TextureUtil.SetImageWithPng(this.Image_juese, heroDefaultFashionFromConfig.DrawCardIcon, GameUIPath.CardHero, delegate
						{
							this.Image_juese.GetComponent<Image>().SetNativeSize();
						});
					}
					else
					{
						this._heroList[i].SetSelected(false);
					}
				}
				// The four reward slots are created on the first selection and reused for every
				// later one.
				if (this._awardList == null)
				{
					this._awardList = new List<UIItemHead>();
					for (int j = 0; j < 4; j++)
					{
						GameObject gameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
						gameObject.transform.SetParent(this.icon_jlbox[j].transform, false);
						UIItemHead item = gameObject.AddComponent<UIItemHead>();
						this._awardList.Add(item);
					}
				}
				CloneAwardObj cloneAwardObj = null;
				List<CloneAwardObj> list = StaticData.GetList<CloneAwardObj>();
				using (List<CloneAwardObj>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						CloneAwardObj current = enumerator.Current;
						// The reward row is matched on the selected hero's ID.
						if (current.hero_id == data.ID)
						{
							cloneAwardObj = current;
							break;
						}
					}
				}
				// Shows the first four reward_list ids, each with a count of 0.
				for (int k = 0; k < 4; k++)
				{
					ItemData itemInfo = new ItemData(cloneAwardObj.reward_list[k], 0);
					this._awardList[k].SetItemInfo(itemInfo, true, true);
				}
				// Shows "x" followed by how many of the hero's scroll item are in the bag.
				this.Text_jln.text = "x" + BagManager.Instance.GetItemDataByTid(data.scroll_id).num;
			}
		}

		private void OnAddClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			int num = TeamCustomsManager.Instance.RetTeamCloneData.stage_hero[this._curIndex];
			HeroObj data = StaticData.GetData<HeroObj>(num);
			// Either owning the hero or holding at least one scroll lets the player join.
			if (HeroDataManager.Instance.getHeroDataByConfigId(num) != null || BagManager.Instance.GetItemDataByTid(data.scroll_id).num > 0)
			{
				TeamCustomsManager.Instance.JoinTeam(num);
			}
			else
			{
				AlertPup.Instance().AlertOfTextID("Tips_clone_21", new object[0]);
			}
		}

		private void OnCreateClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			int num = TeamCustomsManager.Instance.RetTeamCloneData.stage_hero[this._curIndex];
			HeroObj data = StaticData.GetData<HeroObj>(num);
			if (HeroDataManager.Instance.getHeroDataByConfigId(num) != null || BagManager.Instance.GetItemDataByTid(data.scroll_id).num > 0)
			{
				TeamCustomsManager.Instance.CreateTeam(num);
			}
			else
			{
				AlertPup.Instance().AlertOfTextID("Tips_clone_21", new object[0]);
			}
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			this._curIndex = -1;
			for (int i = 0; i < 6; i++)
			{
				this._heroList[i].SetData(TeamCustomsManager.Instance.RetTeamCloneData.stage_hero[i], i);
			}
			this.CellClickIndexHandle(0);
		}
	}
}
