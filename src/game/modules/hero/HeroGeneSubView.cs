/*
 * Shows a hero's genes in two layouts that swap inside one sub-view. The subject layout lists up
 * to six big genes; the sub-level layout shows one big gene with its son genes, on a panel sized
 * to their count. HeroGeneSubView builds HeroGeneItem components and HeroGenePanelItem wrappers
 * once in Awake and gives them RefreshPanelSubject and RefreshPanelSubLevel as callbacks, so item
 * clicks and server replies switch the layout. HeroGeneItem turns lock states from HeroGeneManager
 * into greying, lock animation and arrows, and on click shows unlock tips, opens the level-up
 * panel or sends unlock and upgrade requests. SetData must run first, since it stores the hero and
 * sets the shared static GeneTextColor.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.utils;
using AssemblyCSharp;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.data;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superFunction;

namespace game.modules.hero
{
	/// <summary>
	/// Switches layouts by toggling Panel_subject against Panel_sublevel and Text_gene_name_main
	/// against Text_gene_name1, so only one of each pair is active at a time.
	/// </summary>
	public class HeroGeneSubView : HeroSubViewBase
	{
		[UIChild("Panel_subject")]
		private GameObject Panel_subject;

		[UIChild("Panel_sublevel")]
		private GameObject Panel_sublevel;

		[UIChild("Image_arrow_click")]
		private GameObject Image_arrow_click;

		[UIChild("btn_help")]
		private GameObject btn_help;

		[UIChild("Text_gene_name_main")]
		private Text Text_gene_name_main;

		[UIChild("Text_gene_name1")]
		private Text Text_gene_name1;

		[UIChild("Text_gene_main_explain")]
		private Text Text_gene_main_explain;

		[UIChild("Text_gene_lv")]
		private Text Text_gene_lv;

		[UIChild("Text_gene_jyd")]
		private Text Text_gene_jyd;

		[UIChild("btn_add")]
		private GameObject btn_add;

		/// <summary>
		/// Six slots for big genes; RefreshPanelSubject shows one per entry of gene_type and hides
		/// the rest.
		/// </summary>
		[UIList("Panel_main_gene", 1, 6, false)]
		private List<GameObject> _itemGameObjects;

		/// <summary>
		/// Three son panels; Awake gives panel i exactly i + 2 gene slots, so each fits a big gene
		/// with i + 1 sons.
		/// </summary>
		[UIList("Panel_item", 1, 3, false)]
		private List<GameObject> _panelGameObjects;

		private List<HeroGeneItem> _itemList;

		private List<HeroGenePanelItem> _panelList;

		/// <summary>
		/// Static, so it is shared by every instance; SetData sets it from the hero's first gene
		/// type, and RefreshPanelSubLevel colours the sub-level title with it.
		/// </summary>
		public static Color32 GeneTextColor = (Color32)Color.white;

		public override bool ShowFrameBJ
		{
			get
			{
				return false;
			}
		}

		private void Awake()
		{
			this.InitAllChildren();
			this._itemList = new List<HeroGeneItem>();
			for (int i = 0; i < this._itemGameObjects.Count; i++)
			{
				HeroGeneItem heroGeneItem = this._itemGameObjects[i].AddComponent<HeroGeneItem>();
				this._itemList.Add(heroGeneItem);
			}
			this._panelList = new List<HeroGenePanelItem>();
			for (int i = 0; i < this._panelGameObjects.Count; i++)
			{
				// i + 2 slots: slot 0 holds the big gene and the rest hold its sons, e.g. panel 1
				// looks up Panel_gene1 to Panel_gene3.
				HeroGenePanelItem heroGenePanelItem = new HeroGenePanelItem(this._panelGameObjects[i], i + 2, new Action(this.RefreshPanelSubject), new Action<GeneObj>(this.RefreshPanelSubLevel));
				this._panelList.Add(heroGenePanelItem);
			}
			UIEventListener.Get(this.btn_add).onClick = new Action<GameObject>(this.AddHandler);
			UIEventListener.Get(this.btn_help).onClick = new Action<GameObject>(this.OnHelpHandler);
			UIEventListener.Get(this.Image_arrow_click).onClick = new Action<GameObject>(this.OnBackClick);
			// The point balance and the add button follow resource changes while this view exists;
			// OnDestroy removes the handler.
			EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.CallBack));
		}

		private void OnDestroy()
		{
			EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.CallBack));
		}

		private void OnHelpHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			UIRuleModel uIRuleModel = new UIRuleModel();
			uIRuleModel.ruleStr = TextCsv.Load("rule_gene", new object[0]);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, uIRuleModel);
		}

		private void OnBackClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			this.RefreshPanelSubject();
		}

		/// <summary>
		/// Updates only the point balance and the add button, without redrawing any gene item.
		/// </summary>
		private void CallBack(SimpleEvent simpleEvent)
		{
			PlayerLevelExpObj data = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
			this.Text_gene_jyd.text = UserManager.Instance.UserInfo.gene_pt + "/" + data.gene_point_limit;
			// The add button shows only while points are below the level limit, e.g. 40/50 shows
			// it and 50/50 hides it.
			this.btn_add.gameObject.SetActive(UserManager.Instance.UserInfo.gene_pt < data.gene_point_limit);
		}

		private void AddHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GeneBuy, null);
		}

		public override void SetData(HeroData data)
		{
			base.SetData(data);
			// gene_type must hold at least one entry, because its first entry picks the title
			// colour.
			GeneObj data2 = StaticData.GetData<GeneObj>((int)this.heroData.heroObj.gene_type[0]);
			HeroGeneSubView.GeneTextColor = (Color32)HeroCommon.GetGeneTextColor((GeneEnum)data2.gene_type);
			this.RefreshSubView();
		}

		public override void RefreshSubView()
		{
			this.RefreshPanelSubject();
		}

		/// <summary>
		/// Redraws every big-gene slot; items call it as the way back from the sub-level layout and
		/// to redraw after a main gene unlocks.
		/// </summary>
		private void RefreshPanelSubject()
		{
			this.Panel_subject.SetActive(true);
			this.Panel_sublevel.SetActive(false);
			GeneObj data = StaticData.GetData<GeneObj>((int)this.heroData.heroObj.gene_type[0]);
			this.Text_gene_name_main.gameObject.SetActive(true);
			this.Text_gene_name1.gameObject.SetActive(false);
			this.Text_gene_name_main.text = TextCsv.Load(data.gene_big_name, new object[0]);
			this.Text_gene_name_main.color = (Color32)HeroCommon.GetGeneTextColor((GeneEnum)data.gene_type);
			this.Text_gene_lv.text = TextCsv.Load("Localize_Text_Tool_174", new object[0]) + HeroGeneManager.Instance.GetBigGeneLevel(data, this.heroData);
			this.Text_gene_main_explain.text = TextCsv.Load(data.gene_big_desc, new object[0]);
			PlayerLevelExpObj data2 = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
			this.Text_gene_jyd.text = UserManager.Instance.UserInfo.gene_pt + "/" + data2.gene_point_limit;
			this.btn_add.gameObject.SetActive(UserManager.Instance.UserInfo.gene_pt < data2.gene_point_limit);
			for (int i = 0; i < this._itemList.Count; i++)
			{
				// Slots past gene_type.Length stay hidden, e.g. with three genes slots 3 to 5 are
				// inactive.
				if (i < this.heroData.heroObj.gene_type.Length)
				{
					this._itemList[i].gameObject.SetActive(true);
					GeneObj data3 = StaticData.GetData<GeneObj>((int)this.heroData.heroObj.gene_type[i]);
					// isMainPanel and isBig are both true, so clicks on these items take the
					// unlock branch of ItemClickHandler.
					this._itemList[i].SetMainData(this.heroData, data3, true, true, new Action(this.RefreshPanelSubject), new Action<GeneObj>(this.RefreshPanelSubLevel));
				}
				else
				{
					this._itemList[i].gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// The title uses the static GeneTextColor, not a colour taken from geneObj, and the add
		/// button keeps whatever visibility it last had.
		/// </summary>
		private void RefreshPanelSubLevel(GeneObj geneObj)
		{
			this.Panel_subject.SetActive(false);
			this.Panel_sublevel.SetActive(true);
			this.Text_gene_name_main.gameObject.SetActive(false);
			this.Text_gene_name1.gameObject.SetActive(true);
			this.Text_gene_name1.text = TextCsv.Load(geneObj.gene_big_name, new object[0]);
			this.Text_gene_name1.color = HeroGeneSubView.GeneTextColor;
			this.Text_gene_lv.text = TextCsv.Load("Localize_Text_Tool_174", new object[0]) + HeroGeneManager.Instance.GetBigGeneLevel(geneObj, this.heroData);
			this.Text_gene_main_explain.text = string.Empty;
			PlayerLevelExpObj data = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
			this.Text_gene_jyd.text = UserManager.Instance.UserInfo.gene_pt + "/" + data.gene_point_limit;
			// Picks the panel whose slot count fits: one son gives index 0 (two slots), and three
			// sons give index 2 (four slots). With no sons or more than three, every panel stays
			// hidden.
			int num = geneObj.gene_son.Length - 1;
			for (int i = 0; i < this._panelList.Count; i++)
			{
				if (num == i)
				{
					this._panelList[i].gameObject.SetActive(true);
					this._panelList[i].SetData(this.heroData, geneObj);
				}
				else
				{
					this._panelList[i].gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// A plain wrapper, not a component, around one son panel; it owns the HeroGeneItem slots it
	/// found and forwards the view's two callbacks to them.
	/// </summary>
	public class HeroGenePanelItem
	{
		public GameObject gameObject;

		private List<HeroGeneItem> _itemList;

		private Action _refreshPanelSubject;

		private Action<GeneObj> _refreshPanelSubLevel;

		public HeroGenePanelItem(GameObject go, int num, Action refreshPanelSubject, Action<GeneObj> refreshPanelSubLevel)
		{
			this._refreshPanelSubject = refreshPanelSubject;
			this._refreshPanelSubLevel = refreshPanelSubLevel;
			this.gameObject = go;
			this._itemList = new List<HeroGeneItem>();
			// Children are found by name from Panel_gene1 upward, so the panel must hold num
			// children named that way.
			for (int i = 1; i <= num; i++)
			{
				HeroGeneItem heroGeneItem = PublicTools.FindChild(this.gameObject, "Panel_gene" + i).AddComponent<HeroGeneItem>();
				this._itemList.Add(heroGeneItem);
			}
		}

		public void SetData(HeroData heroData, GeneObj geneObj)
		{
			// Slot 0 shows the big gene as a big item off the main panel, which hides its texts
			// and returns to the subject layout when clicked.
			this._itemList[0].SetMainData(heroData, geneObj, false, true, this._refreshPanelSubject, this._refreshPanelSubLevel);
			for (int i = 0; i < geneObj.gene_son.Length; i++)
			{
				// Sons fill slots 1 onward; RefreshPanelSubLevel keeps this within the list by
				// choosing the panel from the son count.
				this._itemList[i + 1].SetSonData(heroData, geneObj.gene_son[i], geneObj, false, false, this._refreshPanelSubject, this._refreshPanelSubLevel);
			}
		}
	}
	/// <summary>
	/// One gene button in three roles, chosen by _isMainPanel and _isBig: a big gene on the subject
	/// layout, the big gene heading a son panel, or a son gene identified by _id.
	/// </summary>
	public class HeroGeneItem : MonoBehaviour
	{
		[UIChild("btn_gene")]
		private Image btn_gene;

		[UIChild("Image_icon")]
		private GameObject Image_icon;

		[UIChild("Text_gene_name")]
		private Text Text_gene_name;

		[UIChild("Text_gene_lv")]
		private Text Text_gene_lv;

		[UIChild("Text_gene_explain")]
		private Text Text_gene_explain;

		[UIChild("btn_gene_grey")]
		private GameObject btn_gene_grey;

		[UIChild("Image_lock")]
		private Animator Image_lock_animator;

		[UIChild("Image_arrow")]
		private GameObject Image_arrow;

		private Action _refreshPanelSubject;

		private Action<GeneObj> _refreshPanelSubLevel;

		/// <summary>
		/// _geneObj is set only by SetMainData, and _id and _mainObj only by SetSonData; each
		/// handler reads the fields its role uses.
		/// </summary>
		private GeneObj _geneObj;

		private int _id;

		private GeneObj _mainObj;

		private HeroData _heroData;

		private bool _isMainPanel;

		private bool _isBig;

		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(this.btn_gene.gameObject).onClick = new Action<GameObject>(this.ItemClickHandler);
		}

		/// <summary>
		/// Dispatches on role and lock state, and reads the lock state again at click time rather
		/// than reusing the one drawn earlier.
		/// </summary>
		private void ItemClickHandler(GameObject obj)
		{
			if (this._isBig)
			{
				if (this._isMainPanel)
				{
					int num = HeroGeneManager.Instance.CheckBigGeneLock(this._geneObj, this._heroData);
					// Lock state 0 sends nothing; the player gets a tip built from the unmet
					// conditions.
					if (num == 0)
					{
						SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
						string text = string.Empty;
						for (int i = 0; i < this._geneObj.gene_condition.Length; i++)
						{
							// Each condition is a '%'-separated string. Entries whose first field
							// is "1" compare field 1 against the hero quality, and entries whose
							// first field is "2" compare it against the player level.
							string[] array = this._geneObj.gene_condition[i].Split(new char[]
							{
								'%'
							});
							// A quality condition names the required quality through GetQualityId,
							// inside a colour tag, e.g. "1%5" adds a tip only when the hero's
							// quality is below 5.
							if (array[0] == "1" && int.Parse(array[1]) > this._heroData.GetQuality())
							{
								QualityFameBigObj data = StaticData.GetData<QualityFameBigObj>(this._heroData.GetQualityId(int.Parse(array[1])));
								text += TextCsv.Load("Tips_gene_unlock2", new object[]
								{
									"<color=" + HeroCommon.GetColorStr(data.quality_colour) + ">" + data.quality_lv_translate + "</color>"
								});
							}
							// A level condition inserts the required level as written, e.g. "2%30"
							// for a player below level 30.
							if (array[0] == "2" && int.Parse(array[1]) > UserManager.Instance.UserInfo.level)
							{
								text += TextCsv.Load("Tips_gene_unlock3", new object[]
								{
									array[1]
								});
							}
						}
						// If every condition is already met, the alert gets an empty string.
						AlertPup.Instance().Alert(text);
					}
					else if (num == 2)
					{
						// State 2 opens this gene's son panel through the view callback.
						SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
						this._refreshPanelSubLevel(this._geneObj);
					}
					else
					{
						// Any other state sends an unlock request, and RetUnlockMainGene handles
						// the reply.
						SoundPlay.Instance.PlayEffectByID(69);
						reqMainGeneLock reqMainGeneLock = new reqMainGeneLock();
						reqMainGeneLock.hero_id = this._heroData.heroObj.ID;
						reqMainGeneLock.main_geneid = this._geneObj.ID;
						DOAService.Instance.CallRemote<reqMainGeneLock>(Command.REQ_UNLOCK_MAINGENE, reqMainGeneLock, Command.RET_UNLOCK_MAINGENE, new Action<byte[]>(this.RetUnlockMainGene));
					}
				}
				else
				{
					// The big gene heading a son panel acts as a back button to the subject
					// layout.
					SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
					this._refreshPanelSubject();
				}
			}
			else
			{
				int num = HeroGeneManager.Instance.CheckSmallGeneLock(this._id, this._heroData);
				// Son genes in states 0 and 2 open the level-up panel, which gets the sub-level
				// callback and the big gene so it can redraw this panel. Other states send an
				// upgrade request that ReqSubGeneUp answers.
				if (num == 0 || num == 2)
				{
					SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
					DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GeneLevel, new HeroGeneLevelUpViewModel
					{
						heroData = this._heroData,
						id = this._id,
						callBack = this._refreshPanelSubLevel,
						mainObj = this._mainObj
					});
				}
				else
				{
					SoundPlay.Instance.PlayEffectByID(69);
					reqSubGeneUp reqSubGeneUp = new reqSubGeneUp();
					reqSubGeneUp.hero_id = this._heroData.heroObj.ID;
					reqSubGeneUp.geneid = this._id;
					DOAService.Instance.CallRemote<reqSubGeneUp>(Command.REQ_UP_SUBGENE, reqSubGeneUp, Command.RET_UP_SUBGENE, new Action<byte[]>(this.ReqSubGeneUp));
				}
			}
		}

		/// <summary>
		/// Code 0 plays the unlock effect and then redraws the son panel of _mainObj. Codes 1 to 5
		/// each show a localized alert, and any other code does nothing.
		/// </summary>
		private void ReqSubGeneUp(byte[] bytes)
		{
			retSubGeneUp retSubGeneUp = ProtobufHelper.DeSerialize<retSubGeneUp>(bytes);
			if (retSubGeneUp.retcode == 0)
			{
				this.Deblocking(delegate
				{
					this._refreshPanelSubLevel(this._mainObj);
				});
			}
			else if (retSubGeneUp.retcode == 1)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_61", new object[0]));
			}
			else if (retSubGeneUp.retcode == 2)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_62", new object[0]));
			}
			else if (retSubGeneUp.retcode == 3)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_63", new object[0]));
			}
			else if (retSubGeneUp.retcode == 4)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_64", new object[0]));
			}
			else if (retSubGeneUp.retcode == 5)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_65", new object[0]));
			}
		}

		/// <summary>
		/// Code 0 plays the unlock effect and then redraws the subject layout. Codes 1 to 3 show
		/// alerts, and other codes are ignored.
		/// </summary>
		private void RetUnlockMainGene(byte[] bytes)
		{
			retMainGeneLock retMainGeneLock = ProtobufHelper.DeSerialize<retMainGeneLock>(bytes);
			if (retMainGeneLock.retcode == 0)
			{
				this.Deblocking(this._refreshPanelSubject);
			}
			else if (retMainGeneLock.retcode == 1)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_61", new object[0]));
			}
			else if (retMainGeneLock.retcode == 2)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_62", new object[0]));
			}
			else if (retMainGeneLock.retcode == 3)
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_65", new object[0]));
			}
		}

		/// <summary>
		/// Stores the role and callbacks that later clicks use, then draws a big gene from geneObj
		/// and the hero's state.
		/// </summary>
		public void SetMainData(HeroData heroData, GeneObj geneObj, bool isMainPanel, bool isBig, Action refreshPanelSubject, Action<GeneObj> refreshPanelSubLevel)
		{
			this._refreshPanelSubject = refreshPanelSubject;
			this._refreshPanelSubLevel = refreshPanelSubLevel;
			this._geneObj = geneObj;
			this._heroData = heroData;
			this._isMainPanel = isMainPanel;
			this._isBig = isBig;
			TextureUtil.SetImageWithPng(this.Image_icon, geneObj.gene_icon, GameUIPath.Gene, null);
			// Texts are hidden for a main gene on the subject layout and for the heading item of a
			// son panel. Other big genes show their name, small name and "+level".
			if ((this._isMainPanel && this._geneObj.is_main) || (!this._isMainPanel && this._isBig))
			{
				this.Text_gene_name.gameObject.SetActive(false);
				this.Text_gene_lv.gameObject.SetActive(false);
				this.Text_gene_explain.gameObject.SetActive(false);
			}
			else
			{
				this.Text_gene_name.gameObject.SetActive(true);
				this.Text_gene_lv.gameObject.SetActive(true);
				this.Text_gene_explain.gameObject.SetActive(true);
				this.Text_gene_name.text = TextCsv.Load(geneObj.gene_big_name, new object[0]);
				this.Text_gene_explain.text = TextCsv.Load(geneObj.gene_small_name, new object[0]);
				this.Text_gene_lv.text = "+" + HeroGeneManager.Instance.GetBigGeneLevel(geneObj, this._heroData);
			}
			// Non-main genes always use the Ice button colour.
			if (this._geneObj.is_main)
			{
				this.btn_gene.color = (Color32)HeroCommon.GetGeneBtnColor((GeneEnum)this._geneObj.gene_type);
			}
			else
			{
				this.btn_gene.color = (Color32)HeroCommon.GetGeneBtnColor(GeneEnum.Ice);
			}
			// State 0 greys the icon and button. States 0 and 1 show the grey overlay, and only
			// state 1 runs the lock animation.
			int num = HeroGeneManager.Instance.CheckBigGeneLock(this._geneObj, this._heroData);
			this.Image_icon.GrayMe(num == 0);
			this.btn_gene.GrayMe(num == 0);
			if (num == 0 || num == 1)
			{
				this.btn_gene_grey.SetActive(true);
				this.Image_lock_animator.enabled = (num == 1);
			}
			else
			{
				this.btn_gene_grey.SetActive(false);
			}
			// Red dots are updated only on the subject layout.
			if (this._isMainPanel)
			{
				RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroBigGene(this._geneObj, this._heroData), this.btn_gene.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
			}
			// The arrow needs all three: the subject layout, HeroGeneManager reporting a level for
			// this gene, and a lock state above 0.
			this.Image_arrow.SetActive(this._isMainPanel && HeroGeneManager.Instance.CheckBigGeneHasLevel(this._geneObj, this._heroData) && num > 0);
		}

		/// <summary>
		/// Draws a son gene from its effect row, found by id and imprinting level; the button
		/// colour follows the big gene it belongs to.
		/// </summary>
		public void SetSonData(HeroData heroData, int id, GeneObj mainGeneObj, bool isMainPanel, bool isBig, Action refreshPanelSubject, Action<GeneObj> refreshPanelSubLevel)
		{
			this._refreshPanelSubject = refreshPanelSubject;
			this._refreshPanelSubLevel = refreshPanelSubLevel;
			this._id = id;
			this._mainObj = mainGeneObj;
			this._heroData = heroData;
			this._isMainPanel = isMainPanel;
			this._isBig = isBig;
			int imprintingLevel = heroData.GetImprintingLevel(this._id);
			int num = HeroGeneManager.Instance.CheckSmallGeneLock(this._id, this._heroData);
			if (num == 0 || num == 1)
			{
				this.btn_gene_grey.SetActive(true);
				this.Image_lock_animator.enabled = (num == 1);
			}
			else
			{
				this.btn_gene_grey.SetActive(false);
			}
			if (mainGeneObj.is_main)
			{
				this.btn_gene.color = (Color32)HeroCommon.GetGeneBtnColor((GeneEnum)mainGeneObj.gene_type);
			}
			else
			{
				this.btn_gene.color = (Color32)HeroCommon.GetGeneBtnColor(GeneEnum.Ice);
			}
			// -1 shows as +0, but the effect row for level 1 still supplies the icon and
			// description.
			if (imprintingLevel == -1)
			{
				imprintingLevel = 1;
				this.Text_gene_lv.text = "+0";
			}
			else
			{
				this.Text_gene_lv.text = "+" + imprintingLevel;
			}
			// Effect rows are keyed id * 100 + level, e.g. id 12 at level 3 reads row 1203, and at
			// -1 it reads 1201.
			GeneEffectObj data = StaticData.GetData<GeneEffectObj>(this._id * 100 + imprintingLevel);
			TextureUtil.SetImageWithPng(this.Image_icon, data.gene_icon, GameUIPath.Gene, null);
			this.Text_gene_name.gameObject.SetActive(true);
			this.Text_gene_lv.gameObject.SetActive(true);
			this.Text_gene_explain.gameObject.SetActive(true);
			this.Text_gene_name.text = TextCsv.Load(data.gene_son_name, new object[0]);
			string text = string.Empty;
			// gene_son[0] selects how the description's placeholders are filled; types not listed
			// leave the description empty.
			switch ((int)data.gene_son[0])
			{
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 11:
			{
				// Type 11 values are scaled by 100, e.g. 0.15 shows as 15; the other single-value
				// types pass gene_son[1] unchanged.
				float value = (data.gene_son[0] != 11f) ? data.gene_son[1] : (data.gene_son[1] * 100f);
				text = TextCsv.Load(data.gene_son_desc, new object[]
				{
					value
				});
				break;
			}
			// Type 8 passes four values. The first is one of two texts, chosen by whether
			// gene_son[1] is 1. Next come career and attribute names keyed by gene_son[2] and
			// gene_son[3], then gene_son[4], which falls back to gene_son[5] when it is 0.
			case 8:
				text = TextCsv.Load(data.gene_son_desc, new object[]
				{
					(data.gene_son[1] == 1f) ? TextCsv.Load("Localize_Text_Tool_649", new object[0]) : TextCsv.Load("Localize_Text_Manual_Replace_187", new object[0]),
					TextCsv.Load("career_" + data.gene_son[2], new object[0]),
					TextCsv.Load("attribute_" + data.gene_son[3], new object[0]),
					(data.gene_son[4] != 0f) ? data.gene_son[4] : data.gene_son[5]
				});
				break;
			// Types 9 and 10 pass an attribute name from gene_son[1], then gene_son[2], which
			// falls back to gene_son[3] when it is 0.
			case 9:
			case 10:
				text = TextCsv.Load(data.gene_son_desc, new object[]
				{
					TextCsv.Load("attribute_" + data.gene_son[1], new object[0]),
					(data.gene_son[2] != 0f) ? data.gene_son[2] : data.gene_son[3]
				});
				break;
			}
			this.Text_gene_explain.text = text;
			RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroSmallGene(id, this._heroData), this.btn_gene.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
			this.Image_arrow.SetActive(HeroGeneManager.Instance.CheckSmallGeneLevel(this._id, this._heroData));
		}

		/// <summary>
		/// Plays the unlock effect on the button, then runs callBack. SuperGraphicRaycast stays
		/// closed under the "Deblocking" key the whole time and reopens only after callBack
		/// returns.
		/// </summary>
		private void Deblocking(Action callBack)
		{
			SuperGraphicRaycast.SetIsOpen(false, "Deblocking");
			GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIGuildMapPrefab_jiesuo.prefab", delegate(GameObject go)
			{
				go.transform.SetParent(this.btn_gene.transform, false);
				// The effect object is destroyed only when it raises effect_stop, and its listener
				// is removed first.
				SuperFunction.Instance.AddEventListener(go, "effect_stop", delegate(SuperEvent se)
				{
					SuperFunction.Instance.RemoveEventListener(go);
					UnityEngine.Object.Destroy(go);
					callBack();
					SuperGraphicRaycast.SetIsOpen(true, "Deblocking");
				});
			}, true, false);
		}
	}
}
