/*
 * Shows a ladder panel with the sign-up count and limit, a sign-up time window and the top three
 * entries, plus two buttons that lead to the ladderSignUp or ladderBet panels. Data comes through
 * LadderManager. Start asks for field info and subscribes to sign-up and state events. Each
 * OnEnable asks again for the sign-up count and the top three, and their callbacks store the
 * values and redraw their parts. _Refresh is the full redraw and reads MainState, SignedUp and the
 * time system directly from LadderManager, so it can run before any reply has arrived.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.modules.vip;
using MsgPb;
using System.Collections.Generic;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
	public class PanelZSC1 : LadderControlBase
	{
		[UIChildAttribute("Text_bmrs")]
		public Text mTxtText_bmrs;

		[UIChildAttribute("Text_bmsj")]
		public Text mTxtText_bmsj;

		[UIChildAttribute("Image_bmrs")]
		public Image mImgImage_bmrs;

		[UIChildAttribute("btn_bm")]
		public Image mImgbtn_bm;

		[UIChildAttribute("btn_xz")]
		public Image mImgbtn_xz;

		[UIChildAttribute("Image_bsjs")]
		public Image mImgImage_bsjs;

		/// <summary>
		/// Filled by InitAllChildren from children whose names start with "Panel_"; UpdateTop3
		/// writes one entry into each slot by index.
		/// </summary>
		[UIListAttribute("Panel_", 1, 3, false)]
		public List<UIDWAZSCTopThree> Top3List;

		/// <summary>
		/// Last top-three list received; it stays null until the first successful ReqTopThree
		/// reply, and while it is null UpdateTop3 and CleanupTop3 do nothing.
		/// </summary>
		private List<LadderTopThree> Top3;

		[UIChildAttribute("btn_bm")]
		public Button mBtnbtn_bm;

		[UIChildAttribute("btn_xz")]
		public Button mBtnbtn_xz;

		[UIChildAttribute("Text_bm")]
		public UnityEngine.GameObject txtBM;

		[UIChildAttribute("Text_ybm")]
		public UnityEngine.GameObject txtYBM;

		/// <summary>
		/// Both start at 0 and are set only from a successful ReqSignUpCount reply.
		/// </summary>
		protected int SignUpCount;

		protected int SignUpMax;

		private object lastFieldInfo;

		public PanelZSC1()
		{
		}

		private void Awake()
		{
			// Child references must be bound before the listeners below read mBtnbtn_bm and
			// mBtnbtn_xz.
			this.InitAllChildren();
			UIEventListener.Get(this.mBtnbtn_bm.gameObject).onClick += new System.Action<UnityEngine.GameObject>(this.OnBtnbtn_bmClicked);
			UIEventListener.Get(this.mBtnbtn_xz.gameObject).onClick += new System.Action<UnityEngine.GameObject>(this.OnBtnbtn_xzClicked);
		}

		private void Start()
		{
			this.AddEventBusListener("LadderManager:SignUpChanged", delegate(SimpleEvent e)
			{
				this._Refresh();
			});
			this.AddEventBusListener("LadderManager:StateChanged", delegate(SimpleEvent e)
			{
				this.OnStateChanged();
			});
			utils.UiUtils.SetGaryMaskMaterial(this.mImgbtn_bm.gameObject, false);
			LadderManager.Instance.ReqFieldInfo(null);
			this._Refresh();
		}

		public override void OnClose()
		{
			this.Cleanup();
			base.OnClose();
		}

		private void Cleanup()
		{
			this.CleanupTop3();
		}

		private void OnEnable()
		{
			// Runs on every activation, so reopening the panel fetches the count and the top three
			// again instead of showing cached values.
			this.ReqSignUpCount();
			this.ReqTopThree();
		}

		private void OnStateChanged()
		{
			this._Refresh();
			// A state change can alter the limit or the count, so they are fetched again as well
			// as redrawn.
			this.ReqSignUpCount();
		}

		private void ReqSignUpCount()
		{
			LadderManager.Instance.ReqSignUpCount(delegate(RetLadderSignUpCount msg)
			{
				// On a nonzero ret_code the old count and limit stay and nothing is redrawn.
				if (msg.ret_code == 0)
				{
					this.SignUpMax = msg.max_count;
					this.SignUpCount = msg.current_count;
					this.UpdateSignUp();
				}
			});
		}

		private void ReqTopThree()
		{
			LadderManager.Instance.ReqTopThree(delegate(RetLadderTopThree msg)
			{
				if (msg.ret_code == 0)
				{
					this.Top3 = msg.top_three;
					this.UpdateTop3();
				}
			});
		}

		private void _Refresh()
		{
			LadderState mainState = LadderManager.Instance.MainState;
			// In the End state the Image_bsjs image replaces the count image, the time text and
			// btn_bm; in every other state the reverse holds.
			bool flag = mainState == LadderState.LadderState_End;
			this.mImgImage_bsjs.gameObject.SetActive(flag);
			this.mImgImage_bmrs.gameObject.SetActive(!flag);
			this.mTxtText_bmsj.gameObject.SetActive(!flag);
			this.mBtnbtn_bm.gameObject.SetActive(!flag);
			this.txtBM.gameObject.SetActive(!LadderManager.Instance.SignedUp);
			this.txtYBM.gameObject.SetActive(LadderManager.Instance.SignedUp);
			// Once signed up, txtYBM replaces txtBM, the Button component is turned off and
			// btn_bm's image gets gray mask 1.
			this.mBtnbtn_bm.enabled = !LadderManager.Instance.SignedUp;
			utils.UiUtils.SetGaryMask(this.mImgbtn_bm.gameObject, (!LadderManager.Instance.SignedUp) ? 0 : 1);
			this.UpdateSignUp();
			LadderTime ladderTime = LadderManager.Instance.TimeSystem.Get(LadderState.LadderState_SignUp, LadderSubState.LadderSubState_null);
			// When the time system has no SignUp entry, the text keeps its previous content.
			if (ladderTime != null)
			{
				// Signed-up players get a text built from the end time only; others get one built
				// from the begin and end times.
				if (LadderManager.Instance.SignedUp)
				{
					this.mTxtText_bmsj.text = LadderManager.GetText("dwa_currency_26", new object[]
					{
						ladderTime.EndToString()
					});
				}
				else
				{
					this.mTxtText_bmsj.text = LadderManager.GetText("dwa_currency_24", new object[]
					{
						ladderTime.BeginToString(),
						ladderTime.EndToString()
					});
				}
			}
			this.UpdateTop3();
		}

		private void UpdateSignUp()
		{
			// The format depends on whether the count has reached the limit: 12 of 30 uses
			// dwa_currency_23 and 30 of 30 uses dwa_currency_25. Before any reply both values are
			// 0, so 0 >= 0 selects dwa_currency_25.
			if (this.SignUpCount >= this.SignUpMax)
			{
				this.mTxtText_bmrs.text = LadderManager.GetText("dwa_currency_25", new object[]
				{
					this.SignUpCount,
					this.SignUpMax
				});
			}
			else
			{
				this.mTxtText_bmrs.text = LadderManager.GetText("dwa_currency_23", new object[]
				{
					this.SignUpCount,
					this.SignUpMax
				});
			}
		}

		private void UpdateTop3()
		{
			List<LadderTopThree> top = this.Top3;
			if (top != null)
			{
				for (int i = 0; i < this.Top3List.Count; i++)
				{
					// Slots past the end of the list, or whose entry has an empty user_name, get
					// null; with two entries and three slots, the third slot is set to null.
					if (top != null && i < top.Count)
					{
						if (!string.IsNullOrEmpty(top[i].user_name))
						{
							this.Top3List[i].SetData(top[i]);
						}
						else
						{
							this.Top3List[i].SetData(null);
						}
					}
					else
					{
						this.Top3List[i].SetData(null);
					}
				}
			}
		}

		private void CleanupTop3()
		{
			List<LadderTopThree> top = this.Top3;
			if (top != null)
			{
				for (int i = 0; i < this.Top3List.Count; i++)
				{
					// Only slots that had a matching entry in Top3 are cleaned up.
					if (top != null && i < top.Count)
					{
						this.Top3List[i].Cleanup();
					}
				}
			}
		}

		private void OnBtnbtn_bmClicked(UnityEngine.GameObject go)
		{
			// The checks run in order: a wrong state shows an alert, an existing sign-up ends
			// silently, a full ladder offers the VIP charge panel, and only otherwise does the
			// ladderSignUp panel open.
			if (LadderManager.Instance.MainState != LadderState.LadderState_SignUp)
			{
				AlertPup.Instance().AlertOfTextID("dwa_currency_1", new object[0]);
				return;
			}
			if (LadderManager.Instance.SignedUp)
			{
				return;
			}
			// The SignUpMax > 0 test keeps the zero defaults, before the first reply, from
			// counting as full.
			if (this.SignUpMax > 0 && this.SignUpCount >= this.SignUpMax)
			{
				// Runs only if the user accepts in the ladderWarningBuyVIP6 panel, and opens the
				// VIP view on its charge menu.
				System.Action callback = delegate
				{
					VipDataModel vipDataModel = new VipDataModel();
					vipDataModel.MenuType = VipViewMenuType.VIP_VIEW_MENU_TYPE_CHARGE;
					DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, vipDataModel);
				};
				LadderPanelModel ladderPanelModel = new LadderPanelModel();
				ladderPanelModel.Callback = callback;
				ladderPanelModel.content = LadderManager.GetText("dwa_currency_4", new object[0]);
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderWarningBuyVIP6, ladderPanelModel);
			}
			else
			{
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderSignUp, null);
			}
		}

		private void OnBtnbtn_xzClicked(UnityEngine.GameObject go)
		{
			if (LadderManager.Instance.MainState == LadderState.LadderState_SignUp)
			{
				// The ladderBet panel opens only when the reply lists at least one unit; an empty
				// list shows an alert and a failed reply shows nothing.
				LadderManager.Instance.ReqBetInfo(delegate(RetLadderBetList msg)
				{
					if (msg.ret_code == 0)
					{
						if (msg.units.Count > 0)
						{
							DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderBet, null);
						}
						else
						{
							AlertPup.Instance().AlertOfTextID("UI_Common_Text_143", new object[0]);
						}
					}
				});
			}
			else
			{
				AlertPup.Instance().AlertOfTextID("dwa_currency_1", new object[0]);
			}
		}
	}
}
