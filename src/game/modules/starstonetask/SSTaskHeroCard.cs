/*
 * Defines the data behind one hero card and the list cell that draws it: portrait, career icon,
 * quality color, stars, level or star mode, fight power, and fight or back buttons. The buttons
 * call the owning view's callbacks with an action that flips HaveFight and redraws the card; a
 * rejected request leaves the card as it was. Each card redraws itself with its stored data
 * whenever SS_TASK_HERO_CARD_NEED_REFRESH is dispatched. It subscribes in Awake and unsubscribes
 * in OnDestroy.
 */
using System;
using UnityEngine;
using jalvonia.game.common.ui;
using System.Collections.Generic;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.data;
using game.common.ui.events;
using game.modules.hero;
using game.modules.fashion;

namespace game.modules.starstonetask
{
    public class SSTaskDefenceHeroCardData
    {
        public HeroData HeroData { get; set; }

        public bool HaveFight { get; set; }

        /// <summary>
        /// The defence view passes its own formation list here, and the card reads only its Count.
        /// </summary>
        public List<MsgPb.formationitem> CurrenFormation = new List<MsgPb.formationitem>();

        /// <summary>
        /// Receives the hero and a completion action. The owner calls the action only when the hero
        /// was actually added.
        /// </summary>
        public Action<HeroData, Action> ReqFightEvent;

        public Action<HeroData, Action> ReqBackEvent;
    }

    public class SSTaskHeroCard : SuperListCell
    {
        private SSTaskDefenceHeroCardData m_cardData;

        #region unity component
        //大图标
        [UIChild("Image_hero_card_zy")]
        private GameObject m_imgHeroType;

        //已上阵
        [UIChild("Image_hero_card_ysz")]
        private GameObject m_imghasFight;

        //大头像
        [UIChild("Image_hero_card")]
        private GameObject m_imgHero;

        //名字
        [UIChild("Text_hero_card_name")]
        private Text m_textHeroName;

        //等阶
        [UIChild("Text_hero_card_lv")]
        private Text m_textHeroLevel;

        //战力
        [UIChild("Panel_hero_card_zdl")]
        private GameObject m_objFightPower;

        [UIChild("Text_hero_card_zdl_num")]
        private Text m_textFightPower;

        //图品质
        [UIChild("Image_hero_card_quality")]
        private Image m_imgHeroCardQuality;

        //去上阵 btn
        [UIChild("btn_sz")]
        private GameObject m_btnFight;

        //撤下 btn
        [UIChild("btn_xz")]
        private GameObject m_btnBack;

        //名字底图
        [UIChild("Image_name_bg")]
        private RectTransform m_transNameBg;

        //时装品质
        [UIChild("Image_icon_fashion_quality")]
        private GameObject m_imgFashionQuality;

        [UIList("Image_hero_card_star", 1, 7)]
        private List<GameObject> m_starList;

        #endregion

        #region life cycle
        private void Awake()
        {
            this.InitAllChildren();
            m_imgFashionQuality.SetActive(false);

            UIEventListener.Get(m_btnFight).onClick = OnBtnFightClicked;
            UIEventListener.Get(m_btnBack).onClick = OnBtnBackClicked;

            // Every live card listens, so a lineup becoming full or no longer full redraws them
            // all.
            EventBus.Instance.Add(SSTaskTypeConst.SS_TASK_HERO_CARD_NEED_REFRESH, OnTaskHeroNeedRefresh);
        }
        private void OnTaskHeroNeedRefresh(SimpleEvent obj)
        {
            // The card redraws with its current data; SetData returns early when that data is
            // missing.
            SetData(m_cardData);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove(SSTaskTypeConst.SS_TASK_HERO_CARD_NEED_REFRESH, OnTaskHeroNeedRefresh);
        }
        #endregion

