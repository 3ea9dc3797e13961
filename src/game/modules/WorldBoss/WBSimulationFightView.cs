/*
 * Plays a simulation fight report back as a scrolling text log, then offers the settlement view
 * and a close button. Open starts the StartFight coroutine, which walks rounds, actors and actions
 * in order and pauses between entries by the model's short and long intervals. Each line goes
 * through AddItemToContener so the list scrolls to the bottom. The single button moves from a five
 * second countdown to Skip and then to Close, and pressing Skip sets a flag that drops every
 * remaining wait. Log entries come from three pools, and Close returns them to this view through
 * RecycleAll.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui;
using game.modules.Shop;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.WorldBoss
{
	public class WBSimulationFightView : ViewBase
	{
		/// <summary>
		/// Skip_Timer leaves the button without a click handler while the countdown runs, Skip lets
		/// the player fast-forward, and Close appears once playback ends.
		/// </summary>
		private enum BtnState
		{
			Skip_Timer,
			Skip,
			Close,
		}

		WBSimulationFightModel m_model;
		System.Collections.IEnumerator m_enumerator;
		BtnState m_btnState;
		/// <summary>
		/// Guards the settlement view so it opens at most once per Open, whether Skip or the end of
		/// playback triggers it.
		/// </summary>
		bool m_hadShowAward;
		/// <summary>
		/// Once set, the coroutines skip their WaitForSeconds calls, though each entry still waits
		/// one frame in AddItemToContener.
		/// </summary>
		bool m_isSkip;

		/// <summary>
		/// Each element kind has an idle pool and an in-use queue; the Get methods move items from
		/// idle to in-use, and RecycleAll moves them all back.
		/// </summary>
		Queue<Text> m_goRoundNumbers = new Queue<Text>();
		Queue<Text> m_goRoundNumbersUsing = new Queue<Text>();

		Queue<Text> m_goActions = new Queue<Text>();
		Queue<Text> m_goActionsUsing = new Queue<Text>();

		Queue<GameObject> m_goLine = new Queue<GameObject>();
		Queue<GameObject> m_goLineUsing = new Queue<GameObject>();

		[UIChild ("btn_tg")]
		GameObject m_goBtn;
		[UIChild ("Text_tg")]
		Text m_textBtn;
		[UIChild ("Text_time")]
		ShopRefreshTimer m_timerSkip;
		[UIChild ("Scroll View")]
		ScrollRect m_scrollRect;

		[Header ("回合数预置")]		[SerializeField]Text RoundNumberPrefab;
		[Header ("行动预置")]	[SerializeField]Text ActionPrefab;
		[Header ("分割线预置")]		[SerializeField]GameObject LinePrefab;

		void Awake ()
		{
			// Fields marked UIChild are bound here, so this runs before m_goBtn is used.
			this.InitAllChildren ();
			utils.UiUtils.SetGaryMaskMaterial (m_goBtn, false);
		}

		/// <summary>
		/// Skipping does not stop the coroutine; it only removes the waits, so the rest of the log
		/// still fills in quickly while the settlement view opens now rather than at the end.
		/// </summary>
		void ClickSkip (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			
			m_isSkip = true;

			if (!m_hadShowAward) {
				m_hadShowAward = true;

				WorldBossTools.ShowSettlementViewSimulationFight ((b) => {});
			}
		}

		void ClickClose (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);

			jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAlert (jalvonia.game.common.ui.ModuleVoAssemble.WorldBossSimulationFightView);
		}

		public override void Open (jalvonia.game.common.ui.model.PanelModelBase model)
		{
			base.Open (model);

			// Flags are reset before the coroutine starts so a reopened view does not inherit skip
			// state; the enumerator is kept so Close can stop it.
			m_isSkip = false;
			m_hadShowAward = false;

			m_model = model as WBSimulationFightModel;

			m_enumerator = StartFight (m_model);
			Assets.Scripts.game.common.ui.StartCoroutineManager.Start(m_enumerator);

			m_btnState = BtnState.Skip_Timer;
			SetBtn (m_btnState);
		}

		/// <summary>
		/// Drives every part of the button state: gray mask, label key, click handler and the
		/// countdown timer.
		/// </summary>
		void SetBtn (BtnState _btnState)
		{
			utils.UiUtils.SetGaryMask (m_goBtn, _btnState == BtnState.Skip_Timer ? 1 : 0);

			string text = _btnState == BtnState.Close ? "UI_daily_boss_42" : "UI_daily_boss_43" ;
			m_textBtn.text = TextCsv.Load (text);

			switch (_btnState) {
			case BtnState.Skip:
				PointerClickComponent.Get (m_goBtn).OnClick = ClickSkip;
				break;
			case BtnState.Close:
				PointerClickComponent.Get (m_goBtn).OnClick = ClickClose;
				break;
			default:
				PointerClickComponent.Get (m_goBtn).OnClick = null;
				break;
			}

			m_timerSkip.gameObject.SetActive (_btnState == BtnState.Skip_Timer);
			if (_btnState == BtnState.Skip_Timer) {

				// After five seconds the callback moves to Skip, which calls SetBtn again and
				// disposes the timer on that path.
				m_timerSkip.InitTimer (5, () => {
					m_btnState = BtnState.Skip;
					SetBtn (BtnState.Skip);
				}, TimerShowFormot.Second);
			} else {
				m_timerSkip.Dispose ();
			}
		}

		/// <summary>
		/// Runs all rounds, then the total damage line, then an optional kill line after a short
		/// pause, then a long pause before switching to Close. If the player skipped earlier,
		/// m_hadShowAward is already set and the settlement view is not opened a second time.
		/// </summary>
		System.Collections.IEnumerator StartFight (WBSimulationFightModel _model)
		{
			for (int i = 0; i < _model.report.rounds.Count; ++i) {

				yield return StartRound (_model.report.rounds [i]);
			}


			 
			Text totalamage = GetActions ();
			// The leading newline spaces the total away from the last round's separator.
			totalamage.text = "\n" + TextCsv.Load ("UI_daily_boss_40", _model.report.otherName, _model.report.totalDamage);
			yield return AddItemToContener (totalamage.transform);

			if (_model.report.isKilledOther) {

				if(!m_isSkip){
					yield return utils.Yielders.WaitForSeconds (m_model.shortTimeInterval);
				}

				Text isKill = GetActions ();
				isKill.text =TextCsv.Load ("UI_daily_boss_41", _model.report.otherName);
				yield return AddItemToContener(isKill.transform);
			}

			if(!m_isSkip){
				yield return utils.Yielders.WaitForSeconds (m_model.longTimeInterval);
			}

			m_btnState = BtnState.Close;
			SetBtn (m_btnState);

			if (!m_hadShowAward) {
				m_hadShowAward = true;
				WorldBossTools.ShowSettlementViewSimulationFight (null);

			}
		}

		/// <summary>
		/// For each actor: a heading, a short pause, then its actions; after all actors come a
		/// separator line and a long pause. With two actors of two actions each and no skip, this
		/// gives six short waits plus one long wait.
		/// </summary>
		System.Collections.IEnumerator StartRound (WBSimulationFightReportRound _round)
		{	
			string roundMumberText = ShopTool.Number2Text(_round.roundNumber);

			for (int i=0; i<_round.actors.Count; ++i) {
				Text actorRoundTitle = GetRoundNumber ();
				actorRoundTitle.text = _round.actors [i].actorRoundTitle;
				yield return AddItemToContener (actorRoundTitle.transform);

				if(!m_isSkip){
					yield return utils.Yielders.WaitForSeconds (m_model.shortTimeInterval);
				}	

				yield return StartRoundActorAction (_round.actors [i].actions);

			}

			GameObject line = GetLine ();
			yield return AddItemToContener (line.transform);

			if(!m_isSkip){
				yield return utils.Yielders.WaitForSeconds (m_model.longTimeInterval);
			}	
		}

		System.Collections.IEnumerator StartRoundActorAction (List<WBSimulationFightReportAction> actions)
		{
			for (int i = 0; i < actions.Count; ++i) {
				Text action = GetActions ();
				action.text = GetActionText (actions[i]);
				yield return AddItemToContener (action.transform);

				if(!m_isSkip){
					yield return utils.Yielders.WaitForSeconds (m_model.shortTimeInterval);
				}	
			}
		}

		/// <summary>
		/// Picks the template by damage type, with the attacker as {0} and the defender as {1}.
		/// Unknown types give an empty string, and a killing action gets the death text appended
		/// either way.
		/// </summary>
		string GetActionText (WBSimulationFightReportAction _action)
		{
			string text;

			switch (_action.damageType) {
			case WBSimulationFightHurtType.Normal:
				text = TextCsv.Load ("UI_daily_boss_35", _action.attacker, _action.defender);
				break;
			case WBSimulationFightHurtType.Crit:
				text = TextCsv.Load ("UI_daily_boss_36", _action.attacker, _action.defender);
				break;
			case WBSimulationFightHurtType.ArmorPenetration:
				text = TextCsv.Load ("UI_daily_boss_37", _action.attacker, _action.defender);
				break;
			case WBSimulationFightHurtType.StrikeBack:
				text = TextCsv.Load ("UI_daily_boss_38", _action.attacker, _action.defender);
				break;
			default:
				text = string.Empty;
				break;
			}

			if (_action.isKill) {
				text += TextCsv.Load ("UI_daily_boss_39", _action.defender);
			}

			return text;
		}

		static System.Action<bool> ben;

		/// <summary>
		/// Reparents without keeping the world position, waits to the end of the frame so layout
		/// can update the content's height, then scrolls to the bottom. For content 900 high in a
		/// 600 viewport, the anchored position becomes (0, 300, 0); content that fits is left as
		/// is.
		/// </summary>
		public System.Collections.IEnumerator AddItemToContener (Transform t)
		{
			t.SetParent (m_scrollRect.content, false);
			yield return utils.Yielders.EndOfFrame;

			Rect totalRect = m_scrollRect.content.rect;
			if (totalRect.height > m_scrollRect.viewport.rect.height) {
				m_scrollRect.content.anchoredPosition3D = new Vector3 (0, m_scrollRect.content.rect.height - m_scrollRect.viewport.rect.height, 0);
			}

		}

		public override void Close ()
		{
			base.Close ();

			// The coroutine is stopped before recycling so it cannot add new items to the content
			// after the pools are reset.
			Assets.Scripts.game.common.ui.StartCoroutineManager.Stop(m_enumerator);

			PointerClickComponent.Get (m_goBtn).OnClick = null;
			m_timerSkip.Dispose ();

			RecycleAll ();
		}


		/// <summary>
		/// Reuses an idle item when one is available, otherwise instantiates a fresh copy of the
		/// prefab; either way the item is tracked as in use and activated.
		/// </summary>
		public Text GetRoundNumber ()
		{
			Text obj;

			if (m_goRoundNumbers.Count > 0) {
				obj = m_goRoundNumbers.Dequeue ();
			} else {
				obj = Instantiate (RoundNumberPrefab);
			}

			m_goRoundNumbersUsing.Enqueue (obj);
			obj.gameObject.SetActive (true);

			return obj;
		}

		public Text GetActions ()
		{
			Text obj;

			if (m_goActions.Count > 0) {
				obj = m_goActions.Dequeue ();
			} else {
				obj = Instantiate (ActionPrefab);
			}

			m_goActionsUsing.Enqueue (obj);
			obj.gameObject.SetActive (true);

			return obj;
		}

		public GameObject GetLine()
		{
			GameObject obj;

			if (m_goLine.Count > 0) {
				obj = m_goLine.Dequeue ();

			} else {
				obj = Instantiate (LinePrefab);
			}

			m_goLineUsing.Enqueue (obj);
			obj.gameObject.SetActive (true);
			return obj;

		}		

		/// <summary>
		/// Each in-use item is deactivated and parented back under this view, which pulls it out of
		/// the scroll content so the next Open starts with an empty log.
		/// </summary>
		public void RecycleAll ()
		{
			while (m_goRoundNumbersUsing.Count > 0) {
				Text roundNumber = m_goRoundNumbersUsing.Dequeue ();
				m_goRoundNumbers.Enqueue (roundNumber);
				roundNumber.gameObject.SetActive (false);
				roundNumber.transform.SetParent (transform, false);
			}

			while (m_goActionsUsing.Count > 0) {
				Text action = m_goActionsUsing.Dequeue ();
				m_goActions.Enqueue (action);
				action.gameObject.SetActive (false);
				action.transform.SetParent (transform, false);
			}

			while (m_goLineUsing.Count > 0) {
				GameObject line = m_goLineUsing.Dequeue ();
				m_goLine.Enqueue (line);
				line.gameObject.SetActive (false);
				line.transform.SetParent (transform, false);
			}
		}

	}
}
