/*
 * Lets the player pick up to MaxCandidateHeros heroes and send them as a ladder sign-up. One
 * SuperList lists the player's heroes, filtered by career tab and sorted by power. Another shows
 * the current picks in mSelectedHeroData, padded with empty slots to a fixed size. Clicking a hero
 * toggles it in or out of the picks, btn_yjsz fills the picks with the strongest heroes, and
 * btn_kszd opens a confirmation panel whose callback sends the hero IDs through
 * LadderManager.ReqSignUp. The picks are reloaded from LadderManager's candidate list on start, on
 * candidate-change events and on each later enable, and the view closes itself when the main state
 * leaves SignUp.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.data;
using game.modules.vip;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
	public class UIDWAApplyPrefab : LadderViewBase
	{
		[UIChildAttribute("Text_hit")]
		public Text mTxtText_hit;

		[UIChildAttribute("btn_yjsz")]
		public Button mBtnbtn_yjsz;

		[UIChildAttribute("btn_kszd")]
		public Button mBtnbtn_kszd;

		[UIChildAttribute("HeroView")]
		public GameObject mHeroView;
		public SuperList mHeroViewSuperList;

		[UIChildAttribute("SelectedHeroView")]
		public GameObject mSelectedHeroView;
		public SuperList mSelectedHeroViewSuperList;

		[UIChildAttribute("RightTabs")]
		public TabController mTabControl;

		[UIChildAttribute("Image_arrows_left")]
		public GameObject mArrowLeft;

		[UIChildAttribute("Image_arrows_right")]
		public GameObject mArrowRight;

		/// <summary>
		/// Set at the end of Start. OnEnable checks it because on the first activation Unity calls
		/// OnEnable before Start has set up the lists.
		/// </summary>
		private bool bStarted;

		private List<HeroData> mSelectedHeroData = new List<HeroData>();

		/// <summary>
		/// Fixed size of the selected row and the upper bound on picks.
		/// </summary>
		public int MaxCandidateHeros = 10;

		/// <summary>
		/// Heads registered through AddLadderHeroHead; each gets UpdateState after the selection
		/// changes.
		/// </summary>
		private List<UIDWAHeadCell> mHeadList = new List<UIDWAHeadCell>();

		public List<HeroData> SelectedHeroData
		{
			get
			{
				return this.mSelectedHeroData;
			}
		}

		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(this.mBtnbtn_yjsz.gameObject).onClick += new System.Action<UnityEngine.GameObject>(this.OnBtnbtn_yjszClicked);
			UIEventListener.Get(this.mBtnbtn_kszd.gameObject).onClick += new System.Action<UnityEngine.GameObject>(this.OnBtnbtn_kszdClicked);
			UIEventListener.Get(this.mArrowLeft).onClick += new System.Action<UnityEngine.GameObject>(this.OnArrowLeftClicked);
			UIEventListener.Get(this.mArrowRight).onClick += new System.Action<UnityEngine.GameObject>(this.OnArrowRightClicked);
			this.mHeroViewSuperList = this.mHeroView.GetComponent<SuperList>();
			this.mSelectedHeroViewSuperList = this.mSelectedHeroView.GetComponent<SuperList>();
			this.mTabControl.OnButtonClicked += new TabController.DOnButtonClicked(this.MTabControl_OnButtonClicked);
		}

		private void OnArrowRightClicked(GameObject go)
		{
			// Scrolls the selected row by three slots, starting from its own showIndex.
			this.mSelectedHeroViewSuperList.DisplayIndex(this.mSelectedHeroViewSuperList.showIndex + 3);
		}

		private void OnArrowLeftClicked(GameObject go)
		{
			// Mirror of the right arrow: moves the selected row back by three slots.
			this.mSelectedHeroViewSuperList.DisplayIndex(this.mSelectedHeroViewSuperList.showIndex - 3);
		}

		private void MTabControl_OnButtonClicked(int index)
		{
			List<HeroData> heroDataList = HeroDataManager.Instance.HeroDataList;
			List<HeroData> list = new List<HeroData>();
			// Tabs 1 to 4 show only heroes whose Career equals the tab index; any other index
			// shows all heroes.
			if (1 <= index && index <= 4)
			{
				for (int i = 0; i < heroDataList.Count; i++)
				{
					HeroData heroData = heroDataList[i];
					if (heroData.Career == index)
					{
						list.Add(heroData);
					}
				}
			}
			else
			{
				list.AddRange(heroDataList);
			}
			// The comparator h2 - h1 puts larger values first: comparing 500 with 300 gives -200,
			// so 500 sorts ahead.
			HeroDataManager.Instance.SortByPower(list, (int h1, int h2) => h2 - h1);
			this.mHeroViewSuperList.SetData(list);
		}

		private void Start()
		{
			this.mHeroViewSuperList.Init<UIDWAHeadCell>();
			this.mHeroViewSuperList.CellClickCellHandle = new System.Action<SuperListCell>(this.OnHeroListClicked);
			this.mSelectedHeroViewSuperList.Init<UIDWAHeadCellCandidate>();
			this.mSelectedHeroViewSuperList.CellClickCellHandle = new System.Action<SuperListCell>(this.OnSelectedHeroListClicked);
			this.AddEventBusListener("LadderManager:CandidateListChanged", new System.Action<SimpleEvent>(this.OnEventCandidateListChanged));
			this.AddEventBusListener("LadderManager:StateChanged", delegate(SimpleEvent e)
			{
				this.OnStateChanged();
			});
			// Picks start from the candidates LadderManager already holds, so an earlier sign-up
			// is shown.
			this.mSelectedHeroData = LadderManager.Instance.Candidates.Heros();
			this.RefreshSelectedHeroList();
			this.bStarted = true;
		}

		private void OnEventCandidateListChanged(SimpleEvent e)
		{
			this.mSelectedHeroData = LadderManager.Instance.Candidates.Heros();
			this.RefreshSelectedHeroList();
		}

		private void OnStateChanged()
		{
			LadderState mainState = LadderManager.Instance.MainState;
			// Only an active view closes itself on a state change.
			if (mainState != LadderState.LadderState_SignUp && base.gameObject.activeSelf)
			{
				this.Back();
			}
		}

		private void OnEnable()
		{
			if (this.bStarted)
			{
				// Each re-entry discards local edits to the picks and reloads the hero list
				// without a career filter.
				this.ResetSelect();
				this.mHeroViewSuperList.Clear();
				List<HeroData> data = HeroDataManager.Instance.SortByPower((int h1, int h2) => h2 - h1);
				this.mHeroViewSuperList.SetData(data);
			}
		}

		private void ResetSelect()
		{
			this.mSelectedHeroData = LadderManager.Instance.Candidates.Heros();
			this.RefreshSelectedHeroList();
		}

		private void OnSelectedHeroListClicked(SuperListCell cell)
		{
			SoundPlay.Instance.PlayEffectByID(35);
			if (cell != null)
			{
				UIDWAHeadCellCandidate uIDWAHeadCellCandidate = cell as UIDWAHeadCellCandidate;
				// Padding slots carry null data, so clicks on them do nothing.
				if (uIDWAHeadCellCandidate != null && uIDWAHeadCellCandidate.Data != null)
				{
					this.mSelectedHeroData.Remove(uIDWAHeadCellCandidate.Data);
					this.RefreshSelectedHeroList();
				}
			}
		}

		private void OnHeroListClicked(SuperListCell cell)
		{
			SoundPlay.Instance.PlayEffectByID(35);
			if (cell != null)
			{
				UIDWAHeadCell uIDWAHeadCell = cell as UIDWAHeadCell;
				if (uIDWAHeadCell != null)
				{
					// Clicking a picked hero removes it. Clicking any other hero adds it, unless
					// MaxCandidateHeros are already picked, in which case the click is ignored.
					if (this.mSelectedHeroData.Contains(uIDWAHeadCell.Data))
					{
						this.mSelectedHeroData.Remove(uIDWAHeadCell.Data);
						this.RefreshSelectedHeroList();
					}
					else
					{
						if (this.mSelectedHeroData.Count >= this.MaxCandidateHeros)
						{
							return;
						}
						this.mSelectedHeroData.Add(uIDWAHeadCell.Data);
						this.RefreshSelectedHeroList();
					}
				}
			}
		}

		private void RefreshSelectedHeroList()
		{
			List<HeroData> list = new List<HeroData>();
			list.AddRange(this.mSelectedHeroData);
			// Example: 7 picks with a maximum of 10 add 3 null entries, so the row always shows 10
			// slots.
			for (int i = this.mSelectedHeroData.Count; i < this.MaxCandidateHeros; i++)
			{
				list.Add(null);
			}
			this.mSelectedHeroViewSuperList.SetData(list);
			for (int j = 0; j < this.mHeadList.Count; j++)
			{
				this.mHeadList[j].UpdateState();
			}
		}

		public void AddLadderHeroHead(UIDWAHeadCell head)
		{
			// A null head is logged and not added; duplicates are not checked.
			if (head != null)
			{
				this.mHeadList.Add(head);
			}
			else
			{
				SuperDebug.LogError("Add null LadderHeroHead?");
			}
		}

		private void OnBtnbtn_yjszClicked(UnityEngine.GameObject go)
		{
			this.mSelectedHeroData.Clear();
			this.mSelectedHeroData.AddRange(HeroDataManager.Instance.HeroDataList);
			HeroDataManager.Instance.SortByPower(this.mSelectedHeroData, (int h1, int h2) => h2 - h1);
			// Example: 14 heroes with a maximum of 10 call RemoveRange(10, 4), keeping the ten
			// strongest.
			if (this.mSelectedHeroData.Count > this.MaxCandidateHeros)
			{
				int count = this.mSelectedHeroData.Count - this.MaxCandidateHeros;
				this.mSelectedHeroData.RemoveRange(this.MaxCandidateHeros, count);
			}
			this.RefreshSelectedHeroList();
		}

		private void OnBtnbtn_kszdClicked(UnityEngine.GameObject go)
		{
			// Built first and run only when the player confirms in one of the warning panels
			// below.
			System.Action callback = delegate
			{
				List<int> list = new List<int>();
				for (int i = 0; i < this.mSelectedHeroData.Count; i++)
				{
					list.Add(this.mSelectedHeroData[i].ID);
				}
				LadderManager.Instance.ReqSignUp(list, delegate(RetLadderSignUp ret)
				{
					// ret_code 0 closes the view, and 4 offers the VIP charge panel through a
					// ladderWarningBuyVIP6 warning; other codes do nothing here.
					if (ret.ret_code == 0)
					{
						this.Back();
					}
					else if (ret.ret_code == 4)
					{
						System.Action buyVipCallback = delegate
						{
							VipDataModel vipDataModel = new VipDataModel();
							vipDataModel.MenuType = VipViewMenuType.VIP_VIEW_MENU_TYPE_CHARGE;
							DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, vipDataModel);
						};
						LadderPanelModel ladderPanelModel = new LadderPanelModel();
						ladderPanelModel.Callback = buyVipCallback;
						ladderPanelModel.content = LadderManager.GetText("dwa_currency_4", new object[0]);
						DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderWarningBuyVIP6, ladderPanelModel);
					}
				});
			};
			// With no picks, the warning's callback runs the same autofill as btn_yjsz instead of
			// signing up.
			if (this.mSelectedHeroData.Count <= 0)
			{
				LadderPanelModel noHeroModel = new LadderPanelModel();
				noHeroModel.Callback = delegate
				{
					this.OnBtnbtn_yjszClicked(null);
				};
				// Replace turns each literal "/n" in the loaded text into a real line break.
				noHeroModel.content = TextCsv.Load("dwa_currency_6", new object[0]).Replace("/n", "\n");
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderWarningNoHeroSelected, noHeroModel);
			}
			else if (this.mSelectedHeroData.Count >= this.MaxCandidateHeros)
			{
				// A full row and a partial row differ only in the warning panel and its text; both
				// confirm through the same callback.
				LadderPanelModel ladderPanelModel = new LadderPanelModel();
				ladderPanelModel.Callback = callback;
				ladderPanelModel.content = TextCsv.Load("dwa_currency_2", new object[0]).Replace("/n", "\n");
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderWarningConfirmSignUp, ladderPanelModel);
			}
			else
			{
				LadderPanelModel ladderPanelModel2 = new LadderPanelModel();
				ladderPanelModel2.Callback = callback;
				ladderPanelModel2.content = TextCsv.Load("dwa_currency_3", new object[0]).Replace("/n", "\n");
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderWarningLessThan10, ladderPanelModel2);
			}
		}
	}
}
