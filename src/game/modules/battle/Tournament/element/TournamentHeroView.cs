/*
 * Shows a player card in the tournament: name, head picture, title, dan name with its colors, and
 * a first-move mark. The local card can open the head-icon change panel. The opponent card can
 * first cycle random heads every 0.1 seconds, and ClearUI ends that cycle and resets the card.
 * Picture loads are counted so the opponent's real icon is requested only once pending loads
 * finish.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.modules.battle.tournament.view;
using game.modules.gamemain.settingsinfo.userinfo;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.game.common.ui;

namespace game.modules.battle.Tournament.element
{
    public class TournamentHeroView : MonoBehaviour
	{
		[UIChildAttribute("Image_ch")]
		private GameObject Image_ch;

		[UIChildAttribute("Text_name")]
		private Text Text_name;

		[UIChildAttribute("Image_hero")]
		private Image Image_hero;

		[UIChildAttribute("area_image")]
		private GameObject area_image;

		[UIChildAttribute("Image_xs")]
		private GameObject Image_xs;
		[UIChildAttribute("Text_zwch")]
		private GameObject Text_zwch;

		[UIChildAttribute("name_duwei")]
		private Text name_duwei;

		[UIChildAttribute("name_duwei")]
		private Assets.Scripts.lib.effect.Gradient name_duwei_g;

		[UIChildAttribute("name_duwei")]
		private Outline name_duwei_o;

		[UIChildAttribute("Panel_hero_image")]
		private GameObject Panel_hero_image;

		private List<UserHeadObj> _headObjs;
		private bool _isMain;
		private bool _isRandom;
		private int _iconSign;

		private int _loadNum;
		private int _randomSeq;

		private void Awake()
        {
			this.InitAllChildren();
			// Every click routes here, but ChangeIcon acts only while _isMain is set.
			UIEventListener.Get(Panel_hero_image).onClick = ChangeIcon;
		}

		private void ChangeIcon(GameObject obj)
		{
			

			if (_isMain) 
			{
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
				var panelModel = new ChangeHeadIconModel();
				panelModel.OnChangeHeadIconSuccess = OnChangeHeadIconSuccessCallback;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoChangeHeadIconView,panelModel);
			}
		}

		private void OnChangeHeadIconSuccessCallback(int obj)
		{
			SetPic(UserManager.Instance.UserInfo.icon);
		}

		public void SetMyData()
		{
			ClearUI();
			_isMain = true;
			SetName(UserManager.Instance.UserInfo.charname);
			SetPic(UserManager.Instance.UserInfo.icon);
			SetTitle(UserManager.Instance.UserInfo.current_title_id);
		}

        /// <summary>
        /// SetMyData turns _isMain on; it is switched off again here, so the left card in a match
        /// does not open the head panel.
        /// </summary>
        public void SetLeftData()
		{
			SetMyData();
			area_image.SetActive(true);
			SetDan(TournamentManager.Instance.TournamentInfo.score);
			_isMain = false;
		}

		public void SetRightData()
		{
			ClearUI();
			area_image.SetActive(true);
			SetName(TournamentManager.Instance.OppInfo.name);
			_iconSign = (int)TournamentManager.Instance.OppInfo.icon;
			SetRightPic();
			SetTitle(TournamentManager.Instance.OppInfo.title);
			SetDan(TournamentManager.Instance.OppInfo.score);
			_isMain = false;		
		}

		/// <summary>
		/// Walks the settlement rows in list order and keeps the last one whose base_score is at
		/// most score, stopping at the first higher row. A score below every row falls back to the
		/// first row. With base scores 0, 100 and 300 and a score of 250, the 100 row is used.
		/// </summary>
		private void SetDan(int score)
        {
			RoomSettlementObj obj = null;
			var list = StaticData.GetList<RoomSettlementObj>();
			foreach (var item in list)
			{
				if (item.base_score <= score)
				{
					obj = item;
					
				}
				else
				{
					break;
				}
				
			}
			if (obj == null)
			{
				obj = list[0];
			}
			name_duwei.text = TextCsv.Load(obj.name);
			name_duwei_g.bottomColor = StringUtil.HexToColor(obj.bottom_color);
			name_duwei_o.effectColor = StringUtil.HexToColor(obj.outline_color);

		}


		private void SetName(string username)
		{
			Text_name.gameObject.SetActive(true);
			Text_name.text = username;
		}

		/// <summary>
		/// The opponent icon waits in _iconSign while any picture load is pending. Each finished
		/// load calls back here, so the real icon is requested after any random-cycle loads still
		/// in flight.
		/// </summary>
		private void SetRightPic()
		{
			if (_iconSign > 0 && _loadNum == 0)
			{
				var temp = _iconSign;
				_iconSign = 0;
				SetPic(temp);
			}
		}

	  
		/// <summary>
		/// Ids of 0 or less are ignored; _loadNum counts loads still waiting for their callback.
		/// </summary>
		private void SetPic(int id)
		{
			if (id > 0)
			{
				_loadNum++;
				TextureUtil.SetImageWithPng(Image_hero.gameObject, StaticData.GetData<UserHeadObj>(id).room_hero, GameUIPath.CardHero,() =>
				{
					_loadNum--;
					Image_hero.SetNativeSize();
					SetRightPic();});
			}
		}

		/// <summary>
		/// The title image shows only for a nonzero id whose TitleObj has a non-empty icon;
		/// otherwise the placeholder text shows instead.
		/// </summary>
		private void SetTitle (uint id)
		{
			if (id > 0)
			{
				TitleObj title = StaticData.GetData<TitleObj>((int)id);
				string icon = title != null ? title.icon : string.Empty;
				if (!string.IsNullOrEmpty(icon))
				{
					Image_ch.SetActive(true);
					Text_zwch.SetActive(false);
					TextureUtil.SetImageWithPng(Image_ch, icon,GameUIPath.GoodsIcon);
				}
				else
				{
                    Text_zwch.SetActive(true);
                    Image_ch.SetActive(false);
                }
			}
			else
			{
				Text_zwch.SetActive(true);
				Image_ch.SetActive(false);
			}

		}

		public void SetFirstly()
		{
			SoundPlay.Instance.PlayEffectByID(167);
			Image_xs.gameObject.SetActive(true);
		}


		public void RandomRight()
		{
			ClearUI();

			if (_headObjs == null) 
			{
				_headObjs = StaticData.GetList<UserHeadObj>();
			}
			_isRandom = true;
			StartCoroutineManager.Start(ShowResult());
		}

		/// <summary>
		/// Captures the sequence number at start. ClearUI bumps _randomSeq, which stops this loop
		/// even if a new cycle sets _isRandom again.
		/// </summary>
		private IEnumerator ShowResult()
        {
			var seq = _randomSeq;
			while (_isRandom && seq == _randomSeq)
			{
				TimeHandler();
				yield return utils.Yielders.WaitForSeconds(0.1f);
			}
		}

        private void TimeHandler()
        {
			// The integer Random.Range excludes its upper bound, so the index stays below Count.
			var index = UnityEngine.Random.Range(0, _headObjs.Count);
			var data = _headObjs[index];
			SetPic(data.ID);
		}

		/// <summary>
		/// Also cancels any pending opponent icon and any running random cycle.
		/// </summary>
		public void ClearUI()
		{
			Image_ch.gameObject.SetActive(false);
			area_image.gameObject.SetActive(false);
			Image_xs.gameObject.SetActive(false);
			Text_name.gameObject.SetActive(false);
			Text_zwch.SetActive(false);
			_isRandom = false;
			_randomSeq++;
			_iconSign = 0;
		}



	}
}
