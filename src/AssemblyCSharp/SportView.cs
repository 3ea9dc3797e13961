/*
 * Shows three selectable entries (Panel_jjc, Panel_chsys, Panel_dwa) and uses a two-click flow:
 * clicking an entry that is not current makes it current and swaps the visible background, effect,
 * hero image and join button, and clicking the current entry opens its destination. The only
 * shared state is _currentSportType, which clickSportBtn reads and writes and showOneBattleTeamBtn
 * reads. Awake wires all three panels to that one handler. Nothing here calls showOneBattleTeamBtn
 * before the first switch, so until then the children keep the active states they already had.
 */
using UnityEngine;
using DG.Tweening;

using jalvonia.game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common;

namespace AssemblyCSharp
{
	public class SportView:ViewBase
	{
		/// <summary>
		/// Identifies the current entry, and clickSportBtn compares it with the clicked panel to
		/// choose between switching and opening.
		/// </summary>
		private enum SportType{
			Pvp = 1,
			Tower =2,
			Dwa = 3
		}
		/// <summary>
		/// Starts as Pvp, so the first click on Panel_jjc opens the arena view at once instead of
		/// switching to it.
		/// </summary>
		private SportType _currentSportType = SportType.Pvp;
		
		[UIChild("Image_jjc_bg")]
		private GameObject Image_jjc_bg;
		[UIChild("Image_chsys_bg")]
		private GameObject Image_chsys_bg;
		[UIChild("Image_dwa_bg")]
		private GameObject Image_dwa_bg;
		
		[UIChild("Image_jjc_hero")]
		private GameObject Image_jjc_hero;
		[UIChild("Image_chsys_hero")]
		private GameObject Image_chsys_hero;
		[UIChild("Image_dwa_hero")]
		private GameObject Image_dwa_hero;
		

		[UIChild("Panel_jjc")]
		private GameObject Panel_jjc;
		[UIChild("eff_sports_background_jjc")]
		private GameObject eff_sports_background_jjc;
		[UIChild("btn_jjc_jr")]
		private GameObject btn_jjc_jr;
		
		[UIChild("Panel_chsys")]
		private GameObject Panel_chsys;
		[UIChild("eff_sports_background_chsys")]
		private GameObject eff_sports_background_chsys;
		[UIChild("btn_chsys_jr")]
		private GameObject btn_chsys_jr;
		
		[UIChild("Panel_dwa")]
		private GameObject Panel_dwa;
		[UIChild("eff_sports_background_dwa")]
		private GameObject eff_sports_background_dwa;
		[UIChild("btn_dwa_jr")]
		private GameObject btn_dwa_jr;
		

		private void Awake(){
			// Runs before the listener lines because they read the panel fields.
			this.InitAllChildren();
			
			// All three panels share one handler, which tells them apart by comparing the clicked
			// object with each field.
			UIEventListener.Get(Panel_jjc).onClick = clickSportBtn;
			UIEventListener.Get(Panel_chsys).onClick = clickSportBtn;
			UIEventListener.Get(Panel_dwa).onClick = clickSportBtn;
		}
		
		private void Start(){
			
		}
		
		private void Update(){
			
		}
		
		public override void Open(PanelModelBase model)
		{
			base.Open(model);			
			
		}
		
		/// <summary>
		/// For example, with Pvp current, a click on Panel_chsys sets Tower and swaps the visuals,
		/// and a second click on Panel_chsys calls openTowerPanel. Objects that match none of the
		/// three panels are ignored.
		/// </summary>
		private void clickSportBtn(GameObject go){
			if(go == Panel_jjc){
				if(_currentSportType == SportType.Pvp){
					openPvpPanel();
				}else{
					_currentSportType = SportType.Pvp;
					showOneBattleTeamBtn();
				}
			}else if(go == Panel_chsys){
				if(_currentSportType == SportType.Tower){
					openTowerPanel();
				}else{
					_currentSportType = SportType.Tower;
					showOneBattleTeamBtn();
				}
			}else if(go == Panel_dwa){
				if(_currentSportType == SportType.Dwa){
					openDwaPanel();
				}else{
					_currentSportType = SportType.Dwa;
					showOneBattleTeamBtn();
				}
			}
		}
		
		/// <summary>
		/// For the current type, activates that entry's effect, background, hero image and join
		/// button and deactivates the other two groups, so one group is visible at a time. A value
		/// outside the three cases changes only the sound.
		/// </summary>
		private void showOneBattleTeamBtn(){
			SoundPlay.Instance.PlayEffectByID(5);
			if(_currentSportType == SportType.Pvp){
				eff_sports_background_jjc.SetActive(true);
				eff_sports_background_chsys.SetActive(false);
				eff_sports_background_dwa.SetActive(false);
				
				Image_jjc_bg.SetActive(true);
				Image_jjc_hero.SetActive(true);
				Image_chsys_bg.SetActive(false);
				Image_chsys_hero.SetActive(false);
				Image_dwa_bg.SetActive(false);
				Image_dwa_hero.SetActive(false);
				
				btn_jjc_jr.SetActive(true);
				btn_chsys_jr.SetActive(false);
				btn_dwa_jr.SetActive(false);
			}else if(_currentSportType == SportType.Tower){
				eff_sports_background_jjc.SetActive(false);
				eff_sports_background_chsys.SetActive(true);
				eff_sports_background_dwa.SetActive(false);
				
				Image_jjc_bg.SetActive(false);
				Image_jjc_hero.SetActive(false);
				Image_chsys_bg.SetActive(true);
				Image_chsys_hero.SetActive(true);
				Image_dwa_bg.SetActive(false);
				Image_dwa_hero.SetActive(false);
				
				btn_jjc_jr.SetActive(false);
				btn_chsys_jr.SetActive(true);
				btn_dwa_jr.SetActive(false);
				
			}else if(_currentSportType == SportType.Dwa){
				eff_sports_background_jjc.SetActive(false);
				eff_sports_background_chsys.SetActive(false);
				eff_sports_background_dwa.SetActive(true);
				
				Image_jjc_bg.SetActive(false);
				Image_jjc_hero.SetActive(false);
				Image_chsys_bg.SetActive(false);
				Image_chsys_hero.SetActive(false);
				Image_dwa_bg.SetActive(true);
				Image_dwa_hero.SetActive(true);
				
				btn_jjc_jr.SetActive(false);
				btn_chsys_jr.SetActive(false);
				btn_dwa_jr.SetActive(true);
			}
		}
		
		/// <summary>
		/// Each open method plays the button sound and then goes to its destination. Pvp and Dwa
		/// open panels through DOAUIPanelManager with no model.
		/// </summary>
		private void openPvpPanel(){
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaView, null);
		}
		
		private void openTowerPanel(){
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Tower does not open a panel here. It hands off to TrialManager with a null first
			// argument and true.
			TrialManager.Instance.GetTrialMianData(null, true);
		}
		
		private void openDwaPanel(){
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderMain, null);
		}
	}
}
