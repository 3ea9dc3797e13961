/*
 * A list cell showing a hero's battle icon from its fashion data, with a highlight that follows
 * selection.
 */
using Assets.Scripts.lib.superList;
using UnityEngine;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsHeroHeadCell : SuperListCell
	{
		
		private game.data.HeroData _heroData;
		[UIChild("Image_hero")]
		private GameObject Image_hero;
		[UIChild("Image_choosen")]
		private GameObject Image_choosen;
		public TeamCustomsHeroHeadCell()
		{
		}
		
		void Awake()
		{
			this.InitAllChildren();
		}
		
		public override bool SetData (object _data)
		{
			_heroData = _data as game.data.HeroData;
			TextureUtil.SetImageWithPng(Image_hero, _heroData.fashionData.BattleIcon,GameUIPath.HeroHeadIcon);
			return base.SetData(_data);
		}
		public override void SetSelected (bool _value)
		{
			base.SetSelected(_value);
			// The highlight image simply mirrors the selected flag the list passes in.
			Image_choosen.SetActive(_value);
		}
	}

}
