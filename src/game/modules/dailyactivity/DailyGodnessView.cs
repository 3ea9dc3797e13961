/*
 * Runs the goddess daily-activity panel. Its six hero slots are backed by a static array of hero
 * config ids, where index is slot position minus one and 0 means empty. On open the panel stays
 * hidden while the stored formation loads. If no stored formation has a hero, the slots are filled
 * with the strongest female-flagged heroes (sex 2) and saved. Slot clicks open the formation
 * editor. The start button goes through a selection panel to a fight-start request and then the
 * battle loading panel. The award preview lists every item id found in any level's basic awards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.data;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;
using game.CsvObj;

namespace game.modules.DailyActivity
{
	public class DailyGodnessView : ViewBase
	{
		[UIChild("Text_nsgd_tips_wz")] private Text Text_nsgd_tips_wz;
		[UIChild("Panel_item_list")] private SuperList _itemList;
		[UIChild("Btn_yjsz")] private GameObject Btn_yjsz;
		[UIChild("Btn_question")] private GameObject Btn_question;
		[UIChild("Btn_kstz")] private GameObject Btn_kstz;
		[UIChild("Btn_bz")] private GameObject Btn_embattle;

		public List<UIArenaHeroHead> headList;
		public List<GameObject> EffGameObjects;

		/// <summary>
		/// Static, so shared with the battle loading model and kept between openings; InitData
		/// replaces it with a new array.
		/// </summary>
		public static int[] mineHero = new int[6];
		public static bool isMineInit = false;

		private List<ItemData> _dataList = new List<ItemData>();
		private ActivityInfoItem _infoItem;
		private bool _isFirst = true;
		private bool _canAutoEmbattle;
		private DailyEmbattleModel m_EmbattleModel;

		private void Awake()
		{
			this.InitAllChildren();
			Text_nsgd_tips_wz.text = TextCsv.Load("Auto_UIDailyGodnessPrefab_1");
			headList = new List<UIArenaHeroHead>();
			EffGameObjects = new List<GameObject>();
			for (var i = 0; i < 6; ++i)
			{
				var pos = PublicTools.FindChild(gameObject, "Image_juese_icon" + (i + 1));
				var eff = PublicTools.FindChild(pos, "eff_ui_UIHeroLeverUPPrefab_juese_gezi");
				eff.SetActive(false);
				EffGameObjects.Add(eff);
				// Copy of i so each click closure keeps its own slot index.
				var fakeIndex = i;
				GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab",
					go =>
					{
						go.transform.SetParent(pos.transform, false);
						go.transform.localPosition = Vector3.zero;
						var head = go.AddComponent<UIArenaHeroHead>();
						head.CanClick = true;
						head.ClickHeroAction = () => { ClickHead(fakeIndex); };
						headList.Add(head);
					});
			}
			UIEventListener.Get(Btn_yjsz).onClick = OnEmbattleClick;
			// The formation button opens the editor as if slot 0 were clicked.
			UIEventListener.Get(Btn_embattle).onClick = go => ClickHead(0);
			UIEventListener.Get(Btn_kstz).onClick = OnStartBattleClick;
			UIEventListener.Get(Btn_question).onClick = OnQuestionClick;
			EventBus.Instance.Add(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
		}

		private void OnDestroy()
		{
			EventBus.Instance.Remove(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
		}

		private void OnQuestionClick(GameObject go)
		{
			var model = new UIRuleModel();
			model.ruleStr = TextCsv.Load("rule_goddess_fighting");
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
		}

		private void ClickHead(int index)
		{
			m_EmbattleModel = new DailyEmbattleModel();
			m_EmbattleModel.EmbattleEnterType = EmbattleType.ACTIVITYGODNESS;
			m_EmbattleModel.openPanel = ModuleVoAssemble.dailyGodnessView;
			// One entry per slot; empty slots stay null.
			m_EmbattleModel.HeroDataList = new FashionData[mineHero.Length];
			for (int i = 0; i < mineHero.Length; i++)
			{
				if (mineHero[i] > 0)
				{
					// Any nonzero id must be a key in HeroDataDic; Quality and Power are written
					// onto that hero's fashionData.
					m_EmbattleModel.HeroDataList[i] = HeroDataManager.Instance.HeroDataDic[mineHero[i]].fashionData;
					m_EmbattleModel.HeroDataList[i].Quality = HeroDataManager.Instance.HeroDataDic[mineHero[i]].GetQuality();
					m_EmbattleModel.HeroDataList[i].Power = HeroDataManager.Instance.HeroDataDic[mineHero[i]].FightPower;
				}
				else
				{
					m_EmbattleModel.HeroDataList[i] = null;
				}
			}
			WrapViewManager.Instance.WrapView(EFuncUnlockType.JEmbattle, EmbattleType.ACTIVITYGODNESS, false, m_EmbattleModel);
		}

		private void OnStartBattleClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			var selectModel = new DailySelectModel();
			selectModel.ClickAction = FightAction;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivitySelect, selectModel);
		}

		private void FightAction()
		{
			var req = new ReqBeautyFightStart();
			req.chapter_id = DailyActivityManager.Instance.CurDiffcultId;
			DOAService.Instance.CallRemote<ReqBeautyFightStart>(Command.REQ_BEAUTY_FIGHT_START, req,
				Command.RET_BEAUTY_FIGHT_START, RetBeautyFightStart);
		}

		private void RetBeautyFightStart(byte[] obj)
		{
			var ret = ProtobufHelper.DeSerialize<RetBeautyFightStart>(obj);
			// Code 0 starts loading; codes 1, 2, 4 and 5 show their own tip; any other code does
			// nothing.
			if (ret.retcode == 0)
			{
				var eb = EventBus.Instance;
				eb.Dispatch("UpdateCdTime");
				// The difficulty id selects the level, whose custom_level__id selects the battle
				// level config.
				DailyWomanLevelObj obj1 = StaticData.GetData<DailyWomanLevelObj>(DailyActivityManager.Instance.CurDiffcultId);
				var heroModel = new game.modules.loading.BattleLoadingViewModel();
				heroModel.type = 1;
				// Passes the static array itself, not a copy.
				heroModel.mineAttacker = mineHero;
				heroModel.BattleType = BattleType.DailyGodnessFight;
				heroModel.levelObj = StaticData.GetData<CustomeLevelObj>(obj1.custom_level__id);
				heroModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.Goddess;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, heroModel);
			}
			else if (ret.retcode == 1)
			{
				AlertPup.Instance().AlertOfTextID("Tips_activity_1");
			}
			else if (ret.retcode == 2)
			{
				AlertPup.Instance().AlertOfTextID("Tips_activity_4");
			}
			else if (ret.retcode == 4)
			{
				AlertPup.Instance().AlertOfTextID("Tips_activity_3");
			}
			else if (ret.retcode == 5)
			{
				AlertPup.Instance().AlertOfTextID("Tips_activity_2");
			}
		}

		private void OnEmbattleClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// 只有第一次进来的时候自动布阵  
			if(!_canAutoEmbattle)
			{
				// Reset to false in Open, so auto-fill runs at most once per opening.
				_canAutoEmbattle = true;
				bool isAvailableAutoEmbattle = false;
				var heros = new List<HeroData>(HeroDataManager.Instance.HeroDataList);
				// Sorted by FightPower, weakest first.
				heros.Sort((x, y)=> x.FightPower == y.FightPower ? 0 : x.FightPower > y.FightPower ? 1 : -1);
				for (int i = 0; i < mineHero.Length; i++)
				{
					// Each qualifying hero not already placed overwrites the slot, so the last one
					// wins. With an empty array and heroes A(100), B(200), C(300): slot 0 gets C,
					// slot 1 gets B, slot 2 gets A, and later slots stay 0.
					foreach (var h in heros)
					{
						if (h.heroObj.sex == 2)
						{
							if (!mineHero.Contains(h.heroObj.ID))
							{
								mineHero[i] = h.heroObj.ID;
							}
						}
					}
				}
				// One nonzero slot is enough to save the whole formation once.
				for (int i = 0; i < mineHero.Length; i++)
				{
					if (mineHero[i] > 0)
					{
						isAvailableAutoEmbattle = true;
						StoreEmbattleData();
						break;
					}
				}
				if (!isAvailableAutoEmbattle)
				{
					AlertPup.Instance().AlertOfTextID("Tips_activity_5");
				}
				else
				{
					this.Refresh();
					for (int i = 0; i < mineHero.Length; i++)
					{
						if (mineHero[i] > 0)
						{
							EffGameObjects[i].SetActive(true);
						}
					}
					// The slot highlight effects show for one second.
					SuperTween.Instance.DelayCall(1f, () =>
					{
						foreach (var go in EffGameObjects)
						{
							go.SetActive(false);
						}
					});
				}
			}
		}

		private void StoreEmbattleData()
		{
			ReqPveFormation request = new ReqPveFormation();
			for(var i = 0; i < mineHero.Length; ++i)
			{
				if (mineHero[i] > 0)
				{
					var item = new formationitem();
					item.pos = i + 1;
					item.heroid = mineHero[i];
					request.hero_pos.Add(item);
				}
			}
			// Type 3 is also the type OnFinishSyncEmbattleInfo reacts to.
			request.type = 3; //格式类型ref:MsgHero.cfamily_enum
			DOAService.Instance.CallRemote(Command.POST_EMBATTLE, request, Command.RET_EMBATTLE, (byte[] msg) =>
			{
				RetUpFormatCode ret = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
				if (ret.retcode == 0)
				{
				}
			});
		}

		private void InitData(bool isFromOpen = true)
		{
			EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.ACTIVITYGODNESS,
				fs =>
				{
					// A fresh array each load; earlier holders of the old array keep the old ids.
					mineHero = new int[6];
					if (fs != null && fs.Any(ft => ft.heroid > 0))
					{
						foreach (var formationitem in fs)
						{
							// Server positions are 1-based.
							mineHero[formationitem.pos - 1] = formationitem.heroid;
						}
					}
					else
					{
						// Each slot takes the strongest remaining female-flagged hero; with three
						// such heroes, slots 0–2 fill and the loop breaks.
						for (var i = 0; i < mineHero.Length; i++)
						{
							HeroData heroData = null;
							foreach (var data in HeroDataManager.Instance.HeroDataDic.Values)
							{
								if (data.heroObj.sex == 2 && !mineHero.Contains(data.heroObj.ID))
								{
									if (heroData == null || data.FightPower > heroData.FightPower)
									{
										heroData = data;
									}
								}
							}
							if (heroData != null)
							{
                        		mineHero[i] = heroData.heroObj.ID;
							}
							else
								break;
						}
						// The array always has six entries, so this branch always stores the
						// formation.
						if (mineHero.Length > 0)
						{
							StoreEmbattleData();
						}
					}
					// Only an open shows the panel; the sync event reloads data without this step.
					if (isFromOpen)
					{					
						gameObject.SetActive(true);
						InitUI();
					}
				});
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			_canAutoEmbattle = false;
			// Hidden until InitData's callback has the formation and shows it.
			gameObject.SetActive(false);
			InitData();
			InitAward();
		}

		private void InitAward()
		{
			_dataList.Clear();
			// Used as a set of item ids, so an item appearing in several levels is listed once.
			var dic = new Dictionary<int, int>();
			var list = StaticData.GetList<DailyWomanLevelObj>();
			int j;
			for (int i = 0; i < list.Count; i++)
			{
				for (j = 0; j < list[i].basic_award.Length; j++)
				{
					// Each award entry starts with the item id before the first '#'; the preview
					// shows count 0.
					var confg = list[i].basic_award[j].Split('#');
					dic[int.Parse(confg[0])] = 1;
				}
			}
			foreach (var pair in dic)
			{
				ItemData data = new ItemData(pair.Key, 0);
				_dataList.Add(data);
			}
			_itemList.Init<ItemCell>();
			_itemList.SetData(_dataList);
		}

		private void InitUI()
		{
			if (_isFirst)
			{
				_isFirst = false;
			}
			Refresh();
		}

		public void Refresh()
		{
			// A zero id passes null, which leaves the head empty.
			for (int i = 0; i < 6; i++)
			{
				HeroData tempData = null;
				if (mineHero[i] > 0)
				{
					tempData = HeroDataManager.Instance.getHeroDataByConfigId(mineHero[i]);
				}
				headList[i].SetHeroDetialData(tempData, false);
			}
		}

		private void OnFinishSyncEmbattleInfo(SimpleEvent se)
		{
			if (se.data.Length > 0)
			{
				var type = (int)se.data[0];
				// Only type 3 reloads this panel's formation.
				if (type == 3)
				{
					InitData(false);
					Refresh();
				}
			}
		}
	}
}
