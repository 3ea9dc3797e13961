/*
 * Popup for buying gene points with diamonds. Open resets the count to 1, prices it, and starts a
 * repeating timer that refreshes the point total and the countdowns to the next point and to full.
 * The timer stops once points reach the level cap or the view closes. The confirm button checks
 * the cap and shows a price dialog; only that dialog's confirm sends the purchase request, and a
 * successful reply closes the popup and records the diamond spend.
 */
namespace game.modules.hero {
	using AssemblyCSharp;
	using jalvonia.game.common.manager;
	using jalvonia.game.common.network;
	using jalvonia.game.common.ui;
	using game.common.timer;
	using game.common.ui.events;
	using game.data;
	using game.modules.phpcount;
	using MsgPb;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// 武将羁绊购买次数界面
	/// </summary>
	public class HeroGeneBuyView : ViewBase {

		[UIChild ("btn_close")]
		GameObject btn_close;
		[UIChild ("btn_gm")]
		GameObject btn_gm;
		/// <summary>
		/// 当前羁绊点数
		/// </summary>
		[UIChild ("Text_jyd_num2")]
		private Text Text_lv_num1;
		/// <summary>
		/// 购买数量
		/// </summary>
		[UIChild ("Text_jyd_use_num")]
		private Text Text_lv_num2;

		[UIChild ("Text_sj1")]
		private Text Text_caption1;

		[UIChild ("Text_sj2")]
		private Text Text_caption2;

		/// <summary>
		/// 需要消耗的钻石
		/// </summary>
		[UIChild ("Text_diamond_num")]
		private Text Text_diamond_num;
		/// <summary>
		/// Number of points to buy; reset to 1 on Open and kept between 1 and the room under the
		/// cap by ChangeBuyNumber.
		/// </summary>
		private int BuyGeneNum;
		/// <summary>
		/// 花费
		/// </summary>
		private int ticket;

		private void Awake () {

			this.InitAllChildren ();
			UIEventListener.Get (btn_close).onClick = OnCloseHandler;
			UIEventListener.Get (btn_gm).onClick = OnConfrimHandler;
		}
	
