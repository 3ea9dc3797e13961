/*
 * Holds the fund tab's task rows and the fund's global event handling. OAFundCell renders one
 * OAFundCellData: award icons parsed from the task config, a get, go or already-got control chosen
 * from the server state, and progress text capped at the task target. Tapping get requests the
 * award and, on success, broadcasts OA_GET_FUND_SUCCESS and shows the items. OAFundCellData orders
 * rows claimable first, then in progress, then finished. OAFundDataManager, a lazily created
 * singleton, listens for red-dot initialisation, daily-task completion and fund purchase replies;
 * it updates the fund tab's red dot, marks the fund as bought and broadcasts REFRESH_FUND_PAGE.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.ui.events;
using game.modules.guild;
using game.modules.task;

using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using UnityEngine;

namespace game.modules.operateActivity
{
	public class OAFundCell : SuperListCell
	{
		[UIChild("Text_single_name")]
		private Text m_textCurrentDescribe;

		[UIChild("Text_single_progress")]
		private Text m_textTaskProgress;

		[UIChild("btn_get")]
		private GameObject m_btnGet;

		[UIChild("btn_go")]
		private GameObject m_btnGo;

		[UIChild("btn_has_got")]
		private GameObject m_imgHasGot;

		[UIList("award_item_",1,1,false)]
		private List<UIItem> m_listAwardItems;

		/// <summary>
		/// Row data set by SetData; the click handlers read its config id and task type.
		/// </summary>
		private OAFundCellData m_data;

		[HeaderAttribute("未购买颜色")]
		[SerializeField]
		private Color _notBuyColor = Color.white;

		[HeaderAttribute("未完成颜色")]
		[SerializeField]
		private Color _unfinishColor = new Color(255/255.0f,174/255.0f,0,1);

		[HeaderAttribute("完成颜色")]
		[SerializeField]
		private Color _finishColor = Color.green;

        void Awake()
		{
			this.InitAllChildren();

			UIEventListener.Get(m_btnGet).onClick = OnBtnGetClicked;
			UIEventListener.Get(m_btnGo).onClick = OnBtnGoClicked;

		}

		public override bool SetData (object _data)
		{
			m_data = _data as OAFundCellData;

			// Each parsed entry is read as [item id, count], so an entry of "1001" and "5" becomes
			// five of item 1001.
			List<string[]> awards = m_data.ConfigData.task_award.TransConfig();
			// The list is rebuilt on every SetData because cells are reused, and the award popup
			// in OnBtnGetClicked reads it.
			m_showItems.Clear();
			for (int i = 0; i < awards.Count; i++)
			{
				DisplayItem item = new DisplayItem();
				ItemObj data = StaticData.GetData<ItemObj>(int.Parse(awards[i][0]));
				item.iconPath = data.item_icon;
				item.num = int.Parse(awards[i][1]);
				item.itemData = new ItemData(data.ID,item.num);
				m_showItems.Add(item);
			}
			// Award slots past the parsed entries, or whose count is 0 or less, are hidden.
			for (int i = 0; i < m_listAwardItems.Count; i++)
			{

				if (i < m_showItems.Count)
				{
					DisplayItem item = m_showItems[i];
					if (item.num > 0)
					{
						m_listAwardItems[i].SetItemInfo(m_showItems[i].itemData);
						m_listAwardItems[i].gameObject.SetActive(true);
					}
					else
					{
						m_listAwardItems[i].gameObject.SetActive(false);
					}
				}
				else
				{
					m_listAwardItems[i].gameObject.SetActive(false);
				}

			}

			// All three controls stay hidden until the fund is bought; after that a null MsgData
			// or state 0 shows go, state 1 shows get with a red dot, and state 2 shows already
			// got.
			bool contaioRed =  UserManager.Instance.UserInfo.fund_enabled && m_data.MsgData != null && m_data.MsgData.state == 1;
			m_btnGet.SetActive(contaioRed);
			RedDotCreater.Instance.SetRedDotState(contaioRed,m_btnGet);

			m_btnGo.SetActive(UserManager.Instance.UserInfo.fund_enabled && (m_data.MsgData == null || m_data.MsgData.state == 0));
			m_imgHasGot.SetActive(UserManager.Instance.UserInfo.fund_enabled && m_data.MsgData != null && m_data.MsgData.state == 2);

			m_textCurrentDescribe.text = TextCsv.Load(m_data.ConfigData.task_desc , m_data.ConfigData.task_num);

			// Progress never shows more than the target: with task_num 10, a FinishValue of 7
			// gives "7/10" in the unfinished colour and 12 gives "10/10" in the finished colour;
			// before purchase it reads "0/10".
			if (UserManager.Instance.UserInfo.fund_enabled)
			{
				if (m_data.FinishValue < m_data.ConfigData.task_num)
				{
					m_textTaskProgress.text = String.Format("{0}/{1}", m_data.FinishValue, m_data.ConfigData.task_num);
					m_textTaskProgress.color = _unfinishColor;
				}
				else
				{
					m_textTaskProgress.text = String.Format("{0}/{1}", m_data.ConfigData.task_num,m_data.ConfigData.task_num);
					m_textTaskProgress.color = _finishColor;
				}
			}
			else
			{
				m_textTaskProgress.text = String.Format("{0}/{1}", 0, m_data.ConfigData.task_num);
				m_textTaskProgress.color = _notBuyColor;
			}

			


			return base.SetData (_data);
		}

		/// <summary>
		/// One parsed award entry; itemData is what the claim popup shows.
		/// </summary>
		private struct DisplayItem
		{
			public string iconPath;
			public int num;
			public ItemData itemData;
		}

		/// <summary>
		/// Result codes of the award reply, matched by value against retcode.
		/// </summary>
		private enum EDailyTaskAwardRetType
		{
			Succcess = 0,
			NoConfig = 1,
			NoComplete = 2,
			HasGot = 3,
		}

		private List<DisplayItem> m_showItems = new List<DisplayItem>();

		private void OnBtnGetClicked(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			MsgPb.ReqDailyTaskAward data = new MsgPb.ReqDailyTaskAward();
			data.task_id = m_data.ConfigData.ID;
			DOAService.Instance.CallRemote<MsgPb.ReqDailyTaskAward>(Command.REQ_DAILY_TASK_AWARD, data,
				Command.RET_DAILY_TASK_AWARD, delegate (byte[] bytes)
			{
				MsgPb.RetDailyTaskAward record = ProtobufHelper.DeSerialize<MsgPb.RetDailyTaskAward>(bytes);
				// Success broadcasts OA_GET_FUND_SUCCESS, which OAFundPage handles by reloading
				// its list, then opens the acquire-goods panel.
				switch ((EDailyTaskAwardRetType)record.retcode)
				{
					case EDailyTaskAwardRetType.Succcess:
						EventBus.Instance.Dispatch("OA_GET_FUND_SUCCESS");
						UIAcquireGoodsModel model = new UIAcquireGoodsModel ();
						List<ItemData> itemList = new List<ItemData>();
						for (int i = 0; i < m_showItems.Count; i++)
						{
							DisplayItem item = m_showItems[i];
							if (item.itemData == null)
							{
								continue;
							}
							itemList.Add(m_showItems[i].itemData);
						}
						model.itemList = itemList;
						model.dataType = DataType.ITEM;
						DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.acquireGoods, model);

						break;
					// Each failure code shows its own task text alert.
					case EDailyTaskAwardRetType.NoConfig:
						AlertPup.Instance ().Alert (TaskTextConst.DailyAwardBoxText1);
						break;
					case EDailyTaskAwardRetType.NoComplete:
						AlertPup.Instance ().Alert (TaskTextConst.SingleTaskText1);
						break;
					case EDailyTaskAwardRetType.HasGot:
						AlertPup.Instance ().Alert (TaskTextConst.SingleTaskText2);
						break;
				}
			});
		}
		private void OnBtnGoClicked(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Navigation is left to DailyTaskJump, keyed by the row's task type.
			DailyTaskJump.Jump(m_data.TaskType);
		}
	}

	/// <summary>
	/// Row model sorted by List.Sort in OAFundPage; TaskState and MsgData come from the server
	/// reply and start as Go and null.
	/// </summary>
	public class OAFundCellData: IComparable
	{
		public OAFundCellData()
		{

		}


		public DailyTaskObj ConfigData { get; set;}
		public int FinishValue { get; set;}
		public MsgPb.DailyTaskItemData MsgData { get; set;}
		public ETaskType TaskType { get; set;}
		public ETaskState TaskState { get; set;}

		/// <summary>
		/// Puts claimable rows first, then Go, then Finished: a Finished row compared against a
		/// CanAward row returns 1, so it is placed after it. Rows in the same state are ordered by
		/// the task_order of the unlock config for their task type, then by ascending config ID.
		/// </summary>
		public int CompareTo(object obj)
		{
			OAFundCellData data = obj as OAFundCellData;

			if (data.TaskState == this.TaskState)
			{
				
				DailyTaskUnlockObj objA = StaticData.GetData<DailyTaskUnlockObj>(this.ConfigData.task_type);
				DailyTaskUnlockObj objB = StaticData.GetData<DailyTaskUnlockObj>(data.ConfigData.task_type);
				if (objB.task_order < objA.task_order)
				{
					return 1;
				}
				if (objB.task_order > objA.task_order)
				{
					return -1;
				}

				if (data.ConfigData.ID < this.ConfigData.ID)
				{
					return 1;
				}
				if (data.ConfigData.ID > this.ConfigData.ID)
				{
					return -1;
				}
				return 0;
			}

			// Against a claimable row, Finished and Go rows sort later; any other state compares
			// as equal.
			if (data.TaskState == ETaskState.EState_CanAward)
			{
				if (this.TaskState == ETaskState.EState_Finished || this.TaskState == ETaskState.EState_Go)
				{
					return 1;
				}
				return 0;
			}
			 

			if (data.TaskState == ETaskState.EState_Finished)
			{
				if (this.TaskState == ETaskState.EState_CanAward || this.TaskState == ETaskState.EState_Go)
				{
					return -1;
				}
				return 0;
			}

			// Reached when the other row is neither claimable nor finished, e.g. Go: a claimable
			// row goes before it and any other row goes after it.
			if (this.TaskState == ETaskState.EState_CanAward)
			{
				return -1;
			}
			return 1;
		}
	}


	public class OAFundDataManager
	{

		public const string RET_FUND_ENABLE_EVENT = "RET_FUND_ENABLE_EVENT";
		public const string REFRESH_FUND_PAGE = "REFRESH_FUND_PAGE";

		private static OAFundDataManager _instance = null;

		/// <summary>
		/// Created on first access.
		/// </summary>
		public static OAFundDataManager Instance
		{
			get{ return _instance?? (_instance = new OAFundDataManager ());}
		}

		public OAFundDataManager ()
		{
		}

		public void Reset()
		{
		}



        /// <summary>
        /// Must be called for the handlers below to receive any events; nothing in this class
        /// removes them.
        /// </summary>
        public void InitEvent()
        {
            EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", InitRedDotState);
            EventBus.Instance.Add("DAILY_TASK_FINISH_NOTIFY", TaskFinish);
            EventBus.Instance.Add(RET_FUND_ENABLE_EVENT, RetFundEnableEvent);
        }

		/// <summary>
		/// Returns true only while the fund has not been bought.
		/// </summary>
		public bool CheckFundIsCanBuy()
		{
			if (UserManager.Instance.UserInfo.fund_enabled)
			{
				return false;
			}
			return true;
		}

        private void InitRedDotState(SimpleEvent obj)
        {
            // An activity that was never opened gets a tab red dot whether or not the fund is
            // bought; otherwise the dot is set only when the fund is bought and the FundTask
            // red-dot init state is on.
            if (!OperateActivityManager.Instance.GetOAHadOpened(MsgPb.DynamicActivityId.DynamicActivity_fund)) 
            {
                OAViewManager.Instance.SetTabBtnRedDotData(MsgPb.DynamicActivityId.DynamicActivity_fund, true);
                return;
            }
            if (UserManager.Instance.UserInfo.fund_enabled && RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.FundTask))
            {
                OAViewManager.Instance.SetTabBtnRedDotData(MsgPb.DynamicActivityId.DynamicActivity_fund, true);
                return;
            }
        }

        private void TaskFinish(SimpleEvent obj)
        {
            // data[0] is the list of finished task ids; the loop stops at the first whose
            // task_class is 3, so one notify yields at most one OA_FUND_TASK_FINISH.
            List<int> finishTaskID = obj.data[0] as List<int>;
            for (int i = 0; i < finishTaskID.Count; i++)
            {
                DailyTaskObj data = StaticData.GetData<DailyTaskObj>(finishTaskID[i]);
                if (data.task_class == 3)
                {
                    EventBus.Instance.Dispatch("OA_FUND_TASK_FINISH");
                    if (UserManager.Instance.UserInfo.fund_enabled)
                    {
                        OAViewManager.Instance.SetTabBtnRedDotData(MsgPb.DynamicActivityId.DynamicActivity_fund, true);
                    }
                    break;
                }
            }
        }

		private void RetFundEnableEvent(SimpleEvent e)
		{
			// data[0] holds the purchase reply; only a Succeed code changes any state.
			MsgPb.RetFundEnable data = (MsgPb.RetFundEnable)e.data [0];
			if (ReqFundEnableErrorCode (data.retcode))
			{
				// The local flag is set before REFRESH_FUND_PAGE is dispatched, so the page's
				// refresh already sees the fund as bought.
				UserManager.Instance.UserInfo.fund_enabled = true;
				AlertPup.Instance ().AlertOfTextID ("UI_shop_16");
                SimpleEvent refreshEvent = new SimpleEvent(REFRESH_FUND_PAGE);
                EventBus.Instance.Dispatch(refreshEvent);
                // The purchase is then reported to the SDK and to in-app purchase counting, using
                // the product id and price of PayMoneyObj 103.
                SDKTCI.Instance.Pay("20180130", SDKTCI.Instance.sdkData.UserId, StaticData.GetData<PayMoneyObj>(103).product_id, UserManager.Instance.UserInfo.level.ToString());
                CountToolTW.InAppPurchase(StaticData.GetData<PayMoneyObj>(103).surface_price);
            }
		}

		/// <summary>
		/// Returns true only for Succeed; every other code, unknown ones included, shows an alert
		/// and returns false.
		/// </summary>
		private bool ReqFundEnableErrorCode(int code)
		{
			switch((ReqFundEnableErrorCodeType)code)
			{
				case ReqFundEnableErrorCodeType.Succeed:
					return true;
				case ReqFundEnableErrorCodeType.CurrencyNotEnough:
					AlertPup.Instance ().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_73"));
					return false;
				case ReqFundEnableErrorCodeType.VIPNotEnough:
					AlertPup.Instance ().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_74"));
					return false;
				case ReqFundEnableErrorCodeType.AlreadyBuy:
					AlertPup.Instance ().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_75"));
					return false;
				default:
					AlertPup.Instance ().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_76"));
					return false;
			}

		}

		/// <summary>
		/// Sends through DOAService when it exists and logs an error otherwise.
		/// </summary>
		private void _Send<T>(Command c2sId, T data, Command s2cId, Action<byte[]> delega)
		{
			var op = DOAService.Instance;
			if (op != null)
			{
				op.CallRemote<T>(c2sId, data,s2cId, delega);
			}
			else
			{
				SuperDebug.LogError("OA Manager network connection failed!");
			}
		}
	}
}
