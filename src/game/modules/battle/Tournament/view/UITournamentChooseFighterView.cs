/*
 * Drives the tournament hero-pick screen: it shows the hero list and lets the player pick, cancel,
 * random-pick and confirm heroes, then plays the versus effect before the battle starts. Each pick
 * goes to the server as an RqRoomHeroAction, and the list and side panels are redrawn only when
 * the event bus raises SelectHeroEvent or ChangeSelectEvent. Open subscribes four bus handlers and
 * starts a repeating timer, and Close must undo both because the handlers read TournamentManager's
 * shared state. IsSelectHero decides which side's timer counts down and whether the buttons show.
 */
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.data;
using game.common.ui.events;
using game.modules.battle.Tournament.element;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.common.timer;
using MsgPb;

namespace game.modules.battle.tournament.view
{
	public class UITournamentChooseFighterView : ViewBase
	{
		#region define

		[UIChild("Panel_hero_range")]
		private SuperList Panel_hero_range;

		[UIChild("Text_instruction")]
		private Text Text_instruction;

		[UIChild("Button_confirm")]
		private GameObject Button_confirm;

		[UIChild("Button_random")]
		private GameObject Button_random;

		[UIChild("Panel_blue")]
		private GameObject Panel_blue;

		[UIChild("Panel_red")]
		private GameObject Panel_red;

		[UIChild("eff_pK")]
		private GameObject eff_pK;

		[UIChild("Image_property_tips")]
		private GameObject Image_property_tips;

		[UIChild("Text_property_1")]
		private Text Text_property_1;

		[UIChild("Text_property_num_1")]
		private Text Text_property_num_1;

		[UIChild("Text_property_2")]
		private Text Text_property_2;

		[UIChild("Text_property_num_2")]
		private Text Text_property_num_2;

		[UIChild("Text_property_3")]
		private Text Text_property_3;

		[UIChild("Text_property_num_3")]
		private Text Text_property_num_3;

		/// <summary>
		/// Side panels added in Awake: the left one gets the player's pickable count and countdown,
		/// the right one the opponent's.
		/// </summary>
		private TournamentChooseItemView _leftChoose;
		private TournamentChooseItemView _rightChoose;
		/// <summary>
		/// Id of the latest SuperTween delayed call, kept so Close can cancel it; 0 is treated as
		/// none pending.
		/// </summary>
		private int _delayid;

		#endregion

		private void Awake()
		{
			this.InitAllChildren();
			Image_property_tips.SetActive (false);
			_leftChoose = Panel_blue.AddComponent<TournamentChooseItemView>();
			_rightChoose = Panel_red.AddComponent<TournamentChooseItemView>();

			UIEventListener.Get (Button_confirm).onClick = ConfirmHandler;
			UIEventListener.Get (Button_random).onClick = RandomHandler;
			Panel_hero_range.CellClickCellHandle = SelectHeroHandler;
		}

		private void SelectHeroHandler(SuperListCell cell){
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Cell clicks are ignored unless IsSelectHero holds, the same check that gives the
			// left panel the countdown.
			if (TournamentManager.Instance.IsSelectHero ()) {
				UITournamentChooseCell c = cell as UITournamentChooseCell;
				// Only cells whose hero status is below 2 react: status 1 sends that hero as
				// cancelHeroid, status 0 as selectHeroid.
				if(c!=null&&c.HeroInfo.status<2){
					Image_property_tips.SetActive (false);
					ShowTip (c);
					var req = new RqRoomHeroAction ();
					req.flag = 1;
					if (c.HeroInfo.status == 1) {
						req.cancelHeroid = c.HeroInfo.heroId;
					} else if (c.HeroInfo.status == 0) {
						// At the pick maximum, the first temp-selected hero goes out as
						// cancelHeroid together with the new selectHeroid, so one request drops
						// that hero and adds the clicked one; if GetFirstSelectTempHero returns
						// null, only the select is sent.
						if (TournamentManager.Instance.IsSelectHeroMax ()) {
							var hero = TournamentManager.Instance.GetFirstSelectTempHero ();
							if (hero != null) {
								req.cancelHeroid = hero.heroId;
							}
						}
						req.selectHeroid = c.HeroInfo.heroId;
					}

					// This view redraws the list only on SelectHeroEvent, not in the reply
					// handler.
					DOAService.Instance.CallRemote<RqRoomHeroAction> (Command.REQ_ROOMHEROACTION, req, Command.RET_ROOMHEROACTION, RetRoomHeroAction);
				}
			}
		}

		private void RetRoomHeroAction(byte[] msg){
			var result = ProtobufHelper.DeSerialize<RetRoomHeroAction> (msg);
			if (result.retcode == 0) {
			}
		}

