/*
 * Hero cell for the cultivate list. It keeps the bound HeroData and redraws every icon part from
 * it through the HeroCell Show methods. SetData stores the hero and calls Refresh, whose
 * overridable steps turn a null hero into hidden parts. Selection toggles the select marker, plays
 * a sound and re-evaluates the red dot. The red dot is gated so that the overridable CheckRedDot
 * only runs with a hero that is present and not selected.
 */
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules.equip;
using game.modules.fashion;
using game.modules.guide;
using game.modules.Skill;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;

namespace game.modules.hero
{
    public class HeroCultivateListCell : HeroCell
    {
        protected HeroData _heroData;

        public HeroCultivateListCell() : base() { }

        /// <summary>
        /// An auto-property defaults to false, so the battle marker stays hidden until a caller or
        /// subclass sets it to true.
        /// </summary>
        public virtual bool ShowEmbattleState { get; set; }

        protected override void Awake()
        {
            base.Awake();
            // Hides the parts this list never uses once at startup; Refresh does not touch them
            // again.
            Panel_hero_num.SetActive(false);
            Image_hero_debris2.SetActive(false);
            Image_lock.SetActive(false);
        }

        public override bool SetData(object _data)
        {
            base.SetData(_data);
            // Reads dch back after base.SetData has stored it. Data that is not a HeroData becomes
            // null and draws an empty cell.
            SetData(dch as HeroData);
            return false;
        }

        public void SetData(HeroData hd)
        {
            _heroData = hd;
            Refresh();
        }

        //刷新显示数据
        protected virtual void Refresh()
        {
            ShowEmbattle();
            ShowStar();
            ShowHeroLv();
            ShowHeroIcon();
            ShowQuality();
        }

        protected virtual void ShowQuality()
        {
            // Passes -1 for no hero so that ShowQuality hides the quality panel.
            ShowQuality(_heroData == null ? -1 : _heroData.GetQualityId());
        }

        protected virtual void ShowStar()
        {
            ShowStar(_heroData == null ? 0 : _heroData.Star);
        }

        protected virtual void ShowHeroLv()
        {
            ShowHeroLv(_heroData == null ? 0 : _heroData.Level);
        }

        protected virtual void ShowEmbattle()
        {
            // Needs all three: a hero, a formation position above 0, and ShowEmbattleState
            // switched on.
            bool show = _heroData != null && EmbattleDataManager.Instance.GetPosByHeroID(_heroData.ID) > 0
                && ShowEmbattleState;
            ShowEmbattle(show);
        }

        protected virtual void ShowHeroIcon()
        {
            FashionData fashion = _heroData == null ? null : _heroData.fashionData;
            HeroObj heroObj = _heroData == null ? null : _heroData.heroObj;
            ShowHeroIcon(fashion, heroObj);
        }

        public override void RefreshRedDot()
        {
            base.RefreshRedDot();
            // The && short-circuits before CheckRedDot, which dereferences _heroData. This keeps
            // subclass checks from running on an empty or selected cell.
            RedDotCreater.Instance.SetRedDotState(_heroData != null && !selected && CheckRedDot(),
                gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            // Plays effect ID 5 on every selection change, including deselection.
            SoundPlay.Instance.PlayEffectByID(5);
            ShowSelectIcon(selected);
            RefreshRedDot();
        }

        protected virtual bool CheckRedDot()
        {
            // Shows a red dot if any of three sources reports one: the hero's equipment, the
            // hero's own checks or skill level-up.
            return equip.EquipRedDot.CheckHeroEquipRedHot(_heroData.ID, true) ||
                HeroRedHot.GetHero(_heroData) ||
                game.modules.Skill.SkillDataManager.Instance.SkillCanLevelUpByHeroId(_heroData.heroObj.ID);
        }
    }
}
