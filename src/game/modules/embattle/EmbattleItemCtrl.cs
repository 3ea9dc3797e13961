/*
 * Drives one slot on the embattle screen. Callers set CharacterID and fashionData, then call
 * ShowNameAndCareer. It loads the hero's static data into heroObj, then builds a coloured name
 * with a star suffix and a power line, and sets the career background colour and icon. SetNum and
 * SetCurTouchEffect switch child objects on or off on their own, and read no hero data.
 */
using System.Collections.Generic;
using game.data;
using jalvonia.game.common.manager;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using game.modules.fashion;

namespace game.modules.embattle
{
	public class EmbattleItemCtrl : MonoBehaviour
	{
		[UIChild("eff_ui_Main_demo_Stance_on")]
		public Transform EffectOn;

		[UIChild("eff_ui_Main_demo_Stance01_off")]
		public Transform EffectOff;

		[UIList("zi", 1, 6, false)]
		private List<GameObject> _numObjList;

		public Text PowerText
		{
			get;
			set;
		}

		public Text NameText
		{
			get;
			set;
		}

		public GameObject ProfessionImage
		{
			get;
			set;
		}

		public Image ProfessionBg
		{
			get;
			set;
		}

		public Image QualityImage;

		public Transform Role
		{
			get;
			set;
		}

		/// <summary>
		/// A value of zero or less makes ShowNameAndCareer return without changing anything. It
		/// does not hide the slot.
		/// </summary>
		public int CharacterID;

		public FashionData fashionData;

		/// <summary>
		/// This is cached by ShowNameAndCareer. SetHeroName reads it, so it must not be called
		/// until heroObj is set.
		/// </summary>
		private HeroObj heroObj;

		private void Awake()
		{
			this.InitAllChildren();
		}

		public void ShowNameAndCareer()
		{
			if(this.CharacterID > 0)
			{
				base.gameObject.SetActive(true);
				// This must come before SetHeroName, which reads heroObj.
				this.heroObj = StaticData.GetData<HeroObj>(this.CharacterID);
				this.SetHeroName();
				this.PowerText.text = string.Concat(new object[]
				{
					"<color=#FFAC6CFF>",
					TextCsv.Load("UI_Embattle_tip"),
					"</color>",
					this.fashionData.Power
				});
				// Each listed career sets its colour and icon and returns. Any other career value
				// falls through to the same colour and icon as career 1.
				switch(this.heroObj.career)
				{
				case 1:
					this.ProfessionBg.color = new Color(0.75f, 0.38f, 0.38f);
					TextureUtil.SetImageWithPng(this.ProfessionImage, "icon_gj1", GameUIPath.Common, null);
					return;
				case 2:
					this.ProfessionBg.color = new Color(0.73f, 0.53f, 0.314f);
					TextureUtil.SetImageWithPng(this.ProfessionImage, "icon_fy1", GameUIPath.Common, null);
					return;
				case 3:
					this.ProfessionBg.color = new Color(0.286f, 0.53f, 0.32f);
					TextureUtil.SetImageWithPng(this.ProfessionImage, "icon_fz", GameUIPath.Common, null);
					return;
				case 4:
					this.ProfessionBg.color = new Color(0.3f, 0.46f, 0.59f);
					TextureUtil.SetImageWithPng(this.ProfessionImage, "icon_kz", GameUIPath.Common, null);
					return;
				}
				this.ProfessionBg.color = new Color(0.75f, 0.38f, 0.38f);
				TextureUtil.SetImageWithPng(this.ProfessionImage, "icon_gj1", GameUIPath.Common, null);
			}
		}

		public void SetNum(int num)
		{
			for(int i = 0; i < this._numObjList.Count; i++)
			{
				// Only the entry whose index equals num stays active. For example, num 2 shows the
				// third object. A num outside the list's indices hides every entry.
				this._numObjList[i].SetActive(i == num);
			}
		}

		public void SetCurTouchEffect(bool value)
		{
			// These are Unity null checks, so a slot without either effect child just skips it.
			// The two effects are always set to opposite states.
			if(this.EffectOn)
			{
				this.EffectOn.gameObject.SetActive(value);
			}
			if(this.EffectOff)
			{
				this.EffectOff.gameObject.SetActive(!value);
			}
		}

		public void SetHeroName()
		{
			// The row is keyed by the hero's base quality id plus the fashion quality offset. For
			// example, 100 + 3 reads row 103.
			QualityFameBigObj data = StaticData.GetData<QualityFameBigObj>(this.heroObj.quality_id + this.fashionData.Quality);
			string heroName = TextCsv.Load(this.heroObj.name);
			string starSuffix = string.Empty;
			if(data.quality_star > 0)
			{
				starSuffix = " +" + data.quality_star;
			}
			string nameColor = string.Empty;
			string starColor = string.Empty;
			// The tens part of aptitude_color picks the name colour. For example, 135 / 10 = 13
			// gives purple. Values outside 11 to 15 leave nameColor unset.
			if(this.heroObj.aptitude_color / 10 == 11)
			{
				nameColor = ColorConst.GreenStr;
			}
			else if(this.heroObj.aptitude_color / 10 == 12)
			{
				nameColor = ColorConst.BlueStr;
			}
			else if(this.heroObj.aptitude_color / 10 == 13)
			{
				nameColor = ColorConst.PurpleStr;
			}
			else if(this.heroObj.aptitude_color / 10 == 14)
			{
				nameColor = ColorConst.OrangeStr;
			}
			else if(this.heroObj.aptitude_color / 10 == 15)
			{
				nameColor = ColorConst.RedStr;
			}
			if(data.quality_colour == 1)
			{
				starColor = ColorConst.WhiteStr;
			}
			else if(data.quality_colour == 2)
			{
				starColor = ColorConst.GreenStr;
			}
			else if(data.quality_colour == 3)
			{
				starColor = ColorConst.BlueStr;
			}
			else if(data.quality_colour == 4)
			{
				starColor = ColorConst.PurpleStr;
			}
			else if(data.quality_colour == 5)
			{
				starColor = ColorConst.OrangeStr;
			}
			else if(data.quality_colour == 6)
			{
				starColor = ColorConst.RedStr;
			}
			this.NameText.text = string.Concat(new string[]
			{
				"<color=",
				nameColor,
				">",
				heroName,
				"</color><color=",
				starColor,
				">",
				starSuffix,
				"</color>"
			});
			// The same tens part, minus 9, indexes QualityNameColor. For example, 135 gives 13 - 9
			// = 4.
			this.QualityImage.color = HeroData.QualityNameColor[this.heroObj.aptitude_color / 10 - 9];
		}
	}
}
