/*
 * Hero head used in the recommended-lineup cells: the icon can be greyed, a career badge is shown,
 * and the frame follows the hero's aptitude. Tapping a hero the player does not own opens the
 * resource jump view for its fragments. Press handling reaches the base head only for owned
 * heroes.
 */
using game.modules.hero;
using game.modules.fashion;
using UnityEngine;
using jalvonia.game.common.manager;
using game.common.info.data;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using game.common.ui.events;
using game.data;
using game.common;

namespace game.modules.bianqiang
{
	public class tjzrHeroHead : UIHeroHead, IPointerClickHandler
    {
        [UIChild("Image_zy")]
        public GameObject ZhiYe;

        protected override void Awake()
        {
            base.Awake();
            // Sets the material that SetGrayMask relies on, once per head.
            utils.UiUtils.SetGaryMaskMaterial(Image_hero_icon);
        }
        public void SetGrayMask(int gray)
        {
            utils.UiUtils.SetGaryMask(Image_hero_icon, gray);

        }

        public void SetZhiYe()
        {
            ZhiYe.SetActive(true);
            var hero = StaticData.GetData<HeroObj>(fashionData.HeroId);
            // The career value fills both placeholders: career 2 gives hero_career_2_2.
            TextureUtil.SetImageWithPng(ZhiYe, string.Format("hero_career_{0}_{0}", hero.career), GameUIPath.Common);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!HeroDataManager.Instance.IsHaveHero(fashionData.HeroId))
            {
                var hero = StaticData.GetData<HeroObj>(fashionData.HeroId);
                var item = BagManager.Instance.GetItemDataByTid(hero.fragment_id);
                // Passes the fragment item, the count held in the bag and the fragment amount
                // needed for compounding.
                UIResourceJumpManager.Instance.OpenResourceJumpView(hero.fragment_id, item.num, hero.fragment_compound, null);
			}
		}
			

		public override void SetData(FashionData fashionData, int starNum = -1, int frame = -1, bool setNativeSive = false)
		{
			base.SetData(fashionData, starNum, frame, setNativeSive);
			var hero = StaticData.GetData<HeroObj>(fashionData.HeroId);
			// Uses the tens digit of aptitude_color plus one: 23 gives equip_icon_quality3.
			TextureUtil.SetImageWithPng (m_HeroIconFrame, "equip_icon_quality" + ((hero.aptitude_color / 10 % 10) + 1), GameUIPath.Common);
		}

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (HeroDataManager.Instance.IsHaveHero(fashionData.HeroId))
            {
                base.OnPointerDown(eventData, true);
            }
        }
    }		
}
