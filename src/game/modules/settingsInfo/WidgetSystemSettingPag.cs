/*
 * Drives the settings tab: link buttons open URLs or panels, two-state toggles cover music, sound,
 * physics, shadow, anti-aliasing and frame rate, and three-way choices cover effect quality,
 * texture quality and resolution. Awake binds every click handler. OnTabPageActive pushes the
 * current values through the same setters to sync the select and normal images. Each performance
 * setter updates its images first and returns if the value is unchanged. Otherwise it resets
 * PerformanceAnalyze, writes the value to DOAPerformance.Instance and saves it to PlayerPrefs with
 * a hasSettingPerformace marker.
 */
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using game.common;
using game.common.ui.events;
using game.modules.performance;
using Assets.Scripts.lib.audio;

namespace game.modules.settingsInfo
{
	public class WidgetSystemSettingPag : TabPage
	{
		#region UI fields.
		[UIChildAttribute("web_btn")]
		private GameObject 		web_btn = null;
		[UIChildAttribute("fans_btn")]
		private GameObject 		fans_btn = null;
		[UIChildAttribute("announce_btn")]
		private GameObject		inform_btn = null;
		[UIChildAttribute("push_btn")]
		private GameObject		push_btn = null;
		[UIChildAttribute("notice_btn")]
		private GameObject		notice_btn = null;
		[UIChildAttribute("service_btn")]
		private GameObject		service_btn = null;
		[UIChildAttribute("clause_btn")]
		private GameObject		clause_btn = null;
		[UIChildAttribute("key_btn")]
		private GameObject		key_btn = null;


		[UIChildAttribute("Click_music")]
		private GameObject		Click_music = null;
		[UIChildAttribute("Button_music_select")]
		private GameObject		Button_music_select = null;
		[UIChildAttribute("Button_music_normal")]
		private GameObject		Button_music_normal = null;
		[UIChildAttribute("Click_sound")]
		private GameObject		Click_sound = null;
		[UIChildAttribute("Button_sound_select")]
		private GameObject		Button_sound_select = null;
		[UIChildAttribute("Button_sound_normal")]
		private GameObject		Button_sound_normal = null;

		[UIChildAttribute("Click_physics")]
		private GameObject		Click_physics = null;
		[UIChildAttribute("Button_physics_select")]
		private GameObject		Button_physics_select = null;
		[UIChildAttribute("Button_physics_normal")]
		private GameObject		Button_physics_normal = null;
		[UIChildAttribute("Click_shadow")]
		private GameObject		Click_shadow = null;
		[UIChildAttribute("Button_shadow_select")]
		private GameObject		Button_shadow_select = null;
		[UIChildAttribute("Button_shadow_normal")]
		private GameObject		Button_shadow_normal = null;
		[UIChildAttribute("Click_antialias")]
		private GameObject		Click_antialias = null;
		[UIChildAttribute("Button_antialias_select")]
		private GameObject		Button_antialias_select = null;
		[UIChildAttribute("Button_antialias_normal")]
		private GameObject		Button_antialias_normal = null;
		[UIChildAttribute("Click_HFR")]
		private GameObject		Click_HFR = null;
		[UIChildAttribute("Button_HFR_select")]
		private GameObject		Button_HFR_select = null;
		[UIChildAttribute("Button_HFR_normal")]
		private GameObject		Button_HFR_normal = null;
		/// <summary>
		/// The quality and resolution handlers index every image list at 0, 1 and 2, so each list
		/// needs at least three entries.
		/// </summary>
		[UIListAttribute("btn_effect_", 1, 3, false)]
		private List<GameObject> 		Click_effect = null;
		[UIListAttribute("Image_effect_normal_", 1, 3, false)]
		private List<GameObject> 		Image_effect_normal = null;
		[UIListAttribute("Image_effect_select_", 1, 3, false)]
		private List<GameObject> 		Image_effect_select = null;
		[UIListAttribute("btn_texturequality_", 1, 3, false)]
		private List<GameObject> 		Click_texturequality = null;
		[UIListAttribute("Image_texturequality_normal_", 1, 3, false)]
		private List<GameObject> 		Image_texturequality_normal = null;
		[UIListAttribute("Image_texturequality_select_", 1, 3, false)]
		private List<GameObject> 		Image_texturequality_select = null;
		[UIListAttribute("btn_distinguish_", 1, 3, false)]
		private List<GameObject> 		Click_distinguish = null;
		[UIListAttribute("Image_distinguish_normal_", 1, 3, false)]
		private List<GameObject> 		Image_distinguish_normal = null;
		[UIListAttribute("Image_distinguish_select_", 1, 3, false)]
		private List<GameObject> 		Image_distinguish_select = null;