		/// <summary>
		/// 简要显示属性情况
		/// </summary>
		/// <param name="cell">Cell.</param>
		private void ShowTip(UITournamentChooseCell cell){
			MatchHeroData hero = cell.HeroData;
			if (hero != null) {
				int attack = hero.GetAttributeAddValue (AttributeType.attack);
				int physics_defence = hero.GetAttributeAddValue (AttributeType.defence);
				int hp = hero.GetAttributeAddValue (AttributeType.hp);
				// The tip shows only when all three bonuses are non-zero; for example attack 5,
				// defence 3, hp 0 leaves it hidden, since the caller already hid it.
				if (attack != 0 && physics_defence != 0 && hp != 0) {
					Image_property_tips.SetActive (true);
					Image_property_tips.transform.localPosition = cell.transform.localPosition;
					Text_property_1.text = TextCsv.Load ("attribute_1");
					Text_property_2.text = TextCsv.Load ("attribute_2");
					Text_property_3.text = TextCsv.Load ("attribute_3");
					Text_property_num_1.text = "+" + attack;
					Text_property_num_2.text = "+" + physics_defence;
					Text_property_num_3.text = "+" + hp;
				}
			}
		}

		/// <summary>
		/// 事件 - 随机选择英雄列表事件.
		/// </summary>
		private void RandomHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			var req = new RqRoomHeroAction ();
			req.flag = 2;
			// Uses the same rule as a manual pick at the maximum, but with flag 2 and no
			// selectHeroid. There is no IsSelectHero check here; ChangeSelectUser hides the button
			// outside the player's turn.
			if (TournamentManager.Instance.IsSelectHeroMax ()) {
				var hero = TournamentManager.Instance.GetFirstSelectTempHero ();
				if (hero != null) {
					req.cancelHeroid = hero.heroId;
				}
			}
			DOAService.Instance.CallRemote<RqRoomHeroAction> (Command.REQ_ROOMHEROACTION, req, Command.RET_ROOMHEROACTION, RetRoomHeroAction);
		}

