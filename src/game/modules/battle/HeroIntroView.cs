/*
 * Boss introduction popup. Open reads the monster from the view model, fills in the portrait,
 * career icon, name, description, role and big-skill texts from static data, and places the head
 * marker over the matching battle role's head. The panel turns visible only on the next frame and
 * ignores clicks until a 'stop' event arrives on its object. A click then closes the alert and
 * runs the model's callback. Close hides it again and, during two specific guide steps, asks the
 * guide to restart.
 */
using System;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.manager;
using game.common.ui;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle
{
	public class HeroIntroView : ViewBase
	{
		private HeroIntroViewModel _hvm;
		[UIChild("Image_hero_icon")] private GameObject Image_hero_icon;
		[UIChild("Image_career")] private GameObject Image_career;
		[UIChild("Text_dingwei")] private Text Text_dingwei;
		[UIChild("Text_introduce")] private Text Text_introduce;
		[UIChild("Image_skill")] private GameObject Image_skill;
		[UIChild("Text_skill_introduce")] private Text Text_skill_introduce;
		[UIChild("Text_skill_name")] private Text Text_skill_name;
		[UIChild("Text_name")] private Text Text_name;
		[UIChild("Panel_head")] private RectTransform Panel_head;
		[UIChild("Panel_click")] private GameObject Panel_click;

		private CanvasGroup _canvasGroup;

		/// <summary>
		/// Reset to false on each Open and set true by the 'stop' event, so earlier clicks do
		/// nothing.
		/// </summary>
		private bool _canClose;

		void Awake()
		{
			this.InitAllChildren();
			_canvasGroup = PublicTools.GetComponent<CanvasGroup>(gameObject);
			SuperFunction.Instance.AddEventListener(gameObject, "stop", AnimStop);
			UIEventListener.Get(Panel_click).onClick = CloseHandler;
		}

		private void AnimStop(SuperEvent superEvent)
		{
			_canClose = true;
		}

		private void CloseHandler(GameObject obj)
		{
			if (_canClose)
			{
				DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.HeroIntro);
				// The alert is closed before the callback runs.
				_hvm.CallBack();
			}
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			_canClose = false;
			_hvm = model as HeroIntroViewModel;

			HeroFashionObj fashionObj = StaticData.GetData<HeroFashionObj>(_hvm.monsterObj.fashion_id);
			HeroObj heroObj = StaticData.GetData<HeroObj>(fashionObj.hero_id);
			(Image_hero_icon.transform as RectTransform).anchoredPosition =
				new Vector2(heroObj.boss_pose[0], heroObj.boss_pose[1]);
			// Once the png loads, the image is resized to the texture's native size.
			TextureUtil.SetImageWithPng(Image_hero_icon, "card_detail_" + heroObj.ID, GameUIPath.CardHero, () => { Image_hero_icon.GetComponent<Image>().SetNativeSize(); });
			TextureUtil.SetImageWithPng(Image_career, "hero_career_new_" + _hvm.monsterObj.career, GameUIPath.Common);
			Text_name.text = TextCsv.Load(_hvm.monsterObj.fight_boss_name);
			Text_introduce.text = TextCsv.Load(_hvm.monsterObj.fight_boss_des);
			Text_dingwei.text = TextCsv.Load(_hvm.monsterObj.fight_boss_local);
			SkillObj skillObj = StaticData.GetData<SkillObj>(_hvm.monsterObj.skill_big);
			// The skill image is replaced only when an icon is configured; otherwise it keeps
			// whatever it showed before.
			if (!string.IsNullOrEmpty(skillObj.icon))
			{
				TextureUtil.SetImageWithPng(Image_skill, skillObj.icon, GameUIPath.SkillBollIcon);
			}

			Text_skill_name.text = TextCsv.Load(skillObj.nameId);
			Text_skill_introduce.text = TextCsv.Load(skillObj.desc_id);

			BattleRole role = null;
			// Finds the on-field role whose data ID equals the monster's ID; the first match wins.
			foreach (var battleRole in BattleManager.Instance.battleRoleController.RoleDic.Values)
			{
				if (battleRole.DataRole.ID == _hvm.monsterObj.ID)
				{
					role = battleRole;
					break;
				}
			}

			GameObject go = PublicTools.FindChild(role.gameObject, "Bip001 Head");
			// Puts the head marker 0.12 world units above the 'Bip001 Head' bone, converted from
			// world space into the UI canvas through the main camera.
			Panel_head.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main,
				DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>(),
				go.gameObject.transform.position + new Vector3(0, 0.12f, 0));

			// Alpha goes to 1 on the next frame rather than now; Close sets it back to 0.
			SuperTween.Instance.NextFrameCall(() => { _canvasGroup.alpha = 1; });
		}

		public override void Close()
		{
			base.Close();
			_canvasGroup.alpha = 0;
			// Closing sends RestartGuide to the guide object only while a guide is running and its
			// current step is one of the two listed.
			if (Guide.isStart)
			{
				if (Guide.Instance.nowIndex == 10019 || Guide.Instance.nowIndex == 10325)
				{
					SuperEvent se = new SuperEvent("RestartGuide");
					SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, se);
				}
			}
		}
	}

	/// <summary>
	/// Data handed to Open: the monster to describe and the action run after the player closes the
	/// popup.
	/// </summary>
	public class HeroIntroViewModel : PanelModelBase
	{
		public MonsterObj monsterObj;
		public Action CallBack;
	}
}