		[UIChildAttribute("Panel_distinguish")]
		private GameObject		Panel_distinguish = null;
		#endregion

		private void Awake()
		{
			// InitAllChildren runs before any attributed field is read below.
			this.InitAllChildren();
			// The resolution panel is shown in every case.
			Panel_distinguish.SetActive(true);
			UIEventListener.Get(web_btn).onClick = OnWebClick;
			UIEventListener.Get(fans_btn).onClick = OnFansClick;
			UIEventListener.Get(inform_btn).onClick = OnInformClick;
			UIEventListener.Get(push_btn).onClick = OnPushClick;
			UIEventListener.Get(notice_btn).onClick = OnNoticeClick;
			UIEventListener.Get(service_btn).onClick = OnServiceClick;
			UIEventListener.Get(clause_btn).onClick = OnClauseClick;
			UIEventListener.Get(key_btn).onClick = OnKeyClick;

			UIEventListener.Get(Click_music).onClick = MusicValueChange;
			UIEventListener.Get(Click_sound).onClick = SoundValueChange;

			UIEventListener.Get(Click_physics).onClick = PhysicsValueChange;
			UIEventListener.Get(Click_shadow).onClick = ShadowValueChange;
			UIEventListener.Get(Click_antialias).onClick = AntialiasValueChange;
			UIEventListener.Get(Click_HFR).onClick = HFRValueChange;
			// Each handler captures a per-iteration copy, because a closure over i would see its
			// final value. Button index i selects effect level i + 1, so the first button gives 1.
			for (int i = 0; i < Click_effect.Count; i ++)
			{
				int temp = i + 1;
				UIEventListener.Get(Click_effect[i]).onClick = delegate(GameObject go) { EffectQualityValueChange(temp); };
			}
			// The mapping is reversed: button 0 gives texture level 2, and button 2 gives level 0.
			for (int i = 0; i < Click_texturequality.Count; i ++)
			{
				int temp = 2 - i;
				UIEventListener.Get(Click_texturequality[i]).onClick = delegate(GameObject go) { TextureQualityValueChange(temp); };
			}
			// Button index and resolution value are the same: button 1 gives value 1.
			for (int i = 0; i < Click_distinguish.Count; i ++)
			{
				int temp = i;
				UIEventListener.Get(Click_distinguish[i]).onClick = delegate(GameObject go) { DpiValueChange(temp); };
			}

			// One configuration flag decides whether the key, web, service and fans buttons are
			// shown; all four always share the same state.
			if (game.common.config.ConfigurationData.Instance.IsReviewing) {
				key_btn.SetActive(false);
				web_btn.SetActive(false);
				service_btn.SetActive(false);
				fans_btn.SetActive(false);
			} else {
				key_btn.SetActive(true);
				web_btn.SetActive(true);
				service_btn.SetActive(true);
				fans_btn.SetActive(true);
			}
		}

