/*
 * Runs the tournament matchmaking screen. Open resets the widgets, fills the left hero and
 * randomizes the right one, then sends a match-room request. A successful reply stores the room id
 * and fires MatchEvent, whose handler shows the waiting widgets and starts a counter. A failed
 * reply fires AutoCancelRoom, which shows a dialog and goes back. MatchSuccEvent stops the
 * counter, reveals both sides and, after two chained delays, opens the fighter-choice panel. Open
 * adds four EventBus listeners, and Close removes them along with the timer and any pending
 * delayed call.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common.timer;
using game.modules.battle.Tournament.element;



namespace game.modules.battle.tournament.view
{
	public class UITournamentMatchView : ViewBase
	{
		[UIChild("Btn_ttdz")]
		private UnityEngine.GameObject Btn_ttdz;

		[UIChild("Text_djs")]
		private UnityEngine.UI.Text Text_djs;

		[UIChild("Btn_qxpp")]
		private UnityEngine.GameObject Btn_qxpp;

		[UIChild("Text_jfcc")]
		private UnityEngine.UI.Text Text_jfcc;

		[UIChild("Text_sj")]
		private UnityEngine.UI.Text Text_sj;//赛季时间

		[UIChild("Panel_hero")]
		private UnityEngine.GameObject Panel_hero;

		[UIChild("Panel_hero2")]
		private UnityEngine.GameObject Panel_hero2;

		[UIChild("Text_ppcg")]
		private UnityEngine.GameObject Text_ppcg;

		[UIChild("PK")]
		private UnityEngine.GameObject PK;

		/// <summary>
		/// Hero widgets added in Awake to Panel_hero and Panel_hero2; Open fills them and Close
		/// clears them.
		/// </summary>
		private TournamentHeroView _leftHeroItem;
		private TournamentHeroView _rightHeroItem;
		/// <summary>
		/// Set when MatchSuccEvent arrives, so a MatchEvent handled afterwards leaves the waiting
		/// widgets hidden; Open and Close reset it.
		/// </summary>
		private bool _isMatchSucc;
		/// <summary>
		/// Tick count shown in Text_djs, reset to 0 by StartMatch.
		/// </summary>
		private int _count;

		/// <summary>
		/// Id of whichever delayed call from StartMSuccatch is still pending, so Close can cancel
		/// it.
		/// </summary>
		private int _tweenid;
		public UITournamentMatchView()
		{

		}

		private void Awake()
		{
			this.InitAllChildren();	
			_leftHeroItem = Panel_hero.AddComponent<TournamentHeroView>();
			_rightHeroItem = Panel_hero2.AddComponent<TournamentHeroView>();

            SuperFunction.Instance.AddEventListener(PK, "stop", MatchSuccStop);
			UIEventListener.Get(Btn_qxpp).onClick = MatchCancelHandle;

		}


		private void MatchSuccStop(SuperEvent superEvent)
		{
			
		}

		private void MatchCancelHandle(UnityEngine.GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			MsgPb.RqCancelRoom protoData = new MsgPb.RqCancelRoom ();
			// The reply goes to RetMatchRoom, which navigates back only on retcode 0; any other
			// code leaves the screen as it is.
			DOAService.Instance.CallRemote<MsgPb.RqCancelRoom>(Command.REQ_CANCELROOM, protoData,Command.RET_CANCELROOM, RetMatchRoom);
		}

		private void RetMatchRoom(byte[] msg)
		{
			MsgPb.RetCancelRoom retData = ProtobufHelper.DeSerialize<MsgPb.RetCancelRoom>(msg);
			if (retData.retcode == 0)
			{
				Back ();
			}
		}



        public override void Open(PanelModelBase model)
		{

			base.Open(model);

            SoundPlay.Instance.PlayMusicByID(158);
			
			// Listeners are added on each Open and removed in Close, so every open/close pair
			// keeps one registration per event.
			EventBus.Instance.Add("MatchEvent", StartMatch);
			EventBus.Instance.Add("MatchSuccEvent", StartMSuccatch);
            EventBus.Instance.Add("AutoCancelRoom", AutoCancelRoom);
            EventBus.Instance.Add("RECONNECT_SUCCESS", ReconnectSuccess);
			Text_sj.text = TextCsv.Load("UI_room_20", TournamentManager.Instance.GetSeasonTime());
			int battleMax = StaticData.GetData<RoomCommonObj>(1).effective_score;
			// Shows the battles left and the maximum; for example, effective_score 10 and
			// curBattleCnt 3 give the arguments 7 and 10.
			Text_jfcc.text = TextCsv.Load("UI_room_6",(battleMax - TournamentManager.Instance.TournamentInfo.curBattleCnt),battleMax);
			_isMatchSucc = false;
			// Hide the success text, both buttons, the counter and PK until a server event shows
			// them.
			Text_ppcg.SetActive (false);
			Btn_qxpp.SetActive(false);
			Btn_ttdz.SetActive (false);
			Text_djs.gameObject.SetActive (false);
			PK.SetActive (false);
            _leftHeroItem.SetLeftData();
			_rightHeroItem.RandomRight ();
			// The listeners above are added first, so StartMatch is already registered when
			// MatchRoom dispatches MatchEvent.
			DOAService.Instance.CallRemote<MsgPb.RqMatchRoom>(Command.REQ_MATCHROOM, new MsgPb.RqMatchRoom(),Command.RET_MATCHROOM, MatchRoom);
		}

		private void MatchRoom(byte[] msg)
		{
			MsgPb.RetMatchRoom retData = ProtobufHelper.DeSerialize<MsgPb.RetMatchRoom>(msg);
			if (retData.retcode == 0)
			{
				TournamentManager.Instance.RoomId = retData.roomId;
				EventBus.Instance.Dispatch("MatchEvent");
			}
			else
			{
                // The retcode travels as data[0], and AutoCancelRoom casts it back to int.
                SimpleEvent e = new SimpleEvent("AutoCancelRoom");
                e.data = new object[1];
                e.data[0] = retData.retcode;
                EventBus.Instance.Dispatch(e);
            }

		}

        private void ReconnectSuccess(SimpleEvent obj)
        {
            // After a reconnect the screen is left for the main game panel instead of resuming the
            // match.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null, false);
        }

        private void AutoCancelRoom(SimpleEvent obj)
        {
            int code = (int)obj.data[0];
            string str = string.Empty;
            // Code 1 picks text UI_room_27; any other code picks UI_room_47.
            if (code == 1)
            {
                str = TextCsv.Load("UI_room_27");
            }
            else
            {
                str = TextCsv.Load("UI_room_47");
            }
            // Both the button callback and the close callback go to ConfrimBack, so any way of
            // dismissing the dialog leaves the screen.
            CommonUITool.ShowCommonDialog("text_common_title", str, "UI_button_common_2", ConfrimBack,true,ConfrimBack);
        }

        private void ConfrimBack()
        {
            Back();
        }

		public override void Close()
		{
			base.Close();
			// Cancels the pending delayed call so the fighter-choice panel does not open after the
			// screen has closed.
			SuperTween.Instance.Remove(_tweenid);
			_isMatchSucc = false;
			_leftHeroItem.ClearUI ();
			_rightHeroItem.ClearUI ();
			EventBus.Instance.Remove("MatchEvent", StartMatch);
			EventBus.Instance.Remove("MatchSuccEvent", StartMSuccatch);
            EventBus.Instance.Remove("AutoCancelRoom", AutoCancelRoom);
            EventBus.Instance.Remove("RECONNECT_SUCCESS", ReconnectSuccess);
            TimerManager.Instance.UnRegister(TimerHandler);
		}

		private void StartMSuccatch(SimpleEvent obj)
		{
			_isMatchSucc = true;
            // Stops the waiting counter, whose text is hidden just below.
            TimerManager.Instance.UnRegister(TimerHandler);
            SoundPlay.Instance.PlayEffectByID(159);
			Text_ppcg.SetActive (true);
			Btn_qxpp.SetActive(false);
			Text_djs.gameObject.SetActive (false);
			Btn_ttdz.SetActive (false);
            PK.SetActive(true);
			_rightHeroItem.SetRightData ();
			// Two chained delays: after 1.91 the side chosen by IsLeftFirstly is marked first, and
			// after a further 1.92 the fighter-choice panel opens. _tweenid is overwritten each
			// time so it names the call still pending.
			_tweenid = SuperTween.Instance.DelayCall (1.91f,()=>{
				if (TournamentManager.Instance.IsLeftFirstly())
				{
					_leftHeroItem.SetFirstly();
				}
				else
				{
					_rightHeroItem.SetFirstly();
				}

				_tweenid = SuperTween.Instance.DelayCall (1.92f,()=>{
					jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentChooseFighter, null, false);
				});
			});
		}

		private void StartMatch(SimpleEvent se)
		{
			// Removes itself, so only the first MatchEvent after each Open is handled.
			EventBus.Instance.Remove("MatchEvent", StartMatch);
			// If the success event already arrived, the waiting widgets and the counter are not
			// started.
			if (!_isMatchSucc)
			{
				Btn_qxpp.SetActive(true);
				Btn_ttdz.SetActive (true);
				Text_djs.gameObject.SetActive (true);
				Text_djs.text = "0s";
				_count = 0;
				// StartMSuccatch and Close both unregister this handler.
				TimerManager.Instance.Register (TimerHandler, 1, true);
			}


		}

		private void TimerHandler()
		{
	
			// After three ticks the label reads 3s.
			_count++;
			Text_djs.text = _count + "s" ;
		
		}

	}
}