		/// <summary>
		/// 事件 - 确定选择英雄列表事件.
		/// </summary>
		private void ConfirmHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Confirm is sent only once IsSelectHeroMax holds; otherwise a localized alert is
			// shown and nothing goes to the server.
			if (TournamentManager.Instance.IsSelectHeroMax ()) {
				var req = new RqRoomHeroConfirm ();
				DOAService.Instance.CallRemote<RqRoomHeroConfirm> (Command.REQ_ROOMHEROCONFIRM, req, Command.RET_ROOMHEROCONFIRM, RetRoomHeroConfirm);
			} else {
				AlertPup.Instance ().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_27"));
			}
		}

		private void RetRoomHeroConfirm(byte[] msg){
			var result = ProtobufHelper.DeSerialize<RetRoomHeroConfirm> (msg);
			if (result.retcode == 0) {
			}
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			SoundPlay.Instance.PlayMusicByID(157);
			SoundPlay.Instance.PlayEffectByID(160);
			// These four subscriptions are matched by the Remove calls in Close; without them a
			// closed view would keep reacting to bus events.
			EventBus.Instance.Add ("SelectHeroEvent", SelectHero);
			EventBus.Instance.Add ("ChangeSelectEvent", ChangeSelectUser);
			EventBus.Instance.Add ("SelectOverEvent", SelectHeroOver);
			EventBus.Instance.Add ("RECONNECT_SUCCESS", ReconnectSuccess);

			// Draws the initial state directly, passing null because ChangeSelectUser ignores its
			// event argument.
			ChangeSelectUser (null);
			SetChooseData ();
			SetListData ();
			eff_pK.SetActive (false);

			// If picking had already ended before the panel opened, the countdown is skipped and
			// the versus sequence runs after a 1.5 delay. Otherwise the time is shown now and
			// refreshed through TimerManager with interval 1.
			if (TournamentManager.Instance.IsSelectOver) {
				_delayid = Assets.Scripts.lib.superTween.SuperTween.Instance.DelayCall(1.5f, ()=>{SelectHeroOver(null);});
			} else {
				UpdateTime();
				game.common.timer.TimerManager.Instance.Register (UpdateTime, 1);
			}
		}

		/// <summary>
		/// After a reconnect the room is dropped: the heartbeat stops, RoomId is reset to 0 and the
		/// game main panel opens.
		/// </summary>
		private void ReconnectSuccess(SimpleEvent obj)
		{
			TournamentManager.Instance.StartOrStopHeart (false);
			TournamentManager.Instance.RoomId = 0L;
			DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.GameMain, null, false);
		}

		private void UpdateTime()
		{
			// The guard keeps the ulong subtraction from wrapping. With SelectEndTime 1000 and
			// server time 970, the active side shows 30; at time 1001 nothing is updated.
			if (TournamentManager.Instance.SelectEndTime >= ((ulong)ServerTime.Instance.GetTime())) {
				if (TournamentManager.Instance.IsSelectHero ()) {
					_leftChoose.SetTime (TournamentManager.Instance.SelectEndTime - (ulong)ServerTime.Instance.GetTime ());
				} else {
					_rightChoose.SetTime (TournamentManager.Instance.SelectEndTime - (ulong)ServerTime.Instance.GetTime ());
				}
			}
		}

		private void SelectHeroOver(SimpleEvent se)
		{
			// Runs only when SelectEndTime is 0. After 0.96 it plays effect 166 and shows eff_pK,
			// then after another 1.1 it calls StartBattle, about 2.06 after the event. Each step
			// overwrites _delayid, so Close cancels the latest pending delay.
			if (TournamentManager.Instance.SelectEndTime == 0L) {
				_delayid = Assets.Scripts.lib.superTween.SuperTween.Instance.DelayCall (0.96f, () => {
					SoundPlay.Instance.PlayEffectByID (166);
					eff_pK.SetActive (true);
					_delayid = Assets.Scripts.lib.superTween.SuperTween.Instance.DelayCall (1.1f, StartBattle);
				});
			}
		}

		private void StartBattle()
		{
			TournamentManager.Instance.StartBattle();
		}

		private void ChangeSelectUser(SimpleEvent se)
		{
			// A side holding 6 heroes ends the picking display, and the buttons, both timers and
			// the tip are hidden. Otherwise the player's turn shows the buttons, the
			// remaining-count instruction and the left timer, and the opponent's turn shows the
			// right timer.
			if (TournamentManager.Instance.OwnerHeroList.Count == 6 || TournamentManager.Instance.OppHeroList.Count == 6) {
				Text_instruction.text = TextCsv.Load ("UI_room_37");
				Button_confirm.SetActive (false);
				Button_random.SetActive (false);
				_leftChoose.ShowTime (false);
				_rightChoose.ShowTime (false);
				Image_property_tips.SetActive (false);
			} else if (TournamentManager.Instance.IsSelectHero ()) {
				Text_instruction.text = TextCsv.Load ("UI_room_36", TournamentManager.Instance.GetCanSelectNum ().ToString ());
				Button_confirm.SetActive (true);
				Button_random.SetActive (true);
				_leftChoose.ShowTime (true);
				_rightChoose.ShowTime (false);
			} else {
				Text_instruction.text = TextCsv.Load ("UI_room_37");
				Button_confirm.SetActive (false);
				Button_random.SetActive (false);
				_leftChoose.ShowTime (false);
				_rightChoose.ShowTime (true);
				Image_property_tips.SetActive (false);
			}
		}

		public override void Close ()
		{
			EventBus.Instance.Remove ("RECONNECT_SUCCESS", ReconnectSuccess);
			EventBus.Instance.Remove ("SelectHeroEvent", SelectHero);
			EventBus.Instance.Remove ("ChangeSelectEvent", ChangeSelectUser);
			EventBus.Instance.Remove ("SelectOverEvent", SelectHeroOver);
			TimerManager.Instance.UnRegister (UpdateTime);
			eff_pK.SetActive (false);
			// Cancels the pending delay so SelectHeroOver or StartBattle cannot fire after the
			// view closes.
			if (_delayid > 0) {
				Assets.Scripts.lib.superTween.SuperTween.Instance.Remove (_delayid);
				_delayid = 0;
			}
		}

		private void SelectHero(SimpleEvent se)
		{
			SetChooseData ();
			SetListData ();
		}

		/// <summary>
		/// Only the side whose turn it is gets a count; the other panel is given 0.
		/// </summary>
		private void SetChooseData(){
			int selectNum = 0;
			int oppSelecNum = 0;
			if (TournamentManager.Instance.IsSelectHero ()) {
				selectNum = TournamentManager.Instance.GetOwnerCanSelectHeroNum ();
			} else {
				oppSelecNum = TournamentManager.Instance.GetOppCanSelectHeroNum ();
			}
			_leftChoose.SetLeftData (selectNum);
			_rightChoose.SetRightData (oppSelecNum);
		}

		/// <summary>
		/// 初始化英雄列表.
		/// </summary>
		private void SetListData(){
			// Rebuilds the list from HeroIDs; this runs on Open and on every SelectHeroEvent.
			Panel_hero_range.SetData (TournamentManager.Instance.HeroIDs);
		}
	}
}