		/// <summary>
		/// Flips the state AudioPlay reports as playing, not the state of the images.
		/// </summary>
		private void MusicValueChange(GameObject go) {
			SetMusice(!AudioPlay.Instance.isMusicPlay);
		}
		/// <summary>
		/// There is no early return, so the sync in OnTabPageActive also passes the current value
		/// to GameSettingManager. The select image shows while music is on.
		/// </summary>
		private void SetMusice(bool value) {
			GameSettingManager.Instance.SetAudioMusic(value);
			Button_music_select.SetActive(value);
			Button_music_normal.SetActive(!value);
		}
		private void SoundValueChange(GameObject go) {
			SetSound(!AudioPlay.Instance.isEffectPlay);
		}
		private void SetSound(bool value) {
			GameSettingManager.Instance.SetAudioEffect(value);
			Button_sound_select.SetActive(value);
			Button_sound_normal.SetActive(!value);
		}
		/// <summary>
		/// Flips open and close. SetPhysics handles the images, the change check and saving.
		/// </summary>
		private void PhysicsValueChange(GameObject go) {
			SetPhysics(DOAPerformance.Instance.RolePhysics == DOAPerformance.RolePhysicsType.open ?
			           DOAPerformance.RolePhysicsType.close : DOAPerformance.RolePhysicsType.open);
		}
		/// <summary>
		/// The images update before the equality check, so a call with the current value only
		/// refreshes them. A real change resets the analysis, stores the value and saves it under
		/// doaRolePhysics as its int.
		/// </summary>
		private void SetPhysics(DOAPerformance.RolePhysicsType value) {
			Button_physics_select.SetActive(value == DOAPerformance.RolePhysicsType.open);
			Button_physics_normal.SetActive(value == DOAPerformance.RolePhysicsType.close);

			if (value == DOAPerformance.Instance.RolePhysics) return;
			lib.PerformanceAnalysis.PerformanceAnalyze.Instance.Reset();
			DOAPerformance.Instance.RolePhysics = value;
			PlayerPrefs.SetInt("hasSettingPerformace", 1);
			PlayerPrefs.SetInt("doaRolePhysics", (int)DOAPerformance.Instance.RolePhysics);
			PlayerPrefs.Save();
		}
		private void ShadowValueChange(GameObject go) {
			SetShadow(DOAPerformance.Instance.Shadow == DOAPerformance.ShadowType.open ?
			           DOAPerformance.ShadowType.close : DOAPerformance.ShadowType.open);
		}
		/// <summary>
		/// Same pattern as SetPhysics, saved under doaShadow.
		/// </summary>
		private void SetShadow(DOAPerformance.ShadowType value) {
			Button_shadow_select.SetActive(value == DOAPerformance.ShadowType.open);
			Button_shadow_normal.SetActive(value == DOAPerformance.ShadowType.close);

			if (value == DOAPerformance.Instance.Shadow) return;
			lib.PerformanceAnalysis.PerformanceAnalyze.Instance.Reset();
			DOAPerformance.Instance.Shadow = value;
			PlayerPrefs.SetInt("hasSettingPerformace", 1);
			PlayerPrefs.SetInt("doaShadow", (int)DOAPerformance.Instance.Shadow);
			PlayerPrefs.Save();
		}
		private void AntialiasValueChange(GameObject go) {
			SetAntialias(DOAPerformance.Instance.AntiAlias == DOAPerformance.AntiAliasType.open ?
			           DOAPerformance.AntiAliasType.close : DOAPerformance.AntiAliasType.open);
		}
		/// <summary>
		/// Same pattern as SetPhysics, saved under doaAntiAlias.
		/// </summary>
		private void SetAntialias(DOAPerformance.AntiAliasType value) {
			Button_antialias_select.SetActive(value == DOAPerformance.AntiAliasType.open);
			Button_antialias_normal.SetActive(value == DOAPerformance.AntiAliasType.close);

			if (value == DOAPerformance.Instance.AntiAlias) return;
			lib.PerformanceAnalysis.PerformanceAnalyze.Instance.Reset();
			DOAPerformance.Instance.AntiAlias = value;
			PlayerPrefs.SetInt("hasSettingPerformace", 1);
			PlayerPrefs.SetInt("doaAntiAlias", (int)DOAPerformance.Instance.AntiAlias);
			PlayerPrefs.Save();
		}
		private void HFRValueChange(GameObject go) {
			SetHFR(DOAPerformance.Instance.FrameRate == DOAPerformance.FrameRateType.low ?
			           DOAPerformance.FrameRateType.high : DOAPerformance.FrameRateType.low);
		}
		/// <summary>
		/// The select image marks high frame rate. A change is saved under doaFrameRate.
		/// </summary>
		private void SetHFR(DOAPerformance.FrameRateType value) {
			Button_HFR_select.SetActive(value == DOAPerformance.FrameRateType.high);
			Button_HFR_normal.SetActive(value == DOAPerformance.FrameRateType.low);

			if (value == DOAPerformance.Instance.FrameRate) return;
			lib.PerformanceAnalysis.PerformanceAnalyze.Instance.Reset();
			DOAPerformance.Instance.FrameRate = value;
			PlayerPrefs.SetInt("hasSettingPerformace", 1);
			PlayerPrefs.SetInt("doaFrameRate", (int)DOAPerformance.Instance.FrameRate);
			PlayerPrefs.Save();
		}
		/// <summary>
		/// Value runs 1 to 3, and image i is selected when i + 1 equals it, so value 2 highlights
		/// index 1. The value is compared with the enum's int and then cast back to store it.
		/// </summary>
		private void EffectQualityValueChange(int value) {
			for (int i = 0; i < 3; i ++)
			{
				Image_effect_normal[i].SetActive(i + 1 != value);
				Image_effect_select[i].SetActive(i + 1 == value);
			}

			if (value == (int)DOAPerformance.Instance.EffectQuality) return;
			lib.PerformanceAnalysis.PerformanceAnalyze.Instance.Reset();
			DOAPerformance.Instance.EffectQuality = (DOAPerformance.EffectQualityType)value;
			PlayerPrefs.SetInt("hasSettingPerformace", 1);
			PlayerPrefs.SetInt("doaEffectQuality", (int)DOAPerformance.Instance.EffectQuality);
			PlayerPrefs.Save();
		}
		/// <summary>
		/// Value runs 0 to 2 and selects image 2 - value, so value 0 highlights index 2. Only a
		/// real change opens textureChangeDialog; the tab sync passes the current value and returns
		/// before that.
		/// </summary>
		private void TextureQualityValueChange(int value) {
			for (int i = 0; i < 3; i ++)
			{
				Image_texturequality_normal[i].SetActive(i != 2 - value);
				Image_texturequality_select[i].SetActive(i == 2 - value);
			}

			if (value == (int)DOAPerformance.Instance.TextureQuality) return;
			lib.PerformanceAnalysis.PerformanceAnalyze.Instance.Reset();
			DOAPerformance.Instance.TextureQuality = (DOAPerformance.TextureQualityType)value;
			PlayerPrefs.SetInt("hasSettingPerformace", 1);
			PlayerPrefs.SetInt("doaTextureQuality", (int)DOAPerformance.Instance.TextureQuality);
			PlayerPrefs.Save();
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.textureChangeDialog, null);
		}
		/// <summary>
		/// Value 0 to 2 is also the image index it highlights.
		/// </summary>
		private void DpiValueChange(int value) {
			for (int i = 0; i < 3; i ++)
			{
				Image_distinguish_normal[i].SetActive(i != value);
				Image_distinguish_select[i].SetActive(i == value);
			}

			if (value == (int)DOAPerformance.Instance.Resolution) return;
			lib.PerformanceAnalysis.PerformanceAnalyze.Instance.Reset();
			DOAPerformance.Instance.Resolution = (DOAPerformance.ResolutionType)value;
			PlayerPrefs.SetInt("hasSettingPerformace", 1);
			PlayerPrefs.SetInt("doaResolution", (int)DOAPerformance.Instance.Resolution);
			PlayerPrefs.Save();
		}

