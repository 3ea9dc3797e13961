/*
 * Shows before-and-after values after a hero star-up, one pair of text fields per stat. SetData
 * fills each num1 field from the old value stored in LitreStarSucceedModel and each num2 field
 * from the hero's current data, so it must be called after heroData holds the upgraded hero.
 * EnableControl and DisableControl toggle whether the Control button accepts input.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero.starlevel {
	
	public class AttributeList : MonoBehaviour {
		public Button Control;
		[UIChild("Text_starlevel_zdl_num1")]
		public Text Text_starlevel_zdl_num1;
		[UIChild("Text_starlevel_zdl_num2")]
		public Text Text_starlevel_zdl_num2;
		[UIChild("Text_starlevel_xsz_num1")]
		public Text Text_starlevel_xsz_num1;
		[UIChild("Text_starlevel_xsz_num2")]
		public Text Text_starlevel_xsz_num2;

		[UIChild("Text_starlevel_gjl_num1")]
		public Text txtgjl1;
		[UIChild("Text_starlevel_gjl_num2")]
		public Text txtgjl2;
		[UIChild("Text_starlevel_fyl_num1")]
		public Text txtfyl1;
		[UIChild("Text_starlevel_fyl_num2")]
		public Text txtfyl2;
		[UIChild("Text_starlevel_smz_num1")]
		public Text txtsmz1;
		[UIChild("Text_starlevel_smz_num2")]
		public Text txtsmz2;
		[UIChild("Text_starlevel_jnd_num1")]
		public Text txtjnd1;
		[UIChild("Text_starlevel_jnd_num2")]
		public Text txtjnd2;

		private void Awake() {
			MonBehaviourExtension.InitAllChildren(this);
		}

		/// <summary>
		/// Assigned by UIHeroStarUpPrefab in its Awake.
		/// </summary>
		public UIHeroStarUpPrefab Parent {
			get;
			set;
		}

		public void SetData(LitreStarSucceedModel lssModel) {
            Text_starlevel_zdl_num1.text = lssModel.OldAtk.ToString();
            // Combat power pairs OldAtk with the hero's FightPower; the other new values come from
            // GetStaticAttributeShow by attribute type.
            Text_starlevel_zdl_num2.text = lssModel.heroData.FightPower.ToString();
			Text_starlevel_xsz_num1.text = lssModel.OldFirststrike.ToString();
			Text_starlevel_xsz_num2.text = lssModel.heroData.GetStaticAttributeShow(common.AttributeType.action_first).ToString();
            
			txtgjl1.text = lssModel.Oldgongjili.ToString();
			txtgjl2.text = lssModel.heroData.GetStaticAttributeShow(common.AttributeType.attack).ToString();
			txtfyl1.text = lssModel.Oldfangyuli.ToString();
			txtfyl2.text = lssModel.heroData.GetStaticAttributeShow(common.AttributeType.defence).ToString();
			txtsmz1.text = lssModel.Oldshengmingzhi.ToString();
			txtsmz2.text = lssModel.heroData.GetStaticAttributeShow(common.AttributeType.hp).ToString();
			txtjnd1.text = lssModel.Oldjinengdian.ToString();
			// Skill points are read straight from the hero's network info rather than from an
			// attribute lookup.
			txtjnd2.text = lssModel.heroData.heroInfoAll.hero.skillpt.ToString();
		}

		public void EnableControl() {
			Control.interactable = true;
		}

		public void DisableControl() {
			Control.interactable = false;
		}
	}
}
