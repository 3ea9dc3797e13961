/*
 * Shows the team screen: tab buttons that select a team config row by a 1-based index, the hero
 * slots of the selected team, and five bonus values with their sum. Open loads the ids of teams
 * whose completion view was already shown and draws the selected team. It then either lists
 * certain bag items in an items panel, whose callback redraws the screen, or computes the tab red
 * dots and the finish state directly. m_CanClick blocks tab changes and the help button while the
 * items panel or a completion view is pending. m_IsCheckItemEnd blocks Back and the detail panel
 * until the item check is done. A completed team's view is shown once; its id is then saved in
 * account local data.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common.manager;
using game.common.ui;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.firstly
{
	
	using Assets.Scripts.game.common.ui;
	using Assets.Scripts.lib.eventBus;
	using Assets.Scripts.lib.localData;
	using Assets.Scripts.lib.superList;
	using Assets.Scripts.utils;
	using game.common.info.data;
	using game.common.ui.events;
	using game.common;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using utils;
	
	
	public sealed class UISenteTeamView : ViewBase
	{
		[UIChild("Tab_button_controller")]
		private TabController m_TabBtnsCtrl;
		
		[UIList("Panel_tab_btn_", 1, 8, false)]
		private List<GameObject> m_TabBtnsObjList;
		
		[UIChild("Panel_zxszxq")]
		private GameObject m_PanelZxszxq;
		
		[UIChild("Panel_zxsz")]
		private GameObject m_PanelZxsz;
		
		[UIChild("Text_zxsz_num")]
		private Text m_TextZxszNum;
		
		[UIChild("Text_pzjc_num")]
		private Text m_TextPzjcNum;
		
		[UIChild("Text_djjc_num")]
		private Text m_TextDjjcNum;
		
		[UIChild("Text_zmdjc_num")]
		private Text m_TextZmdjcNum;
		
		[UIChild("Text_xjjc_num")]
		private Text m_TextXjjcNum;
		
		[UIChild("Text_jxzbjc_num")]
		private Text m_JxzbjcNum;
		
		[UIChild("Text_hint")]
		private Text m_DescText;

		[UIChild("Image_ins")]
		private GameObject m_InsImage;
		
		[UIChild("Text_troop_name")]
		private Text m_SelectTeamName;
		
		[UIList("Panel_troops", 1, 5, false)]
		private List<UISenteTeamHeroDetail> m_TeamHeroDetailList;

		/// <summary>
		/// Per tab, true when every hero id of the team is nonzero and owned; SetRedDots fills it.
		/// </summary>
		private bool[] m_IsTeamFinishArray;
		

		/// <summary>
		/// Team ids, as strings, whose completion view has already been shown, split from the
		/// '$'-joined local data string.
		/// </summary>
		private string[] m_ShownTeamIdArray;
		

		private readonly string m_LocalDataKey = "FirstlyTeamView";
		

		private string m_LocalDataString;
		

		/// <summary>
		/// Set to false once the items panel has opened. Back sets it true again, so the next Open
		/// checks the bag again.
		/// </summary>
		private bool m_IsNeedShowOpenItemsView = true;

		/// <summary>
		/// False while ShowUseItemPanel is pending; during that time Back does nothing and ShowInfo
		/// opens no panel.
		/// </summary>
		private bool m_IsCheckItemEnd;
		

		/// <summary>
		/// 1-based: it is passed to StaticData as the team config id and, minus one, indexes the
		/// tab arrays.
		/// </summary>
		private int m_SelectedTeamIndex = 1;
		

		private bool m_CanClick;

		/// <summary>
		/// Cached red dot per tab, so a tab's dot can be restored when the tab is deselected.
		/// </summary>
		private bool[] m_TabBtnsRedDots;
		
		
		private void Awake()
		{
			this.InitAllChildren();
			this.m_IsTeamFinishArray = new bool[this.m_TabBtnsObjList.Count];
			m_TabBtnsRedDots = new bool[this.m_TabBtnsObjList.Count];
			UIEventListener.Get(m_PanelZxsz).onDown = new Action<GameObject>(ShowInfo);
			this.m_TabBtnsCtrl.OnButtonClicked += this.OnBtnsClicked;
			this.m_TabBtnsCtrl.PreButtonClicked += this.OnBtnsClickedCheck;
			UIEventListener.Get(m_InsImage).onClick = new Action<GameObject>(OnQuestionClick);
		}
		
		public override void Open(PanelModelBase model)
		{
			this.m_LocalDataString = LocalAccountData.GetString(this.m_LocalDataKey);
			// For example, "2$5" becomes {"2","5"}; empty or missing data gives an empty array.
			this.m_ShownTeamIdArray = (string.IsNullOrEmpty(this.m_LocalDataString) ? new string[0] : this.m_LocalDataString.Split(new char[]
			{
				'$'
			}));
			this.m_PanelZxszxq.SetActive(false);
			base.Open(model);
			RefreshUI(this.m_SelectedTeamIndex, true);
			SetTotalDetailInfos();
			this.m_CanClick = true;
			
			// Clicks stay locked while the bag is checked; red dots and the finish state are then
			// computed by that path instead of here.
			if (this.m_IsNeedShowOpenItemsView)
			{
				m_IsCheckItemEnd = false;
				this.m_CanClick = false;
				StartCoroutineManager.Start(ShowUseItemPanel());
			}
			else
			{
				SetRedDots();
				ShowTeamCollectedFinish();
			}

			this.m_TabBtnsCtrl.DefaultIndex = this.m_SelectedTeamIndex;
			this.m_TabBtnsCtrl.Reset();
		}
		
		public override void Back()
		{
			// Back is ignored until ShowUseItemPanel has set m_IsCheckItemEnd.
			if (!m_IsCheckItemEnd)
			{
				return;
			}
			
			m_IsNeedShowOpenItemsView = true;
			base.Back();
		}
		
		
		
		private void Update()
		{
			// Any left-button release, anywhere on screen, closes the detail panel that ShowInfo
			// opens on pointer down.
			if (Input.GetMouseButtonUp(0) && m_PanelZxszxq.activeSelf)
			{
				m_PanelZxszxq.SetActive(false);
			}
		}
		private void SetRedDots()
		{
			List<HeroFirstlyTeamObj> objList = StaticData.GetList<HeroFirstlyTeamObj>();
			// Config row i maps to tab i, so both per-tab arrays need at least as many entries as
			// there are rows.
			for (int i = 0; i < objList.Count; i++)
			{
				m_IsTeamFinishArray[i] = true;

				HeroFirstlyTeamObj curTeamObj = objList[i];
				bool isEmpty = true;

				m_TabBtnsRedDots[i] = false;

				// Example: hero ids {5, 0, 7} with 5 and 7 owned give a visible tab that is not
				// finished, because of the 0. The dot is set if GetFirstly is true for 5 or 7, and
				// once it is true GetFirstly is not asked again.
				for (int j = 0; j < curTeamObj.hero_id.Length; ++j)
				{
					if (curTeamObj.hero_id[j] != 0)
					{
						if (isEmpty)
						{
							isEmpty = false;
						}
						//检查英雄是否获得
						if (m_IsTeamFinishArray[i] && HeroDataManager.Instance.getHeroDataByConfigId(curTeamObj.hero_id[j]) == null)
						{
							m_IsTeamFinishArray[i] = false;
						}

						//检查已经获得的英雄是否有可提升星级或品级
						if (!m_TabBtnsRedDots[i])
						{
							m_TabBtnsRedDots[i] = game.modules.hero.HeroRedHot.GetFirstly(curTeamObj.hero_id[j], curTeamObj);
						}
					}
					else
					{
						//三保证英雄全部激活的局绘制领取按钮，所以不能存在id为0的情况
						if (m_IsTeamFinishArray[i])
						{
							m_IsTeamFinishArray[i] = false;
						}
					}
				}

				// A tab whose team has only zero hero ids is hidden.
				m_TabBtnsObjList[i].SetActive(!isEmpty);
				RedDotCreater.Instance.SetRedDotState(m_TabBtnsRedDots[i], m_TabBtnsObjList[i], RedPosition.Top_Right, RedDotType.NormalRed);
			}
		}
		
		
		
		private void RefreshUI(int index, bool isChange = true)
		{
			if (isChange)
			{
				// Slot i gets hero_id[i], so each team's hero_id needs at least as many entries as
				// there are slots.
				HeroFirstlyTeamObj teamObj = StaticData.GetData<HeroFirstlyTeamObj>(index);

				for (int i = 0; i < m_TeamHeroDetailList.Count; i++)
				{
					m_TeamHeroDetailList[i].InitData(teamObj.hero_id[i], teamObj);
				}
				
				m_SelectTeamName.text = TextCsv.Load(teamObj.name);
				m_DescText.text = TextCsv.Load("UI_firstly_task_desc2", teamObj.firstly);
			}
			
			// With isChange false only the finish check runs; the items panel callback uses this.
			ShowTeamCollectedFinish();
		}
		
		private void SetTotalDetailInfos()
		{
			double heroQualityValue = AssemblyCSharp.FirstActionValueManager.Instance.GetHeroQualityFirstValue();
			double heroDataValue = AssemblyCSharp.FirstActionValueManager.Instance.GetHeroDataFirstValue();
			double teamCollectValue = AssemblyCSharp.FirstActionValueManager.Instance.GetCollectTeamFirstValue();
			double heroStarValue = AssemblyCSharp.FirstActionValueManager.Instance.GetHeroStarFirstValue();
			double equipmentValue = AssemblyCSharp.FirstActionValueManager.Instance.GetEquipmentTotalFirstValues();
			
			// For example, 10 + 20 + 0 + 5 + 15 shows a total of 50 in m_TextZxszNum.
			double totalValue = heroQualityValue + heroDataValue + teamCollectValue + heroStarValue + equipmentValue;
			
			this.m_TextPzjcNum.text = heroQualityValue.ToString();
			this.m_TextDjjcNum.text = heroDataValue.ToString();
			this.m_TextZmdjcNum.text = teamCollectValue.ToString();
			this.m_TextXjjcNum.text = heroStarValue.ToString();
			this.m_JxzbjcNum.text = equipmentValue.ToString();
			this.m_TextZxszNum.text = totalValue.ToString();
		}
		
		private void CheckShowFinish(int id)
		{
			// Appends the id to the '$'-joined list, saves it and splits it again: "" becomes "3",
			// then "3" becomes "3$5". Clicks are then unlocked.
			if (string.IsNullOrEmpty(this.m_LocalDataString))
			{
				this.m_LocalDataString = id.ToString();
			}
			else
			{
				this.m_LocalDataString = string.Concat(new object[]
				{
					this.m_LocalDataString,
					"$",
					id
				});
			}
			LocalAccountData.SetString(this.m_LocalDataKey, this.m_LocalDataString);
			this.m_ShownTeamIdArray = (string.IsNullOrEmpty(this.m_LocalDataString) ? new string[0] : this.m_LocalDataString.Split(new char[]
			{
				'$'
			}));
			m_CanClick = true;
		}
		
		private void ShowTeamCollectedFinish()
		{
			m_CanClick = true;
			
			// Only a finished team whose id is not yet in m_ShownTeamIdArray opens the completion
			// view. Clicks stay locked until that view's callback reaches CheckShowFinish.
			if (!m_IsTeamFinishArray[m_SelectedTeamIndex - 1])
			{
				return;
			}
			
			//判断当前阵容是否有展示给玩家看过
			if (Array.IndexOf(m_ShownTeamIdArray, m_SelectedTeamIndex.ToString()) == -1)
			{
				this.m_CanClick = false;
				StartCoroutineManager.Start(ShowTeamFinishView());
			}
		}
		
		private IEnumerator ShowTeamFinishView()
		{
			// The panel opens after the end of the current frame.
			yield return Yielders.EndOfFrame;

			var finishModel = new FirstlyCultivateFinishViewModel();
			finishModel.id = this.m_SelectedTeamIndex;
			finishModel.callBack = delegate (int id)
			{
				CheckShowFinish(id);
			};
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.FirstlyCultivateFinish, finishModel);
			
		}
		
		private void OnBtnsClicked(int clickIdx)
		{
			// Restores the leaving tab's cached dot, then hides the dot on the new tab while it is
			// selected.
			RedDotCreater.Instance.SetRedDotState(m_TabBtnsRedDots[this.m_SelectedTeamIndex - 1], m_TabBtnsObjList[m_SelectedTeamIndex - 1], RedPosition.Top_Right, RedDotType.NormalRed);
			
			this.m_SelectedTeamIndex = clickIdx;
			RedDotCreater.Instance.SetRedDotState(false, m_TabBtnsObjList[m_SelectedTeamIndex - 1], RedPosition.Top_Right, RedDotType.NormalRed);
			
			RefreshUI(this.m_SelectedTeamIndex);
		}
		
		private bool OnBtnsClickedCheck(int clickIdx)
		{
			if (!m_CanClick)
			{
				return false;
			}
			
			// Vetoes the click while clicks are locked or when the tab is already selected.
			return m_SelectedTeamIndex != clickIdx;
		}
		
		private void ShowInfo(GameObject gameObject)
		{
			if (m_IsCheckItemEnd)
			{
				this.m_PanelZxszxq.SetActive(true);
			}
		}
		private void UpdateHerosRedDots()
		{
			for (int i = 0; i < m_TeamHeroDetailList.Count; i++)
			{
				m_TeamHeroDetailList[i].UpdateRedDots();
			}
		}
		
		
		#region 使用道具
		
		IEnumerator ShowUseItemPanel()
		{
			// Collects copies (id, count, uid) of the owned items. The items panel runs the
			// callback, which redraws the selected team without reloading the slots, recomputes
			// red dots and finish state, refreshes the slot dots and resets the tabs.
			var model = new FirstlyOpenItemsModel();
			model.ItemList = new List<ItemData>();

			model.CallBack = delegate() 
			{
				RefreshUI(m_SelectedTeamIndex, false);
				SetRedDots();
				ShowTeamCollectedFinish();
				UpdateHerosRedDots();
				this.m_TabBtnsCtrl.Reset();
			};

			int[] itemIdArray = new int[] { 4030401, 4030402, 4030403, 4030404, 4030405, 4030406 };

			int itemIdNum = itemIdArray.Length;

			for(int i = 0; i < itemIdNum; i++)
			{
				ItemData item = BagManager.Instance.GetItemDataByTid(itemIdArray[i]);
				
				// Only items with a count above zero are listed.
				if (item.num > 0)
				{
					ItemData newItem = new ItemData(item.itemid, item.num);
					newItem.uid = item.uid;
					model.ItemList.Add(newItem);
				}
			}

			if (model.ItemList.Count > 0)
			{
				// Waits one frame before opening the panel. m_CanClick stays false until the
				// callback's ShowTeamCollectedFinish runs.
				yield return null;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SenteOpenItems, model);
				m_IsNeedShowOpenItemsView = false;
			}
			else
			{
				// No items: clicks are unlocked and red dots and finish state are computed here.
				// m_IsNeedShowOpenItemsView stays true, so the next Open checks the bag again.
				m_CanClick = true;
				SetRedDots();
				ShowTeamCollectedFinish();
			}
			
			// Set in both branches, which enables Back and the detail panel.
			m_IsCheckItemEnd = true;
		}
		
		private void OnQuestionClick(GameObject obj)
		{
			// The help button is ignored while clicks are locked.
			if (!m_CanClick)
			{
				return;
			}
			
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			AssemblyCSharp.UIRuleModel model = new AssemblyCSharp.UIRuleModel();
			model.ruleStr = TextCsv.Load("rule_hall_of_glory");
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
		}
		#endregion
	}
}