		private void OnKeyClick(GameObject obj)
		{
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Exchange, null);
		}

		private void OnClauseClick(GameObject obj)
		{
			AssemblyCSharp.UIRuleModel ruleModel = new AssemblyCSharp.UIRuleModel();
			// The clause text is two text entries joined, shown at font size 20.
			ruleModel.ruleStr = TextCsv.Load("service_desc") + TextCsv.Load("service_desc1");
			ruleModel.title = TextCsv.Load("UI_rule_tips_2");
			ruleModel.contentFontSize = 20;
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, ruleModel);
		}

		private void OnNoticeClick(GameObject obj)
		{
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.VersionsUpdateInform, null);
		}

		private void OnPushClick(GameObject obj)
		{
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userPushSettingsPop, null);
		}

		private void OnInformClick(GameObject obj)
		{
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userNoticeSettingsPop, null);
		}
		private void OnVipClick(GameObject obj)
		{
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userVipSettingsPop, null);
		}

		/// <summary>
		/// The web, service and fans buttons open URLs taken from the configuration.
		/// </summary>
		private void OnWebClick(GameObject obj)
		{
			Application.OpenURL(game.common.config.ConfigurationData.Instance.gameWebUrl);
		}

		private void OnServiceClick(GameObject obj)
		{
			Application.OpenURL(game.common.config.ConfigurationData.Instance.customServiceUrl);
		}

		private void OnFansClick(GameObject go)
		{
			Application.OpenURL(game.common.config.ConfigurationData.Instance.fansUrl);
		}

		private void InitSetVersion() 
		{
		}

		/// <summary>
		/// Runs base activation, then syncs every control from the current state. The performance
		/// setters receive their stored values and so only touch images, while the audio setters
		/// still call GameSettingManager.
		/// </summary>
		public override void OnTabPageActive (int index)
		{
			base.OnTabPageActive (index);
			InitSetVersion();
			SetMusice(AudioPlay.Instance.isMusicPlay);
			SetSound(AudioPlay.Instance.isEffectPlay);
			SetPhysics(DOAPerformance.Instance.RolePhysics);
			EffectQualityValueChange((int)DOAPerformance.Instance.EffectQuality);
			SetShadow(DOAPerformance.Instance.Shadow);
			TextureQualityValueChange((int)DOAPerformance.Instance.TextureQuality);
			SetAntialias(DOAPerformance.Instance.AntiAlias);
			SetHFR(DOAPerformance.Instance.FrameRate);
			DpiValueChange((int)DOAPerformance.Instance.Resolution);
		}
	}
}
