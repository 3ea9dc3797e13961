/*
 * Runs the gold-buying panel. It reads the player's level, VIP tier and today's purchase count
 * into an AddGoldData snapshot, then shows prices, gold yields and remaining buys. When a button
 * is pressed it sends a buy request. The multi-buy button either buys at once or opens a confirm
 * dialog whose callback is AddGold, while the single-buy button buys without a dialog after a
 * local balance check. A successful reply refreshes the snapshot, opens the box graphic and, after
 * a 0.2 second delay, shows one of three result widgets. isCanClick is shared by the buttons, the
 * reply handler and the widget close callbacks, and gates purchases while one is in flight or on
 * screen.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using MsgPb;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.eventBus;
using System.Collections.Generic;
using game.common;
using game.common.effect;
using game.common.ui.events;
using game.modules.phpcount;
using game.modules.vip;
using game.modules.resouce.addgold;

namespace game.modules.resouce
{
	public class AddGoldView : ViewBase
	{
		/// <summary>
		/// Name of the EventBus event dispatched after each successful purchase; its data array
		/// holds the RetBuyGold reply as its only element.
		/// </summary>
		public const string EVENT_ADD_GOLD = "EVENT_ADD_GOLD";
		
		/// <summary>
		/// Upper bound on how many purchases one multi-buy makes. GetNowAddGoldData caps the
		/// offered count to it, and the no-buys-left display uses it as the shown batch size.
		/// </summary>
		private const int c_iOnceBuyCountLimit = 10;
		
		[UIChildAttribute("Text_caption3")]
		UnityEngine.UI.Text m_textDoubleRate;
		
		[UIChildAttribute("Text_vip_add_rate")]
		UnityEngine.UI.Text m_textVIPaddition;
		
		/// <summary>
		/// Snapshot from the last ShowCanBuyCount call. The button handlers and ShowBuyGoldSuccess
		/// read it instead of recomputing, so it reflects limits and prices only as of that
		/// refresh.
		/// </summary>
		private AddGoldData m_addGoldData;
		
		private GameObject m_imgBlackBg;
		
		[UIChildAttribute("Text_vipLevel")]
		UnityEngine.UI.Text m_TextVipLevel;
		
		[UIChildAttribute("Text_caption2")]
		UnityEngine.UI.Text m_textCanUseNum;
		
		[UIChildAttribute("Text_currentGoldNum_one")]
		UnityEngine.UI.Text m_currentGoldNum_one;
		
		[UIChildAttribute("Text_currentGoldNum_ten")]
		UnityEngine.UI.Text m_currentGoldNum_ten;
		
		[UIChildAttribute("Text_vipGoldNum_one")]
		UnityEngine.UI.Text m_vipGoldNum_one;
		
		[UIChildAttribute("Text_vipGoldNum_ten")]
		UnityEngine.UI.Text m_vipGoldNum_ten;
		
		[UIChildAttribute("Text_UseDiamondNum_one")]
		UnityEngine.UI.Text m_textUseDiamondNum_one;
		
		[UIChildAttribute("Text_UseDiamondNum_ten")]
		UnityEngine.UI.Text m_textUseDiamondNum_ten;
		
		[UIChildAttribute("btn_dj10")]
		GameObject m_btnAddGoldTen;
		
		[UIChildAttribute("Text_dj10")]
		UnityEngine.UI.Text m_textAddGoldTen;
		
		[UIChildAttribute("btn_dj10_gray")]
		GameObject m_btnAddGoldTenGray;
		
		[UIChildAttribute("btn_dj")]
		GameObject m_btnAddGoldOne;
		
		[UIChildAttribute("btn_dj_gray")]
		GameObject m_btnAddGoldOneGray;
		
		[UIChildAttribute("Btn_close")]
		GameObject m_btnClosePanel;
		
		[UIChildAttribute("Panel_gold_ten")]
		WidgetAddGoldTenSuccess m_widgetAddTenSuccess;
		
		[UIChildAttribute("Panel_gold_one")]
		WidgetGotGoldOneWithoutCrit m_widgetAddOneSuccessWithoutCrit;
		
		[UIChildAttribute("Panel_gold_one_bj")]
		WidgetGotGoldOneWithCrit m_widgetAddOneSuccessWithCrit;
		
		[UIChildAttribute("Trans_show_buy_info")]
		GameObject m_transShowBuyInfo;
		
		[UIChildAttribute("Text_max_buy")]
		UnityEngine.UI.Text m_textMaxBuy;

		[UIChildAttribute("box_close")] 
		GameObject box_close;

		[UIChildAttribute("box_open")]
		GameObject box_open;
		
		[UIChildAttribute("coin_BG")]
		GameObject coin_BG;
		
		[UIChildAttribute("box_star")]
		GameObject box_star;
		
		[UIChildAttribute("money_BG")]
		GameObject money_BG;

		
		
		/// <summary>
		/// 延时展示结果动画
		/// </summary>
		private int delayShow;

		/// <summary>
		/// Set on each AddGold call. It is true only for purchases confirmed through the dialog,
		/// and then a successful reply calls Back before the result is shown.
		/// </summary>
		private bool m_successWillBack = false;
		/// <summary>
		/// Cleared just before a purchase request is sent. The three result-widget close callbacks
		/// set it back to true, and so does a purchase that is refused (short balance or an error
		/// reply).
		/// </summary>
		public bool isCanClick=true;
		public AddGoldView()
		{
		}
		
		/// <summary>
		/// InitAllChildren runs first because every step below dereferences fields marked with
		/// UIChildAttribute.
		/// </summary>
		private void Awake()
		{
			this.InitAllChildren();
			
			game.common.ui.events.UIEventListener.Get(m_btnAddGoldTen).onClick = OnBtnAddGoldTenClicked;
			game.common.ui.events.UIEventListener.Get(m_btnAddGoldOne).onClick = OnBtnAddGoldOneClicked;
			// The gray buttons are shown only when nothing is left to buy, and there both click
			// handlers raise the same limit alert and return.
			game.common.ui.events.UIEventListener.Get(m_btnAddGoldOneGray).onClick = OnBtnAddGoldTenClicked;
			game.common.ui.events.UIEventListener.Get(m_btnAddGoldTenGray).onClick = OnBtnAddGoldOneClicked;
			game.common.ui.events.UIEventListener.Get(m_btnClosePanel).onClick = OnBtnClosePanelClicked;
			
			// Each result widget reports its close through its own event. The handlers close the
			// box graphic, re-enable clicks and hide that widget.
			m_widgetAddTenSuccess.OnWidgetCloseCallback += OnWidgetAddTenSuccessCloseCallback;
			m_widgetAddOneSuccessWithoutCrit.OnWidgetNeedCloseCallback += OnWidgetGotGoldOneWithoutCritNeedCloseCallback;
			m_widgetAddOneSuccessWithCrit.OnWidgetNeedCloseCallback += OnWidgetGotGoldOneWithCritNeedCloseCallback;

			m_textMaxBuy.gameObject.SetActive(false);
			AddEventListeners();
		}
		
		/// <summary>
		/// Result widgets start hidden; each Show call activates its own widget again.
		/// </summary>
		private void Start()
		{
			m_widgetAddTenSuccess.gameObject.SetActive(false);
			m_widgetAddOneSuccessWithoutCrit.gameObject.SetActive(false);
			m_widgetAddOneSuccessWithCrit.gameObject.SetActive(false);
		}
		
		/// <summary>
		/// A level change or the daily reset changes the inputs of the snapshot, so both events
		/// rerun ShowCanBuyCount. OnDestroy removes the same two handlers.
		/// </summary>
		private void AddEventListeners()
		{
			Assets.Scripts.lib.eventBus.EventBus.Instance.Add("USER_LV_CHANGE", ShowCanBuyCount);
			Assets.Scripts.lib.eventBus.EventBus.Instance.Add("EVERYDAY_DATA_RESET", ShowCanBuyCount);
		}

		private void OnDestroy()
		{
			Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("USER_LV_CHANGE", ShowCanBuyCount);
			Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("EVERYDAY_DATA_RESET", ShowCanBuyCount);
		}
		
		/// <summary>
		/// Checks the balance against the summed price of the next addCount purchases, then sends
		/// ReqBuyGold with addCount as buy_times. totalDiamond uses today's count at call time, and
		/// the same value is reported to PhpCountManager on success. The dialog path calls this
		/// with successWillBack true, and the direct paths pass false.
		/// </summary>
		private void AddGold(int addCount, bool successWillBack)
		{
			m_successWillBack = successWillBack;
			int totalDiamond = GetTotalDiamond(addCount);

			//判断钻石数量是否足够
			if (UserManager.Instance.UserInfo.ticket < totalDiamond)
			{
				ShowDiamondNotEnough(UserManager.Instance.UserInfo.ticket, totalDiamond);
				isCanClick = true;
				return;
			}

			ReqBuyGold reqBuyGold = new ReqBuyGold();
			reqBuyGold.buy_times = addCount;
			DOAService.Instance.CallRemote<ReqBuyGold>(Command.REQ_BUY_GOLD, reqBuyGold, Command.RET_BUY_GOLD, (obj) =>
			{
				RetBuyGold retBuyGold = ProtobufHelper.DeSerialize<RetBuyGold>(obj);
				if (retBuyGold == null)
				{
					SuperDebug.LogError("error buy gold callback : obj = null");
					return;
				}
				
				// Any non-success code lets the buttons work again before the specific code is
				// logged or alerted.
				if ((RetCodeType)retBuyGold.retcode != RetCodeType.SUCCESS)
				{
					isCanClick = true;
				}
				// Codes outside RetCodeType reach the default branch and are only logged.
				switch ((RetCodeType)retBuyGold.retcode)
				{
				case RetCodeType.ERROR_CONFIG:
					SuperDebug.LogError("error buy gold callback : error cofig");
					break;
				case RetCodeType.OVER_MAX_BUY_COUNT:
					SuperDebug.LogError("error buy gold callback : over max buy count");
					AlertPup.Instance().Alert(TextCsv.Load("Tips_buygold_max"));
					break;
				case RetCodeType.DIAMOND_IS_INSUFFICIENT:
					SuperDebug.LogError("error buy gold callback : diamond is insufficient");
					AlertPup.Instance().Alert(game.modules.guild.GuildTextConst.GuildSingleBadgeText6);
					break;
				case RetCodeType.SUCCESS:
					if (m_successWillBack)
					{
						Back();
					}

					// The labels refresh inside ShowBuyGoldSuccess before the event goes out, so
					// listeners run after the panel shows the new counts.
					ShowBuyGoldSuccess(retBuyGold);
					SimpleEvent evt = new SimpleEvent(EVENT_ADD_GOLD);
					evt.data = new object[1];
					evt.data[0] = retBuyGold;
					Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(evt);

					//客户端上报活动信息
					PhpCountManager.Instance.DiamondCost(5, totalDiamond);
					break;
				default:
					SuperDebug.LogError("error buy gold callback : type of retcode not found:" + retBuyGold.retcode);
					break;
				}
			});
		}
		
		/// <summary>
		/// Each purchase of the day has its own price row, keyed by its index counting from 1.
		/// Example: with 3 bought today and addCount 2, the prices of rows 4 and 5 are summed. Past
		/// the table's last row, that row's price is used as a ceiling.
		/// </summary>
		private int GetTotalDiamond(int addCount)
		{
			int resultDiamond = 0;
			int hasBuyCount = UserManager.Instance.UserInfo.today_gold_buy_times;
			// An addCount of 0 or less skips the loop and yields 0.
			for (int i = 0; i < addCount; i++)
			{
				int buyPrice = GetNeedDiamondCount(hasBuyCount + i + 1);
				resultDiamond += buyPrice;
			}

			return resultDiamond;
		}
		
		/// <summary>
		/// Goes back from this panel first, then hands the current and needed ticket counts to the
		/// shop helper.
		/// </summary>
		private void ShowDiamondNotEnough(int nowResourceCount, int needCount)
		{
			Back();
			game.modules.Shop.ShopTool.CurrencyCountNotEnoughOperate(CurrencyType.CT_TICKET, nowResourceCount, needCount);
		}
		
		/// <summary>
		/// Refreshes the snapshot and all labels and sets the box graphic to its closed state
		/// before the base class opens the panel.
		/// </summary>
		public override void Open(PanelModelBase model)
		{
			ShowCanBuyCount(null);
            ShowAddGoldEffect(false);
			base.Open(model);
		}
		
		/// <summary>
		/// Splits the reply into base, VIP and activity gold and then picks a result widget. It
		/// opens the box graphic at once, so it stays open until a widget's close callback calls
		/// ShowAddGoldEffect(false).
		/// </summary>
		private void ShowBuyGoldSuccess(RetBuyGold buyGoldData)
		{
            ShowAddGoldEffect(true);
			//获取VIP加成的金币数量
			int totalBuyNum = 0;
			// Each crit multiplier above 1 counts as extra purchases for the VIP share. For
			// buy_times 2 and crit_multi [1, 3], totalBuyNum is 0 + 2 = 2, so the VIP gold is
			// computed for 4 purchases.
			for (int i = 0; i < buyGoldData.crit_multi.Count; i++)
			{
				totalBuyNum += buyGoldData.crit_multi[i] - 1;
			}

			int vipAdditionGoldNum = m_addGoldData.GetVIPAdditionGoldNum(buyGoldData.buy_times + totalBuyNum);
			
			ShowCanBuyCount(null);

			// The base gold shown is what remains of the total after the activity bonus and the
			// VIP share are removed. For example, add_gold_num 5000, activity 500 and VIP 400 give
			// 4100.
			int tmp_add_gold_num = buyGoldData.add_gold_num - buyGoldData.activity_add_gold_num - vipAdditionGoldNum;

			// A multi-buy reply uses the multi-buy widget. A single buy uses the crit widget only
			// when the first multiplier is above 1. Each display is delayed 0.2 seconds, and its
			// handle is kept in delayShow so Close can cancel it.
			if (buyGoldData.buy_times > 1)
			{
				SoundPlay.Instance.PlayEffectByID(61);
				delayShow = SuperTween.Instance.DelayCall(0.2f, () =>
				{
					m_widgetAddTenSuccess.Show(buyGoldData.crit_multi.Count, tmp_add_gold_num, vipAdditionGoldNum, buyGoldData.activity_add_gold_num);
				}
				);
			}
			else if (buyGoldData.buy_times == 1)
			{
				SoundPlay.Instance.PlayEffectByID(60);
                if (buyGoldData.crit_multi.Count > 0 && buyGoldData.crit_multi[0] > 1)
				{
					delayShow = SuperTween.Instance.DelayCall(0.2f, () =>
					{
						m_widgetAddOneSuccessWithCrit.Show(buyGoldData.crit_multi.Count, tmp_add_gold_num, vipAdditionGoldNum, buyGoldData.activity_add_gold_num);
					}
					);
				}
				else
				{
					delayShow = SuperTween.Instance.DelayCall(0.2f, () =>
					{
						m_widgetAddOneSuccessWithoutCrit.Show(tmp_add_gold_num, vipAdditionGoldNum, buyGoldData.activity_add_gold_num);
					}
					);
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the snapshot and rewrites every label. With purchases left, it shows the normal
		/// buttons and the real remaining batch. Otherwise it shows the gray buttons, figures for a
		/// full batch of c_iOnceBuyCountLimit, and a limit message chosen by VIP level.
		/// </summary>
		private void ShowCanBuyCount(SimpleEvent obj)
		{
			m_addGoldData = AddGoldData.GetNowAddGoldData();

			// nowCanBuyCountMore is zero or negative once today's count reaches or passes the
			// daily maximum, and both cases take the gray branch.
			if (m_addGoldData.nowCanBuyCountMore > 0)
			{
				m_textAddGoldTen.text = TextCsv.Load("UI_buygold_continuity", m_addGoldData.nowCanBuyCountMore);
				m_btnAddGoldOne.SetActive(true);
				m_btnAddGoldTen.SetActive(true);
				m_btnAddGoldOneGray.SetActive(false);
				m_btnAddGoldTenGray.SetActive(false);

				//需要钻石数量
				int needDiamond_ten = GetTotalDiamond(m_addGoldData.nowCanBuyCountMore);
				int needDiamond_one = GetTotalDiamond(1);
				m_textUseDiamondNum_ten.text = "X" + needDiamond_ten.ToString();
				m_textUseDiamondNum_one.text = "X" + needDiamond_one.ToString();
			}
			else
			{
				m_textAddGoldTen.text = TextCsv.Load("UI_buygold_continuity", c_iOnceBuyCountLimit);
				m_btnAddGoldOne.SetActive(false);
				m_btnAddGoldTen.SetActive(false);
				m_btnAddGoldOneGray.SetActive(true);
				m_btnAddGoldTenGray.SetActive(true);

				//需要钻石数量
				int needDiamond_ten_gray = GetTotalDiamond(c_iOnceBuyCountLimit);
				int needDiamond_one_gray = GetTotalDiamond(1);
			}
			
			if (m_addGoldData.nowCanBuyCountMore > 0)
			{
				//可购买次数
				m_textCanUseNum.text = TextCsv.Load("UI_buygold_max", m_addGoldData.currentBuyCount, m_addGoldData.maxCanBuy);
				m_textMaxBuy.gameObject.SetActive(false);
				m_textCanUseNum.gameObject.SetActive(true);

				//可获得的金币
				int addGoldNum_ten_left = m_addGoldData.currentLevelData.base_gold_num;
				// The multi-buy gold is the base yield times the batch size: base 1000 with 7 buys
				// left shows x7000, and the VIP share comes from GetVIPAdditionGoldNum for the
				// same count.
				int addGoldNum_ten_right = m_addGoldData.currentLevelData.base_gold_num * m_addGoldData.nowCanBuyCountMore;
				int addGoldNum_ten_vip = m_addGoldData.GetVIPAdditionGoldNum(m_addGoldData.nowCanBuyCountMore);
				int addGoldNum_one_left = m_addGoldData.currentLevelData.base_gold_num;
				int addGoldNum_one_vip = m_addGoldData.GetVIPAdditionGoldNum(1);
				
				m_currentGoldNum_ten.text = "x" + addGoldNum_ten_right.ToString();
				m_vipGoldNum_ten.text = "+" + addGoldNum_ten_vip.ToString();
				m_currentGoldNum_one.text = "x" + addGoldNum_one_left.ToString();
				m_vipGoldNum_one.text = "+" + addGoldNum_one_vip.ToString();

				//需要钻石数量
				int needDiamond_ten = GetNeedDiamondCount(m_addGoldData.currentBuyCount + 1);
				int needDiamond_one = GetTotalDiamond(m_addGoldData.nowCanBuyCountMore);
				m_textUseDiamondNum_one.text = "x" + needDiamond_ten.ToString();
				m_textUseDiamondNum_ten.text = "x" + needDiamond_one.ToString();
			}
			else
			{
				//可购买次数
				m_textCanUseNum.text = TextCsv.Load("UI_buygold_maxred", m_addGoldData.currentBuyCount, m_addGoldData.maxCanBuy);
				m_textCanUseNum.gameObject.SetActive(false);
				if (UserManager.Instance.UserInfo.vip_level < 18u)
				{
					m_textMaxBuy.text = TextCsv.Load("Auto_UIGoldPrefab_3");
				}
				else
				{
					m_textMaxBuy.text = TextCsv.Load("UI_buygold_vipmax");
				}
				
				
				m_textMaxBuy.gameObject.SetActive(true);

				//可获得的金币
				int addGoldNum_ten_left_gray = m_addGoldData.currentLevelData.base_gold_num * c_iOnceBuyCountLimit;
				int addGoldNum_ten_vip_gray = m_addGoldData.GetVIPAdditionGoldNum(c_iOnceBuyCountLimit);
				int addGoldNum_one_left_gray = m_addGoldData.currentLevelData.base_gold_num ;
				int addGoldNum_one_vip_gray = m_addGoldData.GetVIPAdditionGoldNum(1);

				m_currentGoldNum_ten.text = "x" + addGoldNum_ten_left_gray.ToString();
				m_vipGoldNum_ten.text = "+" + addGoldNum_ten_vip_gray.ToString();
				m_currentGoldNum_one.text = "x" + addGoldNum_one_left_gray.ToString();
				m_vipGoldNum_one.text = "+" + addGoldNum_one_vip_gray.ToString();

				//需要钻石数量
				int needDiamond_ten = GetNeedDiamondCount(m_addGoldData.currentBuyCount + 1);
				// The gray multi-buy price still sums c_iOnceBuyCountLimit purchases after today's
				// count, so rows past the table end are priced at the last row.
				int needDiamond_one = GetTotalDiamond(c_iOnceBuyCountLimit);
				m_textUseDiamondNum_one.text = "x" + needDiamond_ten.ToString();
				m_textUseDiamondNum_ten.text = "x" + needDiamond_one.ToString();
			}
			
			//VIP等级
			int vipLevel = (int)UserManager.Instance.UserInfo.vip_level;
			// The level shown here, and the one used for the crit-rate row below, comes from
			// UserInfo.vip_level. The crit row divides crit_change by 10 before formatting, so a
			// table value of 250 shows as 25.
			m_TextVipLevel.text = vipLevel.ToString();

			//暴击率
			m_textDoubleRate.text = TextCsv.Load("UI_buygold_pro", StaticData.GetData<VipObj>(vipLevel).crit_change/(double)10);
			
			//VIP加成比例
			m_textVIPaddition.text = TextCsv.Load("Localize_Text_Manual_Replace_98", m_addGoldData.nowVIPAdditionRate);
		}

		/// <summary>
		/// The ceiling test uses the list's last entry, so it relies on that entry carrying the
		/// largest ID. Any times up to that ID is looked up by ID directly.
		/// </summary>
		private int GetNeedDiamondCount(int times)
		{
			List<BuyGoldObj> buyGoldObjs = StaticData.GetList<BuyGoldObj>();
			if (times > buyGoldObjs[buyGoldObjs.Count - 1].ID)
			{
				return buyGoldObjs[buyGoldObjs.Count - 1].gold_price;
			}
			return StaticData.GetData<BuyGoldObj>(times).gold_price;
		}
		
		/// <summary>
		/// Buys the snapshot's whole remaining batch. When none is left it raises an alert and
		/// returns. Otherwise the button sound plays even if isCanClick then blocks the purchase.
		/// With skip_click_gold_tips set it buys at once; otherwise it fills an AddGoldConfirmModel
		/// and opens the confirm dialog, whose confirm calls AddGold(addCount, true).
		/// </summary>
		private void OnBtnAddGoldTenClicked(GameObject obj)
		{
			int addCount = m_addGoldData.nowCanBuyCountMore;

			if (addCount < 1)
			{
				if (UserManager.Instance.UserInfo.vip_level < 18u)
				{
					AlertPup.Instance().AlertOfTextID("Tips_buygold_max");
				}
				else
				{
					AlertPup.Instance().AlertOfTextID("UI_buygold_vipmax");
				}

				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				return;
			}

			int needDiamondCount = GetTotalDiamond(addCount);

			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

			if (isCanClick == false)
			{
				return;
			}
			if (UserManager.Instance.UserInfo.skip_click_gold_tips)
			{
				isCanClick = false; 
				AddGold(addCount, false);
			}
			else
			{
				AddGoldConfirmModel addGoldConfirmModel = new AddGoldConfirmModel();
				
				addGoldConfirmModel.addGoldNum = addCount;
				addGoldConfirmModel.diamond = needDiamondCount;
				// The dialog's gold figure is base yield times the batch size, the same figure as
				// the multi-buy label.
				addGoldConfirmModel.gold = m_addGoldData.currentLevelData.base_gold_num * m_addGoldData.nowCanBuyCountMore;
				addGoldConfirmModel.vipAdditionGoldNum = m_addGoldData.GetVIPAdditionGoldNum(addCount);
				addGoldConfirmModel.callback = AddGold;

                // Hides the money background and star before the dialog opens; the next
                // ShowAddGoldEffect(false) shows them again.
                CloseLightning(false);
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addGoldConfirmDialog, addGoldConfirmModel);
			}
		}
		
		/// <summary>
		/// Clamps the count to at most one: 0 or a negative value passes through and is rejected
		/// below, and anything above 1 becomes 1. The balance is checked here before AddGold, and
		/// AddGold checks it again.
		/// </summary>
		private void OnBtnAddGoldOneClicked(GameObject obj)
		{
			int addCount = m_addGoldData.nowCanBuyCountMore <= 1 ? m_addGoldData.nowCanBuyCountMore : 1;

			if (addCount < 1)
			{
				if (UserManager.Instance.UserInfo.vip_level < 18u)
				{
					AlertPup.Instance().AlertOfTextID("Tips_buygold_max");
				}
				else
				{
					AlertPup.Instance().AlertOfTextID("UI_buygold_vipmax");
				}
				
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				return;
			}

			if(isCanClick==false) return;
			
			int needDiamondCount = GetTotalDiamond(addCount);
			if (UserManager.Instance.UserInfo.ticket < needDiamondCount)
			{
				ShowDiamondNotEnough(UserManager.Instance.UserInfo.ticket, needDiamondCount);
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				return;
			}
			
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			isCanClick=false;
			AddGold(addCount, false);
		}
		
		private void OnBtnClosePanelClicked(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			DOAUIPanelManager.Instance.BackPanel();
		}
		
		/// <summary>
		/// After a purchase, clicks are re-enabled when a result widget closes. Each of the three
		/// widgets has its own handler.
		/// </summary>
		private void OnWidgetAddTenSuccessCloseCallback()
		{
            ShowAddGoldEffect(false);
			isCanClick=true;
			m_widgetAddTenSuccess.gameObject.SetActive(false);
		}
		
		private void OnWidgetGotGoldOneWithoutCritNeedCloseCallback()
		{
            ShowAddGoldEffect(false);
			isCanClick=true;
			m_widgetAddOneSuccessWithoutCrit.gameObject.SetActive(false);
		}
		
		private void OnWidgetGotGoldOneWithCritNeedCloseCallback()
		{
            ShowAddGoldEffect(false);
			isCanClick=true;
			m_widgetAddOneSuccessWithCrit.gameObject.SetActive(false);
		}
		
        /// <summary>
        /// Switches the box graphic between two states. true shows the opened box and coin
        /// background and hides the closed box, star and money background; false does the reverse.
        /// </summary>
        private void ShowAddGoldEffect(bool isOpen) 
        {
			box_close.SetActive(!isOpen);
			box_open.SetActive(isOpen);
			coin_BG.SetActive(isOpen);

			box_star.SetActive(!isOpen);
			money_BG.SetActive(!isOpen);
        }

		/// <summary>
		/// Touches only the money background and star, and the box itself keeps its state.
		/// </summary>
		private void CloseLightning(bool isOpen)
		{
			money_BG.SetActive(isOpen);
			box_star.SetActive(isOpen);
		}
		
		/// <summary>
		/// Cancels the pending delayed result display so it cannot fire after the panel closes.
		/// Only the most recent handle is stored.
		/// </summary>
		public override void Close()
		{
			SuperTween.Instance.Remove(delayShow);
			base.Close();
		}
		
		/// <summary>
		/// Result codes of RetBuyGold; the reply's integer retcode is cast straight to this type.
		/// </summary>
		private enum RetCodeType
		{
			SUCCESS = 0,
			ERROR_CONFIG = 1,
			OVER_MAX_BUY_COUNT = 2,
			DIAMOND_IS_INSUFFICIENT = 3,
		}

		/// <summary>
		/// Today's purchase limits and VIP figures, computed together by GetNowAddGoldData.
		/// </summary>
		private struct AddGoldData
		{
			public PlayerLevelExpObj currentLevelData;
			public int currentBuyCount;
			public int maxCanBuy;
			public int nowTotalCanBuyCount;
			public int nowCanBuyCountMore;
			public int nowVIPAdditionRate;
			
			public AddGoldData(PlayerLevelExpObj currentLevelData, 
			                   int currentBuyCount, 
			                   int maxCanBuy,
			                   int nowTotalCanBuyCount,
			                   int nowCanBuyCountMore,
			                   int nowVIPAdditionRate)
			{
				this.currentLevelData = currentLevelData;
				this.currentBuyCount = currentBuyCount;
				this.maxCanBuy = maxCanBuy;
				this.nowTotalCanBuyCount = nowTotalCanBuyCount;
				this.nowCanBuyCountMore = nowCanBuyCountMore;
				this.nowVIPAdditionRate = nowVIPAdditionRate;
			}
			
			/// <summary>
			/// Example: a level cap of 20 plus a VIP bonus of 5 gives maxCanBuy 25. With 18 bought
			/// today, 7 remain and nowCanBuyCountMore is 7. With 12 bought, 13 remain and it is
			/// capped to 10. If today's count exceeds the maximum, both values go negative.
			/// </summary>
			public static AddGoldData GetNowAddGoldData()
			{
				PlayerLevelExpObj currentLevelData = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
				int currentBuyCount = UserManager.Instance.UserInfo.today_gold_buy_times;
				int maxCanBuy = currentLevelData.max_gold_point + VipDataManager.Instance.GetVipFuncWithCount(VipDataManager.Instance.VipLevel, MsgPb.VipFuncType.VipFuncType_ExchangeGold);
				int nowTotalCanBuyCount = maxCanBuy - currentBuyCount;
				int nowCanBuyCountMore = c_iOnceBuyCountLimit <= nowTotalCanBuyCount ? c_iOnceBuyCountLimit : nowTotalCanBuyCount;
				int nowVIPAdditionRate = StaticData.GetData<VipObj>(VipDataManager.Instance.VipLevel).vip_bonus;
				
				return new AddGoldData(currentLevelData, currentBuyCount, maxCanBuy, nowTotalCanBuyCount, nowCanBuyCountMore, nowVIPAdditionRate);
			}
			
			/// <summary>
			/// Rounds the per-purchase VIP share to the nearest integer before multiplying: base
			/// 333 at rate 15 gives 49.95 + 0.5, which floors to 50, so 10 buys add 500.
			/// </summary>
			public int GetVIPAdditionGoldNum(int buyCount)
			{
				return Mathf.FloorToInt((float)currentLevelData.base_gold_num * (float)nowVIPAdditionRate / 100f + 0.5f) * buyCount;
			}
		}
	}
}
