/*
 * Panel view for the DynamicActivity_RechargeAward activity, covering its reward slots, button
 * label and claim flow. Awake creates one UIItem per ItemRoots entry, and Start fills them from
 * DailyWelfareObj row 1. Open requests the award state, and Refresh turns that state into a button
 * label and an optional gray material. Clicking the button either starts a charge for the matching
 * PayMoneyObj row or, after a physical-power check, claims the award, closes the panel and shows
 * the items. While the view is enabled, MeiRiYiYuanNotifyMessage triggers AfterPay, which reports
 * the payment and requests the state again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.eventBus;
using game.common.manager;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.info.data;
using game.common;
using game.common.ui.events;
using game.modules.operateactivity.oacandies;

using jalvonia.game.common.ui.model;
using UnityEngine.UI;
using utils;

namespace game.modules.operateactivity.oarecharge2
{
	public class UIOARecharge2 : ViewBase
	{
		public const string MeiRiYiYuanNotifyMessage = "MeiRiYiYuanNotifyMessage";

		public List<GameObject> ItemRoots;
        public Text txtButton;
        public Image imgButton;

        /// <summary>
        /// Holds the widgets in the same order as ItemRoots; they are built once in Awake and
        /// refilled by SetUIItems.
        /// </summary>
        List<UIItem> Items = new List<UIItem>();

		protected  void Awake()
		{
			if(ItemRoots!=null)
			{
				for(int i = 0;i<this.ItemRoots.Count;i++)
				{
					// Passing false keeps the item's local transform under its root instead of
					// preserving its world placement.
					Items.Add(this.CreateUIItem(ItemRoots[i].transform, false));
				}
			}
		}


		void OnEnable()
		{
			EventBus.Instance.Add( MeiRiYiYuanNotifyMessage , AfterPay);
		}

		void OnDisable()
		{
			EventBus.Instance.Remove( MeiRiYiYuanNotifyMessage , AfterPay);
		}

        void Start()
        {
            SetUIItems();
        }

        void SetUIItems()
		{
			var rewards = GetAwardList();
			// Slots past the reward count are hidden; for example, 4 slots and 3 rewards leaves
			// slot 3 inactive.
			for(int i = 0;i<Items.Count;i++)
			{
				if(rewards!=null && i < rewards.Count)
				{
					this.Items[i].gameObject.SetActive(true);
					this.Items[i].SetItemInfo(rewards[i]);
					this.SetItemTooltip(Items[i] , rewards[i].itemid);
				}
				else
				{
					this.Items[i].gameObject.SetActive(false);
				}
			}
		}


		/// <summary>
		/// _hasState stays false until a successful reply arrives; it gates the click handler and
		/// selects the default label.
		/// </summary>
		private bool _hasState = false;
		private MsgPb.DynamicAwardState _state;

		public override void Open (PanelModelBase model)
		{
			base.Open (model);
			// Cleared on every Open so that a state from an earlier opening cannot drive the
			// button before the new reply.
			_hasState = false;
			OperateActivityManager.Instance.ReqOAInfo(MsgPb.DynamicActivityId.DynamicActivity_RechargeAward, 
				(msg)=>{
					if(msg.ret_code == 0)
					{
						_hasState = true;
						// Only the first unit's award state is used.
						_state = (MsgPb.DynamicAwardState)msg.units[0].award_state;
						Refresh();
					}
				}
			);
        }

		public void AfterPay(SimpleEvent e)
		{
            var tableItem = GetTableItem();
            SDKTCI.Instance.Pay("20180130", SDKTCI.Instance.sdkData.UserId, 
                tableItem.product_id,UserManager.Instance.UserInfo.level.ToString());

            CountToolTW.InAppPurchase(this.GetTableItem().surface_price);


            OperateActivityManager.Instance.ReqOAInfo(MsgPb.DynamicActivityId.DynamicActivity_RechargeAward, 
				(msg)=>{
					if(msg.ret_code == 0)
					{
						_hasState = true;
						_state = (MsgPb.DynamicAwardState)msg.units[0].award_state;
						Refresh();
					}
				}
			);
		}

		void Refresh()
		{
            // Cleared first so the gray material remains only in the has_get case.
            imgButton.material = null;
			if(_hasState)
			{
                string textToShow = string.Empty;
				switch(_state) {
				case MsgPb.DynamicAwardState.DynamicAward_not_reach:
		            textToShow = "daily_welfare_tips_01";
					break;
				case MsgPb.DynamicAwardState.DynamicAward_not_get:
                    textToShow = "daily_welfare_tips_02";
					break;
				case MsgPb.DynamicAwardState.DynamicAward_has_get:
                    textToShow = "daily_welfare_tips_03";
                    imgButton.material = UiUtils.GrayMaterial;
					break;
				default:
					break;
				}
                txtButton.text =  TextCsv.Load(textToShow);
			}
			else
			{
				txtButton.text = TextCsv.Load("daily_welfare_tips_01");
			}
		}


		List<ItemData> GetAwardList()
		{
			try
			{
				var _list = new List<ItemData>();
                var welfare = StaticData.GetData<DailyWelfareObj>(1);
                foreach (var item in welfare.daily_welfare_award)
				{
					// Each entry is read as "id%num"; for example, "1001%5" becomes ItemData(1001,
					// 5). A non-numeric part raises FormatException and yields an empty list.
					var awards  = item.Split('%');
					var id = int.Parse(awards[0]);
					var num = int.Parse(awards[1]);
					_list.Add(new ItemData(id,num));
				}
		
				return _list;
			}
			catch(FormatException ex)
			{
				SuperDebug.LogError(ex.Message);
				return new List<ItemData>();
			}
		}

        PayMoneyObj GetTableItem()
        {
            var cfg = StaticData.GetData<DailyWelfareObj>(1);
            List<PayMoneyObj> list = null;
            {
                // Pay rows are narrowed to platform_type 1 and pay_use 3, then matched on
                // true_price against the welfare row; Find returns null when nothing matches.
                list = StaticData.GetList<PayMoneyObj>().FindAll(x => x.platform_type == 1 && x.pay_use == 3);
            }
            return list.Find(o => o.true_price == cfg.true_price);
        }

        //按钮点击处理
        public void OnGetRewardClicked()
        {
            if(!_hasState)
            {
                return;
            }

            if (_state == MsgPb.DynamicAwardState.DynamicAward_not_reach)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

                var tableItem = GetTableItem();
                // A null row from GetTableItem means no matching pay entry, so no charge is
                // started.
                if (tableItem != null)
                {
                    SDKTCI.Instance.Charge(tableItem.ID);
                }

            }
            else if (_state == MsgPb.DynamicAwardState.DynamicAward_not_get)
            {
                var cfg = StaticData.GetData<DailyWelfareObj>(1);
                // The claim is refused when phy is already at or above power_limit; for example, a
                // limit of 100 with phy 100 shows the alert.
                if (UserManager.Instance.UserInfo.phy >= cfg.power_limit)
                {
                    AlertPup.Instance().AlertOfTextID("daily_welfare_tips_04");
                    return;
                }
                OperateActivityManager.Instance.ReqGetOAItemAward(MsgPb.DynamicActivityId.DynamicActivity_RechargeAward, -1,
                    (msg)=>{
                        if(msg.ret_code == 0)
                        {
                            // The panel is closed before the acquire-goods panel opens, and the
                            // shown items come from the config, not from the reply.
                            CloseMe();
                            this.ShowGetItems(GetAwardList());
                        }
                    }
                );
            }
        }

        public void CloseMe()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UIOARecharge2);
        }
    }
}
