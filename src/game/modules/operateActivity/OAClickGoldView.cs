/*
 * Activity page that shows the click-gold tiers as markers over a progress slider, together with
 * the current count and a countdown. Opening the page requests activity data when the activity is
 * enabled. GetData stores that data in OADoubleClickGoldActivityProxy before redrawing, since
 * every refresh reads only from the proxy. An EVENT_ADD_GOLD event carrying RetBuyGold updates the
 * stored count and redraws the page, while the button opens the view for EFuncUnlockType.JAddGold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using game.modules.Shop;
using game.common.manager;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;

/// <summary>
/// 点金手活动view
/// </summary>
namespace game.modules.operateActivity
{
	public class OAClickGoldView : OATabPageBase
	{
		[UIChild("Text_refresh_time")]
		public ShopRefreshTimer _timer_refresh_item;
		[UIChild("Slider")]
		public Slider _gold_slider;
		[UIChild("btn_dj")]
		public Button _add_gold_btn;
		[UIChild("Text_Num_Count")]
		public Text _num_count_lab;

		/// <summary>
		/// Tier markers; _refresh_ui shows one per tier and hides the rest.
		/// </summary>
		[UIList("Panel_num", 1, 9, false)]
		public List<OAClickGoldProcee> _list_process;

		public int index;


		private void Awake()
		{
			this.InitAllChildren();
			if(_add_gold_btn != null)
			{
				_add_gold_btn.onClick.AddListener(OnClickAddGold);
			}
			// Removed in OnDestroy with the same event name and handler.
			EventBus.Instance.Add("EVENT_ADD_GOLD", AddGoldViewSuccess);
		}

		private void OnDestroy()
		{
			EventBus.Instance.Remove("EVENT_ADD_GOLD", AddGoldViewSuccess);
		}

		/// <summary>
		/// 打开
		/// </summary>
		/// <param name="id"></param>
		public override void Open(MsgPb.DynamicActivityId id)
		{
			base.Open(id);
			// Data is requested only when the click-gold activity passes CheckFinalEnable; GetData
			// is the reply callback.
			if (OAViewManager.Instance.CheckFinalEnable(MsgPb.DynamicActivityId.DynamicActivity_ClickGold))
				OperateActivityManager.Instance.ReqOAInfo(MsgPb.DynamicActivityId.DynamicActivity_ClickGold, GetData);
		}

		/// <summary>
		/// 点击，购买金币
		/// </summary>
		public void OnClickAddGold()
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JAddGold);
		}

		/// <summary>
		/// 返回点金手数据
		/// </summary>
		/// <param name="activity_info"></param>
		public void GetData(MsgPb.RetDynamicActivity activity_info)
		{
			OADoubleClickGoldActivityProxy.SetInfo(activity_info);
			_refresh_ui();
			_refresh_ui_time();
		}

		private void AddGoldViewSuccess(SimpleEvent obj)
		{
			if (obj == null || obj.data == null)
			{
				return;
			}

			// The first event argument must be the RetBuyGold reply. Its click_gold_times replaces
			// the stored count, and only the bar, markers and count label are redrawn, not the
			// timer.
			MsgPb.RetBuyGold ret = obj.data[0] as MsgPb.RetBuyGold;
			if (ret == null)
			{
				return;
			}

			OADoubleClickGoldActivityProxy.UpdateDoubleClickCount(ret.click_gold_times);

			_refresh_ui();
		}

		public void _init_percent_single(List<MsgPb.RetClickGold.Extra> extras, int index, Text per, Text num)
		{
			// Hides the whole parent row when there is no tier at this index.
			if (extras.Count <= index)
			{
				per.transform.parent.gameObject.SetActive(false);
				return;
			}
			per.transform.parent.gameObject.SetActive(true);
			MsgPb.RetClickGold.Extra extra = extras[index];
			num.text = extra.count.ToString();
			per.text = extra.ratio + "%";
			int addGoldCount = OADoubleClickGoldActivityProxy.GetAddGoldCount();
			// Tier labels become interactable only once the current count reaches the tier
			// threshold.
			bool can = addGoldCount >= extra.count;
			num.GetComponent<Selectable>().interactable = can;
			per.GetComponent<Selectable>().interactable = can;
		}

		private void _refresh_ui()
		{
			if (_gold_slider != null)
			{
				_gold_slider.value = OADoubleClickGoldActivityProxy.GetDoubleClickGoldActityProcess();
			}

			List<MsgPb.RetClickGold.Extra> extras = OADoubleClickGoldActivityProxy.GetExtra();

			for (int i = 0; i < _list_process.Count; i++)
			{
				if (i < extras.Count)
				{
					_list_process[i].gameObject.SetActive(true);
					_list_process[i].SetInfo(extras[i]);
				}
				else
				{
					_list_process[i].gameObject.SetActive(false);
				}

			}
			RectTransform rect_tran = _gold_slider.GetComponent<RectTransform>();
			float slider_delta_x = rect_tran.sizeDelta.x;
			// Markers are spaced evenly across the slider width, e.g. a width of 600 with 3 tiers
			// puts them at x 200, 400 and 600, matching the even stops that the progress uses.
			float per_x = (1.0f * slider_delta_x) / extras.Count;

			for (int i = 0; i < _list_process.Count; i++)
			{
				_list_process[i].transform.localPosition = new Vector3(per_x * (i + 1), -0.5f, 0);
			}

			_num_count_lab.text = OADoubleClickGoldActivityProxy.GetAddGoldCount() + string.Empty;
		}

		public void _refresh_ui_time()
		{
			if (_timer_refresh_item != null)
			{
				// The countdown starts from the proxy's remaining time and is restarted only by
				// GetData.
				_timer_refresh_item.InitTimer(OADoubleClickGoldActivityProxy.LeftTime(), null, TimerShowFormot.D_HHMMSS);
			}
		}
	}
}
