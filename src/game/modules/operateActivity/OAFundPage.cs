/*
 * Fund tab page: it builds one row model per configured fund task at Awake, then on each Refresh
 * asks the server for the task list of class 3, copies each returned item's state and progress
 * onto the matching row, sorts the rows and hands them to the SuperList. Refresh runs on open,
 * when a fund task finishes, when an award is claimed and when a purchase succeeds. The tab red
 * dot reflects whether any row is claimable, and is set only after the fund is bought.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.common;
using game.common.manager;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using game.modules.share;
using jalvonia.game.common.network;
using game.modules.task;
using jalvonia.game.common.ui.model;
using UnityEngine.UI;

using game.modules.guild;
using jalvonia.game.common.ui;
using UnityEngine;

namespace game.modules.operateActivity
{
	public class OAFundPage : OATabPageBase
	{
		[UIChild("Text_time_num")]
		private Text m_time;

		[UIChild("Text_introduction")]
		private Text m_desc;

		[UIChild("Button_buy")]
		private GameObject m_buyBtn;

		[UIChild("Panel_superList")]
		private SuperList m_superList;

		/// <summary>
		/// Built once in InitData and reused; each refresh updates these objects in place rather
		/// than recreating them.
		/// </summary>
		private List<OAFundCellData> m_fundTaskCellData = new List<OAFundCellData>();
		private List<DailyTaskObj> m_fundTaskObjList;

		void Awake()
		{
			this.InitAllChildren();
			PointerClickComponent.Get(m_buyBtn).OnClick = OnBuyClick;
			InitData();
		}

        void OnEnable()
        {
			// REFRESH_FUND_PAGE is only heard while the page is active.
			EventBus.Instance.Add(OAFundDataManager.REFRESH_FUND_PAGE, RetFundEnableEvent);
        }

        void OnDisable()
        {
			EventBus.Instance.Remove(OAFundDataManager.REFRESH_FUND_PAGE, RetFundEnableEvent);
		}

		private void OnBuyClick(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			if (UserManager.Instance.UserInfo.fund_enabled)
			{
				SuperDebug.LogError("已经购买过基金了");
			}
			else
			{
				List<PayMoneyObj> payObj = null;
				// Charges the first pay config with platform_type 1 and pay_use 7; the purchase
				// result is not handled here, and the page reloads on REFRESH_FUND_PAGE.
				payObj = StaticData.GetList<PayMoneyObj>().FindAll(x=>x.platform_type == 1 && x.pay_use == 7);
				
				SDKTCI.Instance.Charge(payObj[0].ID);
			
			}
		}

		public void InitData()
		{
			m_fundTaskObjList =  StaticConfig.DictTaskByType[3];

			for (int i = 0; i < m_fundTaskObjList.Count; i++)
			{
				OAFundCellData data = new OAFundCellData();
				data.ConfigData = m_fundTaskObjList[i];
				data.TaskType = (ETaskType)m_fundTaskObjList[i].task_type;
				// Until the server reply arrives, progress shows the player level if the fund is
				// bought or 0 otherwise, and every row starts as Go.
				data.FinishValue = UserManager.Instance.UserInfo.fund_enabled ? UserManager.Instance.UserInfo.level : 0;
				data.MsgData = null;
				data.TaskState = ETaskState.EState_Go;
				m_fundTaskCellData.Add(data);
			}
		}

		public override void Open( MsgPb.DynamicActivityId oAId)
		{
			base.Open( oAId);
			// Marking the activity as opened stops OAFundDataManager's unopened-tab red dot from
			// applying on later initialisations.
			OperateActivityManager.Instance.SetOAHadOpened(m_selfOAId, true);
			m_time.text = TextCsv.Load(StaticData.GetData<OperateActivityObj>((int)m_selfOAId).activity_time_desc);
			m_desc.text = TextCsv.Load(StaticData.GetData<OperateActivityObj>((int)m_selfOAId).activity_desc);
			// Added on every Open and removed in Close.
			EventBus.Instance.Add("OA_FUND_TASK_FINISH",TaskFinish);
			EventBus.Instance.Add("OA_GET_FUND_SUCCESS",GetTaskAwardsFinish);
			Refresh();
		}
		private void GetTaskAwardsFinish(SimpleEvent obj)
		{
			Refresh();
		}
		private void TaskFinish(SimpleEvent obj)
		{
			Refresh();
		}
		private void RefreshBuyBtn()
		{
			CommonObj commonData = StaticData.GetList<CommonObj>()[0];
			bool isDisplayIcon = !UserManager.Instance.UserInfo.fund_enabled;
			m_buyBtn.transform.parent.gameObject.SetActive(isDisplayIcon);
		}

		private void Refresh()
		{
			RefreshBuyBtn();
			// The list stays hidden until the reply has been merged and sorted.
			m_superList.gameObject.SetActive(false);
			MsgPb.ReqDailyTaskList pvpListReq = new MsgPb.ReqDailyTaskList();
			pvpListReq.class_type = 3;
			DOAService.Instance.CallRemote<MsgPb.ReqDailyTaskList>(Command.REQ_DAILY_TASK_LIST, pvpListReq, Command.RET_DAILY_TASK_LIST, CompleteDailyTaskList);
		}
		private void RetFundEnableEvent(SimpleEvent e)
		{
			Refresh ();
		}
		private void CompleteDailyTaskList(byte[] bytes)
		{
			MsgPb.RetDailyTaskList record = ProtobufHelper.DeSerialize<MsgPb.RetDailyTaskList>(bytes);
			List<MsgPb.DailyTaskData> dailytasks = record.dailytask;
			for (int i = 0; i < dailytasks.Count; i++)
			{
				for (int j = 0; j < dailytasks [i].items.Count; j++)
				{
					// The group's progress value is written to every item in that group.
					SetMsgPbData (dailytasks [i].items [j],dailytasks[i].progress);
				}
			}
            // The tab dot needs both a bought fund and at least one claimable row.
            bool taskFinish = UserManager.Instance.UserInfo.fund_enabled && CheckFundIsCanGet();
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, taskFinish);
            m_fundTaskCellData.Sort();
			m_superList.SetData(m_fundTaskCellData);
			m_superList.gameObject.SetActive(true);
		}

        public bool CheckFundIsCanGet()
        {
            for (int i = 0; i < m_fundTaskCellData.Count; ++i)
            {
                if (m_fundTaskCellData[i].TaskState == ETaskState.EState_CanAward)
                {
                    return true;
                }
            }
            return false;
        }

        private void SetMsgPbData(MsgPb.DailyTaskItemData itemData, int progress)
        {
            for (int i = 0; i < m_fundTaskCellData.Count; ++i)
            {
                // Rows absent from the reply keep their earlier state and progress.
                if (m_fundTaskCellData[i].ConfigData.ID == itemData.task_id)
                {
                    m_fundTaskCellData[i].FinishValue = progress;
                    m_fundTaskCellData[i].TaskState = (ETaskState)itemData.state;
                    m_fundTaskCellData[i].MsgData = itemData;

                }
            }
        }

        public override void Close()
        {
            base.Close();
			EventBus.Instance.Remove("OA_FUND_TASK_FINISH" ,TaskFinish);
			EventBus.Instance.Remove("OA_GET_FUND_SUCCESS",GetTaskAwardsFinish);
        }
    }
}
