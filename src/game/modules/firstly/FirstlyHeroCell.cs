/*
 * List cell for one hero in the cultivation hero list. The list passes a hero config id, and the
 * cell looks the hero up in static data and shows its head icon. When the hero data manager has no
 * data for the hero, the icon is greyed and uses the default fashion. Selection toggles a
 * highlight, and the red dot shows only on an unselected cell whose hero has data.
 */
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using game.modules.fashion;
using System;
using game.data;
using jalvonia.game.common.manager;
using Assets.Scripts.utils;
using UnityEngine;
using System.Collections.Generic;
namespace game.modules.firstly
{
    public class FirstlyHeroCell : SuperListCell
    {
        [UIChild("Image_hero")]
        private GameObject Image_hero;
        [UIChild("Image_hero_icon_select")]
        private GameObject Image_hero_select;
        private HeroObj m_HeroObj;
        private HeroData m_HeroData;

        private void Awake()
        {
            this.InitAllChildren();

        }

        public override bool SetData(object _data)
        {
            // The list data must be a boxed int hero config id; any other type throws on the cast.
            m_HeroObj = StaticData.GetData<HeroObj>((int)_data);
            Refresh();
            return base.SetData(_data);
        }
        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            Image_hero_select.SetActive(_value);
            if (_value)
            {
                Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(false, gameObject, RedPosition.Top_Right);
            }
            else
                RefreshRedDot();

        }
        public void Refresh()
        {
            m_HeroData = jalvonia.game.common.manager.HeroDataManager.Instance.getHeroDataByConfigId(m_HeroObj.ID);
            // The highlight state is saved and restored around the icon load, so Refresh leaves
            // the selection look unchanged. RefreshRedDot reads that state, so it is restored
            // first.
            var state = Image_hero_select.activeSelf;
            Image_hero_select.SetActive(true);
            utils.UiUtils.SetGrayMaskNew(Image_hero, m_HeroData == null);
            // Once the texture loads, the icon is resized to its native size.
            TextureUtil.SetImageWithPng(Image_hero, m_HeroData == null? FashionTools.GetHeroDefaultFashionFromConfig(m_HeroObj.ID).HeadIcon: m_HeroData.fashionData.HeadIcon,GameUIPath.GoodsIcon,()=> {
                Image_hero.GetComponent<UnityEngine.UI.Image >().SetNativeSize();
            });
        
            Image_hero_select.SetActive(state);
            RefreshRedDot();

        }
        public override void RefreshRedDot()
        {
            base.RefreshRedDot();
            if (m_HeroData != null && !Image_hero_select.activeSelf)
            {
                HeroFirstlyTeamObj _teamObj = null;
                List<HeroFirstlyTeamObj> _list = StaticData.GetList<HeroFirstlyTeamObj>();
                // Finds the first team config whose hero_id array contains this hero; if no team
                // matches, null is passed to GetFirstly.
                foreach (var item in _list)
                {
                    if (Array.IndexOf(item.hero_id, m_HeroObj.ID) != -1)
                    {
                        _teamObj = item;
                        break;
                    }
                }
                Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(game.modules.hero.HeroRedHot.GetFirstly(m_HeroObj.ID, _teamObj), gameObject, RedPosition.Top_Right);
            }
            else
                Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(false, gameObject, RedPosition.Top_Right);
        }
    }
}
