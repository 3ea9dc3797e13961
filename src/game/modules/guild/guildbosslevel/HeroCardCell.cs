/*
 * Shows one hero card in the guild boss hero chooser, reusing the card hero cell but hiding its
 * other controls. SetData takes a BossCardData and fills name, level, power, career, portrait,
 * quality colour, fashion badge and stars. IsChange decides whether the change or the set button
 * appears, and either one dispatches GUILD_BOSS_LEVEL_CHOOSE_HEROR with the card's HeroData.
 */
using Assets.Scripts.lib.eventBus;
using game.common.ui.events;
using game.data;
using game.modules.card;
using game.modules.fashion;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class HeroCardCell : CardHeroCell
    {
        /// <summary>
        /// Last data passed to SetData; BossCardData pairs a hero with the IsChange flag.
        /// </summary>
        public BossCardData m_cardData;

        protected override void Awake()
        {
            base.Awake();
            // The fashion badge starts hidden; SetData shows it only when the hero's fashion
            // quality is above zero.
            m_imgFashionQuality.SetActive(false);
            // Both buttons share one handler, and SetData makes exactly one of them visible.
            UIEventListener.Get(_btn_gh).onClick = OnBtnChangeClicked;
            UIEventListener.Get(_btn_sz).onClick = OnBtnChangeClicked;
        }

        /// <summary>
        /// Expects a BossCardData whose HeroData is set, and returns false in every case.
        /// </summary>
        public override bool SetData(object _data)
        {
            dch = _data;
            m_cardData = dch as BossCardData;
            _heroData = m_cardData.HeroData;
            // Card taps are turned off; choosing a hero goes through the change and set buttons.
            _canClickHeroCard = false;

            Panel_hero_card_sp.SetActive(false);
            Text_hero_card_sp_num.gameObject.SetActive(false);
            _btn_yc.SetActive(false);
            Image_hero_card_tj.SetActive(false);
            _hc_img.SetActive(false);
            _btn_hc.SetActive(false);
            _btn_ly.SetActive(false);
            Image_grey.SetActive(false);
            Image_hero_card_new.SetActive(false);
            _has_sz.SetActive(false);
            _btn_gh.SetActive(m_cardData.IsChange);
            _btn_sz.SetActive(!m_cardData.IsChange);

            _hero_lv_bg.gameObject.SetActive(true);
            _power_container.SetActive(true);

            _hero_name.text = _heroData.Name;
            _hero_level.text = TextCsv.Load("UI_ArenaTheirRanks_4") + _heroData.Level;
            _power.text = _heroData.FightPower.ToString();

            #region 时装品质
            m_imgFashionQuality.SetActive(_heroData.fashionData.FashionQuality>0);
            if( _heroData.fashionData.FashionQuality > 0 )
                TextureUtil.SetImageWithPng( m_imgFashionQuality, FashionCommonUse.GetFashionQualityIconName( _heroData.fashionData.FashionQuality ), GameUIPath.Equip );
            #endregion

            TextureUtil.SetImageWithPng(_hero_career, "card_career_" + _heroData.heroObj.career, GameUIPath.Common);
            TextureUtil.SetImageWithPng(_hero_head_img, _heroData.fashionData.CardTexture, GameUIPath.CardHero, () => { });
            // The colour index is the tens digit of aptitude_color plus one; for example, 35 gives
            // 3 + 1 = 4.
            Image_hero_card_quality.color = CardCommonUse.GetColor(_heroData.heroObj.aptitude_color / 10 % 10 + 1);

            // Seven star slots: slot i-1 is lit while i is at most Star, so Star 3 lights slots 0
            // to 2 and leaves the rest off.
            for (int i = 1; i < 8; i++)
            {
                _starList[i - 1].SetActive(false);
                if (i <= _heroData.Star)
                {
                    _starList[i - 1].SetActive(true);
                }
            }
            return false;
        }

        void OnBtnChangeClicked(GameObject obj)
        {
            SimpleEvent evt = new SimpleEvent("GUILD_BOSS_LEVEL_CHOOSE_HEROR");
            evt.data = new object[]{_heroData};
            EventBus.Instance.Dispatch(evt);
        }
    }

    public class BossCardData
    {
        public HeroData HeroData { get; set; }
        public bool IsChange { get; set; }
    }
}
