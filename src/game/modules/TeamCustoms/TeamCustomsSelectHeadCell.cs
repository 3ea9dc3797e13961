/*
 * Fills one hero cell of the selection screen from a hero config id. The hero's default fashion
 * gives the head icon and the name, and its HeroObj row gives the career icon and the frame.
 * SetSelected switches the highlight on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using game.modules.fashion;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsSelectHeadCell : MonoBehaviour
	{
		[UIChildAttribute("Image_txk_icon")]
		private GameObject Image_txk_icon;
		[UIChildAttribute("eff_select_avatar")]
		private GameObject eff_select_avatar;
		[UIChildAttribute("Image_xz")]
		private GameObject Image_xz;
		[UIChildAttribute("Text_xzmz")]
		private Text Text_xzmz;
		[UIChildAttribute("Text_xzsz")]
		private Text Text_xzsz;
		[UIChildAttribute("Text_wxzmz")]
		private Text Text_wxzmz;
		[UIChildAttribute("Text_wxzsz")]
		private Text Text_wxzsz;
		[UIChildAttribute("Image_icon_zhiye")]
		private GameObject Image_icon_zhiye;
		[UIChildAttribute("Image_txk_pz")]
		private GameObject Image_txk_pz;

		public TeamCustomsSelectHeadCell()
		{
		}

		private void Awake()
		{
			this.InitAllChildren();
		}

		public void SetData(int _data, int index)
		{
			FashionData heroDefaultFashionFromConfig = FashionTools.GetHeroDefaultFashionFromConfig(_data);
			TextureUtil.SetImageWithPng(this.Image_txk_icon, heroDefaultFashionFromConfig.HeadIcon, GameUIPath.GoodsIcon, null);
			HeroObj data = StaticData.GetData<HeroObj>(heroDefaultFashionFromConfig.HeroId);
			TextureUtil.SetImageWithPng(this.Image_icon_zhiye, string.Concat(new object[]
			{
				"hero_career_new_",
				data.career
			}), GameUIPath.Common, null);
			// The frame image comes from the tens digit of aptitude_color plus one: 35 gives 3,
			// then 4, so "head_4".
			TextureUtil.SetImageWithPng(this.Image_txk_pz, string.Concat(new object[]
			{
				"head_",
				data.aptitude_color / 10 % 10 + 1
			}), GameUIPath.Common, null);
			// The selected and unselected name labels get the same text: Tips_clone_25, a line
			// break, then the fashion name.
			this.Text_xzmz.text = (this.Text_wxzmz.text = TextCsv.Load("Tips_clone_25", new object[0]) + "\r\n" + heroDefaultFashionFromConfig.Name);
			// The slot label is "0" followed by the 1-based position, so index 0 gives "01" and
			// index 5 gives "06".
			this.Text_xzsz.text = (this.Text_wxzsz.text = "0" + (index + 1));
		}

		public void SetSelected(bool _value)
		{
			this.Image_xz.SetActive(_value);
			this.eff_select_avatar.SetActive(_value);
			// Only the unselected name label is hidden when the cell is selected; the other labels
			// are not changed here.
			this.Text_wxzmz.gameObject.SetActive(!_value);
		}
	}
}