        #region public function
        private void OnBtnFightClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)SystemSoundType.BUTTON_CLICK);

            if (m_cardData == null)
            {
                return;
            }

            if (m_cardData.ReqFightEvent == null)
            {
                return;
            }

            // HaveFight changes only inside the completion action, so a rejected request does not
            // alter the card.
            m_cardData.ReqFightEvent(m_cardData.HeroData,
                                     () =>
                                     {
                                         m_cardData.HaveFight = true;
                                         SetData(m_cardData);
                                     });
        }

        private void OnBtnBackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)SystemSoundType.BUTTON_CLICK);

            if (m_cardData == null)
            {
                return;
            }

            if (m_cardData.ReqBackEvent == null)
            {
                return;
            }

            m_cardData.ReqBackEvent(m_cardData.HeroData,
                                    () =>
                                    {
                                        m_cardData.HaveFight = false;
                                        SetData(m_cardData);
                                    });
        }

        public override bool SetData(object _data)
        {
            dch = _data;
            m_cardData = dch as SSTaskDefenceHeroCardData;
            if (m_cardData == null)
            {
                return false;
            }

            if (m_cardData.HeroData == null)
            {
                return false;
            }

            //判断是升星还是进阶
            var _level = 0;
            // When hasNoHeroLevel is positive, the card is in star mode, and the level text and
            // fight-power panel are hidden.
            var _isStar = m_cardData.HeroData.hasNoHeroLevel > 0; //true显示星级， false显示等级
            if (_isStar)
            {
                m_textHeroLevel.gameObject.SetActive(false);

                //显示需要碎片数
                _level = m_cardData.HeroData.heroObj.fragment_compound;
                m_objFightPower.SetActive(false);
            }
            else
            {
                m_textHeroLevel.gameObject.SetActive(true);
                m_objFightPower.SetActive(true);
            }

            //去上阵按钮
            m_btnFight.SetActive(m_cardData.HaveFight == false && m_cardData.CurrenFormation.Count < 6);

            //撤下按钮
            m_btnBack.SetActive(m_cardData.HaveFight == true);

            //已上阵
            m_imghasFight.SetActive(m_cardData.HaveFight == true);

            m_cardData.HeroData.SetHeroName(m_textHeroName);
            // The name background keeps a width of 36, and its height follows the name's preferred
            // height plus 35.
            m_transNameBg.sizeDelta = new UnityEngine.Vector2(36, m_textHeroName.preferredHeight + 35);

            //等阶显示
            m_textHeroLevel.text = TextCsv.Load("UI_ArenaTheirRanks_4") + m_cardData.HeroData.Level;

            //战力显示
            m_textFightPower.text = m_cardData.HeroData.FightPower.ToString();

            //时装效果
            m_imgFashionQuality.SetActive((int)m_cardData.HeroData.fashionData.FashionQuality > 0);
            // The fashion quality icon is loaded and shown only when FashionQuality is above zero.
            if ((int)m_cardData.HeroData.fashionData.FashionQuality > 0)
            {//时装品质
                TextureUtil.SetImageWithPng(m_imgFashionQuality, FashionCommonUse.GetFashionQualityIconName(m_cardData.HeroData.fashionData.FashionQuality), GameUIPath.Equip);
            }

            // Centers the power panel over a 142-unit span. For example, a text width of 60 gives
            // h = 41 and x = -67.
            float h = (142 - m_textFightPower.preferredWidth) / 2;
            m_objFightPower.transform.localPosition = new UnityEngine.Vector3(-108 + h, -228.5f, 0f);

            //职业图片
            TextureUtil.SetImageWithPng(m_imgHeroType, "hero_career_" + m_cardData.HeroData.heroObj.career, GameUIPath.Common);

            //大头像
            TextureUtil.SetImageWithPng(m_imgHero, m_cardData.HeroData.fashionData.CardTexture, GameUIPath.CardHero);

            //品质
            m_imgHeroCardQuality.color = HeroCommon.GetQualityColor(m_cardData.HeroData.heroObj.aptitude_color / 10 % 10 + 1);

            // Seven star objects are checked: star i-1 is shown when i ≤ Star. For example, Star 3
            // lights the first three, and values above 7 light all of them.
            for (int i = 1; i < 8; ++i)
            {
                m_starList[i - 1].SetActive(false);

                if (i <= m_cardData.HeroData.Star)
                {
                    m_starList[i - 1].SetActive(true);
                }
            }

            return false;
        }
        #endregion
    }
}
