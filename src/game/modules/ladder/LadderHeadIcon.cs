/*
 * Awake finds the head's children by name once and hides the parts of the shared head prefab that
 * a ladder slot does not use; SetData and Empty then switch those same children between a hero
 * head and an empty slot, so Awake must run before either is called. The shown brief is kept in
 * _brief so that the press handler EnableClick wires up can build a tip for that hero, and Empty
 * clears it so an empty slot gives no tip.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using game.modules.fashion;
using game.modules.hero;
using game.modules.item;
using game.modules.share;
using jalvonia.game.common.manager;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.ladder
{
    /// <summary>
    /// A hero head (UIHeroLeverUPPrefabNew) in the ladder line-ups: shows a LadderHeroBrief (head
    /// of its fashion, the hero's stars and frame), or an empty slot with or without the add icon;
    /// gray marks a hero that lost.
    /// </summary>
    public class LadderHeadIcon : MonoBehaviour
    {
        private GameObject Image_hero_icon;
        private GameObject Image_hero_icon_frame;
        private GameObject Panel_hero_quality;
        private Text Text_hero_icon_lv;
        private GameObject Image_icon_add;
        private List<GameObject> _starList;
        private LadderHeroBrief _brief;

        private void Awake()
        {
            Image_hero_icon = PublicTools.FindChild(gameObject, "Image_hero_icon");
            Image_hero_icon_frame = PublicTools.FindChild(gameObject, "Image_hero_icon_frame");
            Panel_hero_quality = PublicTools.FindChild(gameObject, "Panel_hero_quality");
            Text_hero_icon_lv = PublicTools.FindChild(gameObject, "Text_hero_icon_lv").GetComponent<Text>();
            Image_icon_add = PublicTools.FindChild(gameObject, "Image_icon_add");
            _starList = new List<GameObject>();
            // The star children are numbered from 1, so _starList[i] holds the child named with i
            // + 1, and the list has HeroCommon.StarNum entries.
            for (int i = 1; i <= HeroCommon.StarNum; i++)
            {
                _starList.Add(PublicTools.FindChild(gameObject, "Image_hero_icon_star" + i));
            }
            // These children of the shared prefab never show on a ladder head; any one the prefab
            // lacks is skipped.
            foreach (string name in new[] { "Image_hero_icon_select", "Image_hero_icon_select2", "Panel_hero_num", "Image_hero_icon_battle", "Image_hero_debris2", "Image_lock" })
            {
                GameObject child = PublicTools.FindChild(gameObject, name);
                if (child != null)
                {
                    child.SetActive(false);
                }
            }
        }

        /// <summary>
        /// A brief with hero id 0 is an empty slot.
        /// </summary>
        public void SetData(LadderHeroBrief brief)
        {
            // A null brief and a brief with id 0 both become an empty slot that shows the add
            // icon, the default of Empty.
            if (brief == null || brief.id == 0)
            {
                Empty();
                return;
            }
            _brief = brief;
            HeroObj heroObj = StaticData.GetData<HeroObj>(brief.id);
            // Fashion 0 means no fashion was set, so the head picture comes from the hero's
            // default fashion in config.
            FashionData fashionData = brief.fashion != 0 ? new FashionData(brief.fashion) : FashionTools.GetHeroDefaultFashionFromConfig(heroObj.ID);
            Image_hero_icon.SetActive(true);
            TextureUtil.SetImageWithPng(Image_hero_icon, fashionData.HeadIcon, GameUIPath.GoodsIcon);
            Image_hero_icon_frame.SetActive(true);
            // The brief carries the hero and its fashion only, so the stars are the hero's own and
            // no level is shown.
            Text_hero_icon_lv.gameObject.SetActive(false);
            for (int i = 0; i < _starList.Count; i++)
            {
                // Lights the first heroObj.star stars and hides the rest; for example, star 3
                // shows _starList[0] to [2].
                _starList[i].SetActive(i < heroObj.star);
            }
            HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
            // A filled slot never shows the add icon, even if an earlier Empty turned it on.
            ShowAddIcon(false);
        }

        public void Empty(bool showAddIcon = true)
        {
            // With _brief null, OnPress returns at once, so holding an empty slot shows nothing.
            _brief = null;
            Image_hero_icon.SetActive(false);
            Text_hero_icon_lv.gameObject.SetActive(false);
            for (int i = 0; i < _starList.Count; i++)
            {
                _starList[i].SetActive(false);
            }
            // The frame goes back to the common "head_1" picture in place of the background
            // SetHeroIconBg set for the last hero.
            TextureUtil.SetImageWithPng(Image_hero_icon_frame, "head_1", GameUIPath.Common);
            ShowAddIcon(showAddIcon);
        }

        /// <summary>
        /// 1 grays the head, 0 restores it.
        /// </summary>
        public void Gray(int gray)
        {
            UiUtils.SetGaryMask(gameObject, gray);
        }

        /// <summary>
        /// While enabled, holding the head shows its hero's tip.
        /// </summary>
        public void EnableClick(bool enable)
        {
            PointerClickComponent click = PointerClickComponent.Get(gameObject);
            // The handlers are assigned, not added, so repeated calls never stack them, and
            // disabling sets both to null.
            click.OnPress = enable ? (System.Action<GameObject>)OnPress : null;
            click.OnUp = enable ? (System.Action<GameObject>)OnUp : null;
        }

        private void OnPress(GameObject go)
        {
            if (_brief == null)
            {
                return;
            }
            var info = new UICommonHeroTipModel();
            info.heroid = _brief.id;
            info.fashionid = _brief.fashion;
            // The tip's star count is the hero's configured one, the same value the star row
            // shows.
            info.heroStar = StaticData.GetData<HeroObj>(_brief.id).star;
            info.HeroTransform = transform;
            info.HeroRootCanvas = DOALayerManager.Instance.CanvasUi1;
            UICommonTip.Instance.ShowHeroTip(info);
        }

        private void OnUp(GameObject go)
        {
            UICommonTip.Instance.HideHeroTip();
        }

        public void ShowAddIcon(bool isShow)
        {
            Image_icon_add.SetActive(isShow);
        }
    }
}
