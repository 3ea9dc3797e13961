/*
 * Standalone icon cell for a hero list that does not derive from HeroCell. It redraws the whole
 * icon directly inside SetData and adds a scale tween on selection. Data that is not a HeroData
 * hides the portrait, level, battle marker and both star rows. The red dot is placed on a
 * dedicated "Red" child. Its state comes from a property that checks for a hero, selection, two
 * unlock flags and three red-dot sources, in that order.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules.fashion;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
    public class HeroCultivateListCell1 : SuperListCell
    {
        protected HeroData _heroData;

        [UIChildAttribute("Image_hero_icon_select")]
        protected GameObject Image_hero_icon_select;

        [UIChildAttribute("Text_hero_icon_lv")]
        protected Text Text_hero_icon_lv;

        [UIChildAttribute("Panel_hero_num")]
        protected GameObject Panel_hero_num;

        private GameObject[] _star;	//星级

        //上阵标识
        [UIChildAttribute("Image_hero_icon_battle")]
        protected GameObject Image_hero_icon_battle;

        [UIChildAttribute("Image_hero_debris2")]
        protected GameObject Image_hero_debris2;

        [UIChildAttribute("Image_hero_icon_frame")]
        protected GameObject Image_hero_icon_frame;

        [UIChildAttribute("Image_hero_icon_bg")]
        protected GameObject Image_hero_icon_bg;

        //品阶星级
        [UIListAttribute("Image_hero_quality", 1, 6)]
        protected List<Image> _hero_quality_star_list;

        [UIChildAttribute("Scale")]
        public Transform go_scale;

        [UIChildAttribute("Red")]
        private GameObject _redItem;

        [UIChildAttribute("Image_hero_add")]
        protected GameObject Image_add;

        protected List<GameObject> _starList;

        [UIChildAttribute("Image_hero_icon")]
        protected GameObject Image_hero_icon;

        [UIChildAttribute("Panel_hero_quality")]
        protected GameObject Panel_hero_quality;

        [UIChildAttribute("Panel_hero_icon_star")]
        protected GameObject Panel_hero_icon_star;

        public HeroCultivateListCell1() : base() { }

        protected virtual void Awake()
        {
            this.InitAllChildren();
            _star = new GameObject[7];
            for (int i = 0; i < 7; i++)
            {
                _star[i] = PublicTools.FindChild(Panel_hero_icon_star, "Image_hero_icon_star" + (i + 1));
            }
            _starList = new List<GameObject>();
            // Added from star7 down to star1, so showing N stars turns on the N highest-numbered
            // objects.
            for (int i = 7; i >= 1; i--)
            {
                _starList.Add(PublicTools.FindChild(gameObject, "Image_hero_icon_star" + i));
            }
        }

        public override bool SetData(object _data)
        {
            base.SetData(_data);

            // Fixes the whole cell at 0.8 scale on every bind, separately from the go_scale child
            // that the selection tween drives.
            transform.localScale = Vector3.one * 0.8f;

            dch = _data;
            _heroData = dch as HeroData;
            if (_heroData != null)
            {
                Panel_hero_num.SetActive(false);
                // Shows the battle marker whenever the hero has a formation position above 0;
                // there is no switch like ShowEmbattleState here.
                if (EmbattleDataManager.Instance.GetPosByHeroID(_heroData.ID) > 0)
                {
                    Image_hero_icon_battle.SetActive(true);
                }
                else
                {
                    Image_hero_icon_battle.SetActive(false);
                }

                Image_hero_debris2.SetActive(false);
                Text_hero_icon_lv.gameObject.SetActive(true);
                Text_hero_icon_lv.text = _heroData.Level.ToString();

                Image_hero_icon.SetActive(true);
                // Assumes fashionData is set for any bound creature; when data is null, the
                // portrait, level, stars and markers are hidden.
                TextureUtil.SetImageWithPng(Image_hero_icon, _heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon);
                // Reads the star count from heroInfoAll.hero.star. Each star is reset before being
                // switched on, so rebinding to a hero with fewer stars clears the extras.
                for (int i = 0; i < 7; i++)
                {
                    _starList[i].SetActive(false);
                    if (i + 1 <= _heroData.heroInfoAll.hero.star)
                    {
                        _starList[i].SetActive(true);
                    }
                }
                // The frame index is the tens digit of aptitude_color plus one. For example, 35
                // gives "head_4".
                TextureUtil.SetImageWithPng(Image_hero_icon_frame, "head_" + ((_heroData.heroObj.aptitude_color / 10) % 10 + 1), GameUIPath.Common);
                QualityFameBigObj qualityFameBigObj = StaticData.GetData<QualityFameBigObj>(_heroData.GetQualityId());
                int starNum = _heroData.GetQualityStarNum();
                int starColor = _heroData.GetQualityStarColor();
                // Assumes _hero_quality_star_list has at least six entries. Example: 2 stars light
                // slots 1-2 with EquipQualityPath plus the colour index and hide slots 3-6.
                for (int i = 1; i <= 6; i++)
                {
                    if (i <= starNum)
                    {
                        TextureUtil.SetImageWithPng(_hero_quality_star_list[i - 1].gameObject, equip.EquipTypeConst.EquipQualityPath + starColor, GameUIPath.Common);
                        _hero_quality_star_list[i - 1].gameObject.SetActive(true);
                    }
                    else
                    {
                        _hero_quality_star_list[i - 1].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                Image_hero_icon.SetActive(false);
                Text_hero_icon_lv.gameObject.SetActive(false);
                Image_hero_icon_battle.SetActive(false);
                foreach (GameObject star in _starList) star.SetActive(false);
                foreach (Image qualityStar in _hero_quality_star_list) qualityStar.gameObject.SetActive(false);
            }

            return false;
        }

        public override void InitCreate()
        {

        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            SoundPlay.Instance.PlayEffectByID(5);
            Image_hero_icon_select.SetActive(selected);
            if (!_value)
            {
                // DOKill stops any scale-up still running before the scale is reset. Without it,
                // the tween would keep writing and could leave a deselected cell enlarged.
                go_scale.DOKill();
                go_scale.localScale = Vector3.one;
            }
            else
            {
                // Selected cells grow to 1.2 over 0.1 seconds.
                go_scale.DOScale(Vector3.one * 1.2f, 0.1f);
            }

            RefreshRedDot();
        }

        public override void RefreshRedDot()
        {
            base.RefreshRedDot();
            // The red dot is attached to the "Red" child rather than to the cell root.
            RedDotCreater.Instance.SetRedDotState(CheckRedDot,_redItem.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private bool CheckRedDot
        {
            get
            {
                // Reads dch directly, so the result follows the last bound data even if _heroData
                // changes separately.
                HeroData data = dch as HeroData;
                if (data == null)
                {
                    return false;
                }
                if(selected)
                {
                    return false;
                }
                // Returns false only when both functions are locked; either one being unlocked
                // lets the checks below run.
                if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncUpgradeLevel) && !UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncCharacterCultivate))
                {
                    return false;
                }
                if (equip.EquipRedDot.CheckHeroEquipRedHot(data.ID, true) || HeroRedHot.GetHero(data) || game.modules.Skill.SkillDataManager.Instance.SkillCanLevelUpByHeroId(data.heroObj.ID))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
