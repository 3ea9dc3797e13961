/*
 * Confirms a multi-buy opened from AddGoldView. Open reads an AddGoldConfirmModel and shows the
 * diamond cost, batch size, gold and VIP share. The confirm button hands the purchase back through
 * the model's callback. If the tips toggle is on, confirm also sends a request to skip this dialog
 * on later buys. The local skip flag is set only when that request returns code 0.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using jalvonia.game.common.manager;
using game.common;
using jalvonia.game.common.network;
using MsgPb;

namespace game.modules.resouce.addgold
{
	public class AddGoldConfirmView : ViewBase
	{
		[UIChildAttribute("Text_buygold_confirmm")]
		UnityEngine.UI.Text m_textTitle;

		[UIChildAttribute("Text_money_num")]
		UnityEngine.UI.Text m_textGoldNum;

		[UIChildAttribute("Text_money_vip_num")]
		UnityEngine.UI.Text m_textVIPAdditionGoldNum;

		[UIChildAttribute("Text_vip_num")]
		UnityEngine.UI.Text m_textVIPValue;

		[UIChildAttribute("btn_confirm")]
		GameObject m_btnConfirm;
		
		[UIChildAttribute("btn_cancel")]
		GameObject m_btnCancel;
		
		[UIChildAttribute("btn_close")]
		GameObject m_btnClose;

		[UIChildAttribute("Toggle_tips")]
		Toggle m_toggle_Tips;

		/// <summary>
		/// Set in Open from the panel model; the confirm handler reads the cost, batch size, sound
		/// id and callback from it.
		/// </summary>
		private AddGoldConfirmModel _addGoldConfirmModel;
		
		public AddGoldConfirmView()
		{
		}

		private void Awake()
		{
			this.InitAllChildren();
			game.common.ui.events.UIEventListener.Get(m_btnConfirm).onClick = onClickConfirmHandler;
			game.common.ui.events.UIEventListener.Get(m_btnCancel).onClick = onClickCancelHandler;
			game.common.ui.events.UIEventListener.Get(m_btnClose).onClick = onClickCancelHandler;
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			
			_addGoldConfirmModel = model as AddGoldConfirmModel;
			
			m_textTitle.text = TextCsv.Load("UI_buygold_confirmm", _addGoldConfirmModel.diamond.ToString(), _addGoldConfirmModel.addGoldNum.ToString());
			m_textGoldNum.text = "x" + _addGoldConfirmModel.gold.ToString();
			m_textVIPAdditionGoldNum.text = string.Format("+{0}", _addGoldConfirmModel.vipAdditionGoldNum);
		}
		
		private void onClickConfirmHandler(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(_addGoldConfirmModel.confirmSoundId);
			// The balance is checked again on confirm. When it is short, the shop helper takes
			// over and the dialog stays open without calling back.
			if (UserManager.Instance.UserInfo.ticket < _addGoldConfirmModel.diamond)
			{
				game.modules.Shop.ShopTool.CurrencyCountNotEnoughOperate(CurrencyType.CT_TICKET, UserManager.Instance.UserInfo.ticket, _addGoldConfirmModel.diamond);
				return;
			}

			if (m_toggle_Tips.isOn)
			{
				//通知服务器点击金币界面勾选不再提示
				ReqSkipClickGoldTips reqSkipClickGoldTips = new ReqSkipClickGoldTips();

				// The skip request does not hold up the purchase: the callback below runs right
				// away, before this reply arrives.
				DOAService.Instance.CallRemote<ReqSkipClickGoldTips>(Command.REQ_SKIP_CLICK_GOLD_TIPS, 
				                                                     reqSkipClickGoldTips, 
				                                                     Command.RET_SKIP_CLICK_GOLD_TIPS, 
				                                                     (bytes) => {
					RetSkipClickGoldTips retSkipClickGoldTips = ProtobufHelper.DeSerialize<RetSkipClickGoldTips>(bytes);
					
					if (retSkipClickGoldTips == null)
					{
						SuperDebug.LogError(retSkipClickGoldTips + "== null");
						return;
					}
					
					if (retSkipClickGoldTips.retcode == 0)
					{
						UserManager.Instance.UserInfo.skip_click_gold_tips = true;
					}
				});
			}
			
			// Passes true, so a successful reply makes AddGoldView call Back before showing the
			// result.
			_addGoldConfirmModel.callback(_addGoldConfirmModel.addGoldNum, true);
		}
		
		private void onClickCancelHandler(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.BackPanel();
		}
	}
}
