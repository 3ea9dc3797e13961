/*
 * Runs a pop-up that offers an extra award in exchange for tickets. Open shows the cost, in red
 * when the player's ticket count is below it, along with a duration text and the two award items
 * read from RoomCommonObj 1. Confirm sends the purchase request, or opens the charge view when
 * tickets are short. A successful reply stores the new extra-award time window on TournamentInfo,
 * fires ExtraAwardChange and reports the spend.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common;
using game.common;
using game.common.info.data;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.modules.phpcount;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;



namespace game.modules.battle.tournament.view
{
	public class UITournamentPopUp2View : ViewBase
	{
		[UIChild("Text_cost_num")]
		private Text Text_cost_num;

		[UIChild("Image_currency")]
		private GameObject Image_currency;

		[UIChild("Image_gold")]
		private GameObject Image_gold;

		[UIChild("Btn_close")]
		private GameObject Btn_close;

		[UIChild("btn_qd")]
		private GameObject btn_qd;

		[UIChild("Text_2")]
		private Text Text_2;

		private UIItem _currencyItem;
		private UIItem _goldItem;

		public UITournamentPopUp2View()
		{

		}

		private void Awake()
		{
			this.InitAllChildren ();
			// Each award slot gets its own instance of the goods prefab, parented under the slot;
			// its UIItem is kept for Open to fill.
			GameObject item1 = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", null, true);
			DisplayUtil.addChild (Image_currency, item1);
			_currencyItem = item1.GetComponent<UIItem> ();

			GameObject item2 = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", null, true);
			DisplayUtil.addChild (Image_gold, item2);
			_goldItem = item2.GetComponent<UIItem> ();

			UIEventListener.Get(Btn_close).onClick = OnCloseHandler;
			UIEventListener.Get(btn_qd).onClick = OnConfirmHandler;
		}

		private void OnConfirmHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			RoomCommonObj roomCo = StaticData.GetData<RoomCommonObj>(1);
			// Same comparison Open uses for the cost color, repeated at click time.
			if(UserManager.Instance.UserInfo.ticket >= roomCo.timer_extra_cost)
			{
				// The alert is closed before the request is sent, so the reply is handled with the
				// pop-up already gone.
				DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TournamentAwardAdd);
				DOAService.Instance.CallRemote<MsgPb.RqRoomBuyExtraAward>(Command.REQ_ROOMBUYEXTRARAWARD,new MsgPb.RqRoomBuyExtraAward(), Command.RET_ROOMBUYEXTRARAWARD, RetRoomBuyExtrarAward);
			}
			else
			{
				WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JChargeView,new object[]{true});
			}

		}

		private void RetRoomBuyExtrarAward(byte[] msg)
		{
			MsgPb.RetRoomBuyExtraAward retData = ProtobufHelper.DeSerialize<MsgPb.RetRoomBuyExtraAward>(msg);
			if(retData.retcode == 0)
			{
				TournamentManager.Instance.TournamentInfo.extrabegintm = retData.extraBegintm;
				TournamentManager.Instance.TournamentInfo.extraendtm = retData.extraEndtm;
				// Dispatched only after both times are stored, so listeners read the new window.
				EventBus.Instance.Dispatch("ExtraAwardChange");
				PhpCountManager.Instance.DiamondCost(58,StaticData.GetData<RoomCommonObj>(1).timer_extra_cost);
			}
			else
			{
				SuperDebug.LogError("购买额外奖励错误 RetRoomBuyExtrarAward");
			}
		}

		private void OnCloseHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TournamentAwardAdd);
		}

		public override void Open(PanelModelBase model)
		{
			base.Open (model);
			RoomCommonObj roomCo = StaticData.GetData<RoomCommonObj>(1);
			if(UserManager.Instance.UserInfo.ticket >= roomCo.timer_extra_cost)
			{
				Text_cost_num.color = Color.white;
			}
			else
			{
				Text_cost_num.color = Color.red;
			}

			Text_cost_num.text = roomCo.timer_extra_cost.ToString();
			// Integer division truncates: for example, timer_duration 5400 gives 1 and timer_unit
			// 90 gives 1.
			Text_2.text = TextCsv.Load("UI_room_26",roomCo.timer_duration/3600,roomCo.timer_unit/60);
			// Each award entry is split on '%' and its first two parts are parsed as ints. Entries
			// 0 and 1 must exist, and int.Parse throws on non-numeric parts.
			string[] currencies = roomCo.timer_extra_award[0].Split('%');
			ItemData data1 = new ItemData(int.Parse(currencies[0]),int.Parse(currencies[1]));
			_currencyItem.SetItemInfo(data1);
			string[] golds = roomCo.timer_extra_award[1].Split('%');
			ItemData data2 = new ItemData(int.Parse(golds[0]),int.Parse(golds[1]));
			_goldItem.SetItemInfo(data2);
		}

	}
}
