/*
 * Shows three battle-team entries, each with its own background, hero image, button and background
 * effect, and routes taps on their panels. A tap on an entry that is not the current one only
 * makes it current and switches which set of visuals is active. A tap on the entry that is already
 * current opens that entry's panel through DOAUIPanelManager. The current entry is kept in
 * _currentBattleTeamType, which starts at TeamTalent. The third entry's panel opens only once the
 * player's level reaches the unlock level from common static data.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using game.modules.share;
using UnityEngine.Events;
using game.modules;
using DG.Tweening;
using jalvonia.game.common.manager;
namespace AssemblyCSharp
{
/// <summary>
/// Each entry is a group of children sharing an infix: zdqn goes with TeamTalent, hgd with
/// FirstAction and wxxx with BattleTeamWash, as the branches of clickBattleTeamBtn and
/// showOneBattleTeamBtn pair them.
/// </summary>
public class BattleTeamView : jalvonia.game.common.ui.ViewBase
{
	[UIChildAttribute("Image_zdqn_bg")]	
	GameObject Image_zdqn_bg;
	[UIChildAttribute("Image_hgd_bg")]	
	GameObject Image_hgd_bg;
	[UIChildAttribute("Image_wxxx_bg")]	
	GameObject Image_wxxx_bg;
	[UIChildAttribute("Image_zdqn_hero")]	
	GameObject Image_zdqn_hero;
	[UIChildAttribute("Image_hgd_hero")]	
	GameObject Image_hgd_hero;
	[UIChildAttribute("Image_wxxx_hero")]	
	GameObject Image_wxxx_hero;
	[UIChildAttribute("Panel_zdqn_jr")]	
	GameObject Panel_zdqn_jr;
	[UIChildAttribute("eff_sports_background_zdqn")]	
	GameObject eff_sports_background_zdqn;
	[UIChildAttribute("btn_zdqn_jr")]	
	GameObject btn_zdqn_jr;
	[UIChildAttribute("Panel_hgd_jr")]	
	GameObject Panel_hgd_jr;
	[UIChildAttribute("eff_sports_background_hgd")]	
	GameObject eff_sports_background_hgd;
	[UIChildAttribute("btn_hgd_jr")]	
	GameObject btn_hgd_jr;
	[UIChildAttribute("Panel_wxxx_jr")]	
	GameObject Panel_wxxx_jr;
	[UIChildAttribute("eff_sports_background_wxxx")]	
	GameObject eff_sports_background_wxxx;
	[UIChildAttribute("btn_wxxx_jr")]	
	GameObject btn_wxxx_jr;


	/// <summary>
	/// Which entry a tap on its own panel will open; only clickBattleTeamBtn changes it.
	/// </summary>
	BattleTeamType _currentBattleTeamType = BattleTeamType.TeamTalent;

	Vector3 _outPos = new Vector3(-3000, 0, 0);

	public BattleTeamView()
	{
	}

	void Awake()
	{
		// Runs before the handlers are attached, because the Panel_ fields they go on are the
		// attributed children this call sets up.
		this.InitAllChildren ();

		// All three panels share one handler, which tells them apart by comparing the tapped
		// GameObject with each panel field.
		Panel_zdqn_jr.AddComponent<PointerClickComponent>().OnClick = clickBattleTeamBtn;
		Panel_hgd_jr.AddComponent<PointerClickComponent>().OnClick = clickBattleTeamBtn;
		Panel_wxxx_jr.AddComponent<PointerClickComponent>().OnClick = clickBattleTeamBtn;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Open (PanelModelBase model)
	{
		base.Open (model);
	}

	/// <summary>
	/// Selection takes two steps. With TeamTalent current, a tap on Panel_hgd_jr makes FirstAction
	/// current and refreshes the visuals, and a second tap on Panel_hgd_jr opens the FirstAction
	/// panel. A GameObject that matches none of the three panels only plays the sound.
	/// </summary>
	void clickBattleTeamBtn(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID(5);
		if(go == Panel_zdqn_jr)
		{
			if(_currentBattleTeamType == BattleTeamType.TeamTalent)
			{
				openTeamTalentPanel();
			}
			else
			{
				_currentBattleTeamType = BattleTeamType.TeamTalent;
				showOneBattleTeamBtn();
			}
		}
		else if(go == Panel_hgd_jr)
		{
			if(_currentBattleTeamType == BattleTeamType.FirstAction)
			{
				openFirstActionPanel();
			}
			else
			{
				_currentBattleTeamType = BattleTeamType.FirstAction;
				showOneBattleTeamBtn();
			}
		}
		else if(go == Panel_wxxx_jr)
		{
			if(_currentBattleTeamType == BattleTeamType.BattleTeamWash)
			{
				openBattleTeamWashPanel();
			}
			else
			{
				_currentBattleTeamType = BattleTeamType.BattleTeamWash;
				showOneBattleTeamBtn();
			}
		}
	}

	/// <summary>
	/// Activates one group of background, hero image, button and effect and deactivates the other
	/// two, so only the current entry's group is visible.
	/// </summary>
	void showOneBattleTeamBtn()
	{
		if(_currentBattleTeamType == BattleTeamType.TeamTalent)
		{
			Image_zdqn_bg.SetActive(true);
			Image_zdqn_hero.SetActive(true);
			Image_hgd_bg.SetActive(false);
			Image_hgd_hero.SetActive(false);
			Image_wxxx_bg.SetActive(false);
			Image_wxxx_hero.SetActive(false);

			btn_zdqn_jr.SetActive(true);
			btn_hgd_jr.SetActive(false);
			btn_wxxx_jr.SetActive(false);

			eff_sports_background_zdqn.SetActive(true);
			eff_sports_background_hgd.SetActive(false);
			eff_sports_background_wxxx.SetActive(false);
		}
		else if(_currentBattleTeamType == BattleTeamType.FirstAction)
		{
			Image_zdqn_bg.SetActive(false);
			Image_zdqn_hero.SetActive(false);
			Image_hgd_bg.SetActive(true);
			Image_hgd_hero.SetActive(true);
			Image_wxxx_bg.SetActive(false);
			Image_wxxx_hero.SetActive(false);

			btn_zdqn_jr.SetActive(false);
			btn_hgd_jr.SetActive(true);
			btn_wxxx_jr.SetActive(false);

			eff_sports_background_zdqn.SetActive(false);
			eff_sports_background_hgd.SetActive(true);
			eff_sports_background_wxxx.SetActive(false);
		}
		else if(_currentBattleTeamType == BattleTeamType.BattleTeamWash)
		{
			Image_zdqn_bg.SetActive(false);
			Image_zdqn_hero.SetActive(false);
			Image_hgd_bg.SetActive(false);
			Image_hgd_hero.SetActive(false);
			Image_wxxx_bg.SetActive(true);
			Image_wxxx_hero.SetActive(true);
			
			btn_zdqn_jr.SetActive(false);
			btn_hgd_jr.SetActive(false);
			btn_wxxx_jr.SetActive(true);

			eff_sports_background_zdqn.SetActive(false);
			eff_sports_background_hgd.SetActive(false);
			eff_sports_background_wxxx.SetActive(true);
		}
	}

	void openTeamTalentPanel()
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.teamFlairView,null);
	}

	void openFirstActionPanel()
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.FirstlyTeam,null);
	}

	void openBattleTeamWashPanel()
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		// Row 1 of CommonObj holds the unlock level that gates this panel.
		CommonObj obj = StaticData.GetData<CommonObj> (1);
		if (UserManager.Instance.UserInfo.level >= obj.corps_unlock_lv) {
			DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.MaterilArtSutdy, null);
		} else {
			// Below the unlock level, the alert shows localized text followed by the required
			// level.
			AlertPup.Instance ().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_28") + obj.corps_unlock_lv);
		}
	}

	/// <summary>
	/// Values start at 1, so FirstAction is 2 and BattleTeamWash is 3.
	/// </summary>
	enum BattleTeamType
	{
		TeamTalent = 1,
		FirstAction,
		BattleTeamWash,
	}
}
}
