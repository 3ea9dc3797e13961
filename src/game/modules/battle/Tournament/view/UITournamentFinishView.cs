/*
 * Shows the tournament result: both players' settlement panels and, for non-recreation matches,
 * the player's awards animated in one at a time. Open picks the winner's or the loser's award list
 * by comparing the winner's userId with the current user's charid, then starts ShowItem as a
 * coroutine. ShowItem and its tween callbacks share the sign counter, and the quit button appears
 * only when sign reaches the award count. Close destroys the spawned award objects.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.modules.battle.Tournament.element;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.game.common.ui;
using utils;
using jalvonia.game.common.ui;
using game.common.ui.events;
using MsgPb;

namespace game.modules.battle.tournament.view
{
	public class UITournamentFinishView : ViewBase
	{
		#region define

		[UIChild("Panel_win")]
		private GameObject Panel_win;

		[UIChild("Panel_lose")]
		private GameObject Panel_lose;

		[UIChild("btn_quit")]
		private GameObject btn_quit;

		[UIChild("btn_share")]
		private GameObject btn_share;

		[UIChild("Panel_award")]
		private GameObject Panel_award;

		[UIChild("Panel_no_award")]
		private GameObject Panel_no_award;

		[UIChild("Content")]
		private GameObject _content;

		private TournamentResultItemView _winItemView;
		private TournamentResultItemView _loseItemView;

		private UITournamentFinishModel _finishModel;
		/// <summary>
		/// Award objects spawned by ShowItem; this view owns them and Close destroys them.
		/// </summary>
		private List<GameObject> _itemList = new List<GameObject>();
		private List<RetAward> _awards;
		/// <summary>
		/// Counts finished scale-in tweens; Open resets it so the quit check starts from zero.
		/// </summary>
		private int sign;

		#endregion

		private void Awake()
		{
			this.InitAllChildren();
			_winItemView = Panel_win.AddComponent<TournamentResultItemView>();
			_loseItemView = Panel_lose.AddComponent<TournamentResultItemView>();

			UIEventListener.Get (btn_quit).onClick = CloseHandler;
			UIEventListener.Get (btn_share).onClick = ShareHandler;
		}

		/// <summary>
		/// Apart from the sound, this does the same as quit: it closes all alerts and goes back.
		/// </summary>
		private void ShareHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAllAlert();
			Back();
		}

		/// <summary>
		/// 事件 - 退出处理.
		/// </summary>
		private void CloseHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAllAlert();
			Back();
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			_finishModel = model as UITournamentFinishModel;
			// The current user is the winner exactly when WinInfo.userId equals their charid; that
			// choice sets both the sound and the award list shown.
			if (_finishModel.WinInfo.userId == jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid) {
				SoundPlay.Instance.PlayEffectByID(20);
				_awards = _finishModel.WinInfo.retAward;
			} else {
				SoundPlay.Instance.PlayEffectByID(21);
				_awards = _finishModel.LostInfo.retAward;
			}
			_winItemView.SetData (_finishModel.WinInfo);
			_loseItemView.SetData (_finishModel.LostInfo);
			// Recreation matches show no awards and enable quit at once. Otherwise quit stays
			// hidden until every award has animated in, and share stays hidden in both cases.
			if (TournamentManager.Instance.IsRecreation) {
				Panel_award.SetActive (false);
				Panel_no_award.SetActive (true);
				btn_quit.SetActive (true);
				btn_share.SetActive (false);
			} else {
				sign = 0;
				Panel_award.SetActive (true);
				Panel_no_award.SetActive (false);
				btn_quit.SetActive (false);
				btn_share.SetActive (false);
				StartCoroutineManager.Start (ShowItem());
			}
		}

		public override void Close ()
		{
			for (int i = 0, max = _itemList.Count; i < max; i++) {
				GameObject.Destroy (_itemList [i]);
			}
			_itemList.Clear ();
			base.Close ();
		}

		private System.Collections.IEnumerator ShowItem()
		{
			// With no awards, quit is enabled at once, because no tween would ever bring sign up
			// to the count.
			if (_awards.Count == 0) {
				btn_share.SetActive (false);
				btn_quit.SetActive (true);
			} else {
				for (int i = 0; i < _awards.Count; i++) {
					// Each item waits 0.1 before it spawns, then its height scales from 0 to 1
					// over 0.08. With 3 awards, the third tween ends about 0.38 after the start,
					// sign reaches 3 and quit appears.
					yield return Yielders.WaitForSeconds (0.1f);
					ItemData data = new ItemData (_awards [i].itemid, _awards [i].num);
					GameObject go = GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", null, true);
					go.AddComponent<UIItemHead> ().SetItemInfo (data, true, true);
					go.transform.SetParent (_content.transform, false);
					go.transform.localScale = new Vector3 (1, 0, 1);
					int id = Assets.Scripts.lib.superTween.SuperTween.Instance.To (0, 1, 0.08f, delegate(float v) {
						go.transform.localScale = new Vector3 (1, v, 1);
					}, delegate {
						sign++;
						if (sign == _awards.Count) {
							btn_share.SetActive(false);
							btn_quit.SetActive(true);
						}
					});
					Assets.Scripts.lib.superTween.SuperTween.Instance.SetTag (id, "Battle_tag");
					_itemList.Add (go);
				}
			}
		}
	}
}
