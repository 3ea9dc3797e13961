/*
 * Shows a ladder bracket of up to 15 hero panels with seven replay buttons. It reads either
 * LadderManager's live Top8 list or its ReviewTop8 list, depending on the main state.
 * DisplayReview makes that choice, and Refresh, PlayBtnCanClick and OnBtnPlayClicked each repeat
 * it, so they agree as long as the state holds. Enabling the panel or a state change calls
 * RequestInfo, which asks the server for data; list-change events then call Refresh. In review
 * mode the left and right buttons tween SlideRoot between two page positions, and moving left also
 * requests the player's battle record.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using MsgPb;
using game.common.ui.events;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.eventBus;
using XLua;
using game.modules.gamemain;
using game.common;
using game.common.roleFactory;
using utils;
using game.modules.vip;
using SRF;

namespace game.modules.ladder.ui
{
	public class UIDWAZSC3Prefab : LadderControlBase
	{
		#region UI

		[UIChild("btn_play1")]
		public Button mBtnbtn_play1;
		[UIChild("btn_play2")]
		public Button mBtnbtn_play2;
		[UIChild("btn_play3")]
		public Button mBtnbtn_play3;
		[UIChild("btn_play4")]
		public Button mBtnbtn_play4;
		[UIChild("btn_play5")]
		public Button mBtnbtn_play5;
		[UIChild("btn_play6")]
		public Button mBtnbtn_play6;
		[UIChild("btn_play7")]
		public Button mBtnbtn_play7;
		[UIList("Panel_hero", 1, 15)]
		public List<UIDWAZSC3HeroInfo> mHeroInfos;
		[UIChild("SlideRoot")]
		public RectTransform SlideRoot;
		[UIChild("BtnRight")]
		public GameObject mBtnRight;
		[UIChild("BtnLeft")]
		public GameObject mBtnLeft;
		[UIChild("UIDWAMyRecordPrefab")]
		public UIDWAMyRecord mMyBattleRecordRoot;
		[UIChild("Panel_time")]
		public GameObject PanelTime;

		/// <summary>
		/// Width of one page: the slide root's width divided by its child count, so 1600 wide with
		/// 2 children gives 800.
		/// </summary>
		float GetScrollWidth()
		{
			return SlideRoot.GetComponent<RectTransform>().rect.width / SlideRoot.transform.childCount;
		}


		private void Awake()
		{
			this.InitAllChildren();

			// Button n passes index 2*(n-1), so the seven buttons map to list entries 0, 2, 4, 6,
			// 8, 10 and 12, the same indices Refresh checks.
			UIEventListener.Get(mBtnbtn_play1.gameObject).onClick += e => OnBtnPlayClicked(0);
			UIEventListener.Get(mBtnbtn_play2.gameObject).onClick += e => OnBtnPlayClicked(2);
			UIEventListener.Get(mBtnbtn_play3.gameObject).onClick += e => OnBtnPlayClicked(4);
			UIEventListener.Get(mBtnbtn_play4.gameObject).onClick += e => OnBtnPlayClicked(6);
			UIEventListener.Get(mBtnbtn_play5.gameObject).onClick += e => OnBtnPlayClicked(8);
			UIEventListener.Get(mBtnbtn_play6.gameObject).onClick += e => OnBtnPlayClicked(10);
			UIEventListener.Get(mBtnbtn_play7.gameObject).onClick += e => OnBtnPlayClicked(12);

			// Slides from one page width back to x = 0, the position RequestInfo also resets to.
			UIEventListener.Get(mBtnRight.gameObject).onClick += e =>
			{
				float width = GetScrollWidth();
				MoveSlideRoot(width, 0f, 0.5f, () =>
				{
					EnableMyBattleRecordRoot(false);
				});
			};
			UIEventListener.Get(mBtnLeft.gameObject).onClick += e =>
			{
				// hasJoinPrevious is set only by a successful review reply; until then this button
				// shows an alert text instead of sliding.
				if (hasJoinPrevious)
				{
					float width = GetScrollWidth();
					EnableMyBattleRecordRoot(true);
					MoveSlideRoot(0f, width, 0.5f);
				}
				else
				{
					AlertPup.Instance().AlertOfTextID("dwa_currency_76");
				}
			};
		}

		void Start()
		{
			// init event listen
			AddEventBusListener("LadderManager:ReviewTop8Changed", e => Refresh());
			// List changes redraw from data already held, while state changes go back to the
			// server through RequestInfo.
			AddEventBusListener("LadderManager:Top8Changed", e => Refresh());
			AddEventBusListener("LadderManager:StateChanged", e => RequestInfo());
			AddEventBusListener("LadderManager:SubstateChanged", e => RequestInfo());

			// Draws whatever lists LadderManager already holds, before any reply arrives.
			Refresh();
		}

		void OnEnable()
		{
			RequestInfo();
		}

		void RequestInfo()
		{
			// Events that arrive while the panel is hidden are ignored; OnEnable requests again
			// once it shows.
			if (this.gameObject.activeInHierarchy)
			{
				if (DisplayReview())
				{
					bool needs_refresh = LadderManager.Instance.FlagControl.NeedUpdateReview;
					// The flag is cleared before the request is sent, so this call consumes it.
					LadderManager.Instance.FlagControl.NeedUpdateReview = false;

					LadderManager.Instance.ReqReview(msg =>
						{
							if (msg.ret_code == 0)
							{
								hasJoinPrevious = msg.has_join_previous;
								// The left button appears only after a successful reply.
								mBtnLeft.gameObject.SetActive(true);
							}
						});

					// Returns to the first page on every request, so an earlier slide does not
					// persist.
					SlideRoot.anchoredPosition = new Vector2(0f, SlideRoot.anchoredPosition.y);
					mBtnRight.gameObject.SetActive(true);
					mBtnLeft.gameObject.SetActive(false);
				}
				else
				{
					// Live mode has a single page, so both slide buttons are hidden.
					LadderManager.Instance.ReqFieldInfo();
					SlideRoot.anchoredPosition = new Vector2(0f, SlideRoot.anchoredPosition.y);
					mBtnRight.gameObject.SetActive(false);
					mBtnLeft.gameObject.SetActive(false);
				}
			}
		}

		// refresh status
		void Refresh()
		{
			List<LadderTopEight> list;
			if (!DisplayReview())
			{
				list = LadderManager.Instance.Top8;
			}
			else
			{
				list = LadderManager.Instance.ReviewTop8;
			}

			// Slots past the end of the list, or every slot when the list is null, get
			// SetData(null).
			for (int i = 0; i < mHeroInfos.Count; i++)
			{
				if (list != null && i < list.Count)
				{
					mHeroInfos[i].SetData(list[i]);
				}
				else
				{
					mHeroInfos[i].SetData(null);
				}
			}
			PanelTime.gameObject.SetActive(!DisplayReview());

			// Each button is visible only when its entry passes the same replay test that
			// OnBtnPlayClicked applies.
			mBtnbtn_play1.gameObject.SetActive(PlayBtnCanClick(0));
			mBtnbtn_play2.gameObject.SetActive(PlayBtnCanClick(2));
			mBtnbtn_play3.gameObject.SetActive(PlayBtnCanClick(4));
			mBtnbtn_play4.gameObject.SetActive(PlayBtnCanClick(6));
			mBtnbtn_play5.gameObject.SetActive(PlayBtnCanClick(8));
			mBtnbtn_play6.gameObject.SetActive(PlayBtnCanClick(10));
			mBtnbtn_play7.gameObject.SetActive(PlayBtnCanClick(12));
		}

		/// <summary>
		/// Only Champion and Eliminate count as live; every other main state shows the review
		/// lists.
		/// </summary>
		bool DisplayReview()
		{
			var main_state = LadderManager.Instance.MainState;
			switch (main_state)
			{
				case LadderState.LadderState_Champion:
				case LadderState.LadderState_Eliminate:
					return false;
				default:
					return true;
			}
		}

		bool PlayBtnCanClick(int idx)
		{
			List<LadderTopEight> list;
			if (!DisplayReview())
			{
				list = LadderManager.Instance.Top8;
			}
			else
			{
				list = LadderManager.Instance.ReviewTop8;
			}
			// An entry is replayable when it exists, has a nonzero battle_id and has battle_state
			// 1 or 2; for example, idx 12 needs at least 13 entries.
			if (list != null && list.Count > idx)
			{
				if (list[idx].battle_id != 0)
				{
					bool c = (list[idx].battle_state == 1)
						|| (list[idx].battle_state == 2);
					if (c)
					{
						return true;
					}
				}
			}
			return false;
		}

		void OnBtnPlayClicked(int idx)
		{
			List<LadderTopEight> list;
			if (!DisplayReview())
			{
				list = LadderManager.Instance.Top8;
			}
			else
			{
				list = LadderManager.Instance.ReviewTop8;
			}
			if (list != null && list.Count > idx)
			{
				if (list[idx].battle_id != 0)
				{
					bool c = (list[idx].battle_state == 1)
						|| (list[idx].battle_state == 2);
					if (c)
					{
						// A successful reply plays the returned replay; a nonzero ret_code does
						// nothing.
						LadderManager.Instance.ReqBattleReplay(list[idx].battle_id, 
							msg =>
							{
								if (msg.ret_code == 0)
								{
									LadderManager.Instance.Replay(msg.replay);
								}
							});
					}
				}
			}
		}

		private void MoveSlideRoot(float from, float end, float delta, System.Action cb = null)
		{
			// Both slide buttons stay hidden during the tween and reappear on completion before cb
			// runs, so a second slide cannot start mid-tween.
			mBtnRight.gameObject.SetActive(false);
			mBtnLeft.gameObject.SetActive(false);
			SuperTween.Instance.To(from, end, delta, posx=>{
				Vector2 v = this.SlideRoot.anchoredPosition;
				v.x = posx;
				this.SlideRoot.anchoredPosition = v;
			}, () => {
				mBtnRight.gameObject.SetActive(true);
				mBtnLeft.gameObject.SetActive(true);
				if(cb != null)
					cb();
			});
		}

        private void EnableMyBattleRecordRoot(bool val)
		{
			// Only true does anything, by requesting the record; false requests nothing.
			if (val)
			{
				mMyBattleRecordRoot.RequestRecord();
			}
		}

		bool hasJoinPrevious = false;
		static System.Action<RetLadderBattleReplay> clb;


		#endregion UI

	}
}