		private void OnConfrimHandler(GameObject obj){
			SoundPlay.Instance.PlayEffectByID (56);
			PlayerLevelExpObj _pmodel = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
		    ticket = 0;
			// The cap comes from the player-level row; at or above it no dialog is shown and the
			// popup closes with a notice.
			if (UserManager.Instance.UserInfo.gene_pt < _pmodel.gene_point_limit) {
				ticket = BuyGeneNum * StaticData.GetData<CommonObj>(1).gene_point_value;
				string msg = TextCsv.Load("UI_pvp_gene",ticket,BuyGeneNum);
				CommonUITool.ShowCommonDialog("text_common_title",msg, "UI_button_common_2", () => {
					reqBuyGene data = new reqBuyGene ();
					data.num = BuyGeneNum;
					DOAService.Instance.CallRemote (game.common.Command.REQ_BUY_GENE_PT, data, game.common.Command.RET_BUY_GENE_PT, ReqBuyGene);
				}, true, "UI_button_common_3");
			} else {
				DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.GeneBuy);
                AlertPup.Instance().AlertOfTextID("Tips_gene_buy2");
				return;
			}
		}
		private void ReqBuyGene(byte[] obj){
			retBuyGene ret = ProtobufHelper.DeSerialize<retBuyGene> (obj);
			if (ret.retcode == 0) {
                AlertPup.Instance().AlertOfTextID("Tips_gene_buy1");
				DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.GeneBuy);
				// The spend is logged only for a nonzero price, using the ticket captured when the
				// dialog was shown.
				if (ticket > 0) {
					PhpCountManager.Instance.DiamondCost (1, ticket);
				}
				
			} else if (ret.retcode == 1) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_58"));
			} else if (ret.retcode == 2) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_59"));
			} else if (ret.retcode == 3) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_60"));
			}
		}
		
		private void OnCloseHandler(GameObject obj){		
			SoundPlay.Instance.PlayEffectByID (52);
			DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.GeneBuy);
		}

		public override void Open(jalvonia.game.common.ui.model.PanelModelBase model){
			base.Open (model);
			BuyGeneNum = 1;
			RecalcGenePrice ();
			UpdateTime ();
			TimerManager.Instance.Register (UpdateTime,1,true);
		}

		private void UpdateTime(){
			PlayerLevelExpObj _pmodel = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
			// At the cap the countdown captions hide and the timer unregisters itself, so only
			// another Open starts it again.
			if (UserManager.Instance.UserInfo.gene_pt >= _pmodel.gene_point_limit) {
				Text_caption1.gameObject.SetActive (false);
				Text_caption2.gameObject.SetActive (false);
				TimerManager.Instance.UnRegister (UpdateTime);
				Text_lv_num1.text = UserManager.Instance.UserInfo.gene_pt + "/" + _pmodel.gene_point_limit;
				return;
			} else {
				Text_caption1.gameObject.SetActive (true);
				Text_caption2.gameObject.SetActive (true);
			}
			int geneOneTime = StaticData.GetData<CommonObj>(1).gene_given_time;
			int timeOne = 0;
			int timeAll = 0;
			// With a 600-second interval, reset time 1000 and server time 1250, 250 seconds have
			// passed, so the next point comes in 600 - 250 % 600 = 350. With cap 10 and 7 points,
			// full comes in (10 - 7 - 1) * 600 + 350 = 1550.
			if (UserManager.Instance.UserInfo.gene_reset_time < ServerTime.Instance.GetTime()) {
				//从一天开始到现在总共拖过了几个优惠劵的时间
				int mc_value = ServerTime.Instance.GetTime() - UserManager.Instance.UserInfo.gene_reset_time;
				//计算出现在距离下一个优惠劵出来的时间
				timeOne = geneOneTime - mc_value % geneOneTime;
				//时间转换
				timeAll = (_pmodel.gene_point_limit - UserManager.Instance.UserInfo.gene_pt -1) * geneOneTime + timeOne;
			} else if ( UserManager.Instance.UserInfo.gene_reset_time == ServerTime.Instance.GetTime() ) {
				// When the reset time equals now, the next point is a whole interval away.
				int one =  geneOneTime;
				timeOne = one;
				timeAll = (_pmodel.gene_point_limit - UserManager.Instance.UserInfo.gene_pt -1) * geneOneTime + timeOne;
			} else {
				// A reset time still in the future is counted down to directly.
				int one = UserManager.Instance.UserInfo.gene_reset_time - ServerTime.Instance.GetTime();
				timeOne = one;
				timeAll = (_pmodel.gene_point_limit - UserManager.Instance.UserInfo.gene_pt -1) * geneOneTime + timeOne;
			}
			Text_caption1.text = TimeUtils.SecondsToHHMMSS (timeOne);
			Text_caption2.text = TimeUtils.SecondsToHHMMSS (timeAll);
			Text_lv_num1.text = UserManager.Instance.UserInfo.gene_pt + "/" + _pmodel.gene_point_limit;
		}

		//关闭定时器
		public override void Close(){
			base.Close ();
			TimerManager.Instance.UnRegister (UpdateTime);
		}

		//点击最大
		public void OnClickMax(){
			PlayerLevelExpObj _pmodel = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
			BuyGeneNum = _pmodel.gene_point_limit - UserManager.Instance.UserInfo.gene_pt;
			RecalcGenePrice ();
		}
		//点击最小(1次)
		public void OnClickMin(){
			BuyGeneNum = 1;
			RecalcGenePrice ();
		}

		public void ChangeBuyNumber (int delta){
			PlayerLevelExpObj _pmodel = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
			// Clamps the count to the range 1 to the room left under the level cap.
			BuyGeneNum = Mathf.Max (Mathf.Min (BuyGeneNum + delta, _pmodel.gene_point_limit - UserManager.Instance.UserInfo.gene_pt), 1);
			RecalcGenePrice ();
		}

		public void RecalcGenePrice(){
			Text_lv_num2.text = BuyGeneNum.ToString();
			int cost = BuyGeneNum * StaticData.GetData<CommonObj>(1).gene_point_value;
			Text_diamond_num.text = cost.ToString ();
			// The price turns red when it exceeds the player's ticket balance.
			Text_diamond_num.color = cost <= UserManager.Instance.UserInfo.ticket ? Color.white : Color.red;
		}
	}
}
