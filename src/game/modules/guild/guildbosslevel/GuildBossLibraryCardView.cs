/*
 * Lets the player pick a hero for a guild boss level from a card list filtered by career tabs.
 * Open initialises the list with HeroCardCell on first use, subscribes to the hero-chosen event,
 * selects the all tab and calls RefreshUI, which sorts the model's heroes and then shows the
 * current tab. A choice arrives as an event carrying a HeroData; its ID goes to the model's
 * callback and the view goes back. Close removes the event subscription that Open adds.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.data;
using game.modules.hero;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossLibraryCardView : ViewBase
    {
        private GuildBossLibraryCardModel m_model;

        #region UI成员
        [UIChild("Text_qb_normal")]
        private GameObject m_allNormal;
        [UIChild("Panel_card_qb_select")]
        private GameObject m_allSelect;
        [UIChild("Text_gj_normal")]
        private GameObject m_attackNormal;
        [UIChild("Panel_card_gj_select")]
        private GameObject m_attackSelect;
        [UIChild("Text_fy_normal")]
        private GameObject m_defenceNormal;
        [UIChild("Panel_card_fy_select")]
        private GameObject m_defenceSelect;
        [UIChild("Text_fz_normal")]
        private GameObject m_helpNormal;
        [UIChild("Panel_card_fz_select")]
        private GameObject m_helpSelect;
        [UIChild("Text_kz_normal")]
        private GameObject m_controlNormal;
        [UIChild("Panel_card_kz_select")]
        private GameObject m_controlSelect;

        [UIChild("Image_card_arrows_left")]
        private GameObject m_imageCardArrowsLeft;
        [UIChild("Image_card_arrows_right")]
        private GameObject m_imageCardArrowsRight;

        [UIChild("Image_card")]
        private SuperList m_superList;
        #endregion

        /// <summary>
        /// Currently selected career tab: 0 all, 1 attack, 2 defence, 3 help, 4 control, matched
        /// against heroObj.career when filtering.
        /// </summary>
        private int m_heroCareer;
        /// <summary>
        /// Guards the one-time Init of the super list across repeated Opens of the same view.
        /// </summary>
        private bool m_hasShow;

        private List<int> _guideHeroIdList = new List<int>()
        {
            10021000,
            10091000,
            10161000,
            10281000
        };

        /// <summary>
        /// Each normal tab label is the click target; its select panel is the highlighted state
        /// shown in its place.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_allNormal).onClick = OnClickAllNormal;
            m_allNormal.SetActive(false);
            UIEventListener.Get(m_attackNormal).onClick = OnClickAttackNormal;
            m_attackSelect.SetActive(false);
            UIEventListener.Get(m_defenceNormal).onClick = OnClickDefenceNormal;
            m_defenceSelect.SetActive(false);
            UIEventListener.Get(m_helpNormal).onClick = OnClickHelpNormal;
            m_helpSelect.SetActive(false);
            UIEventListener.Get(m_controlNormal).onClick = OnClickControlNormal;
            m_controlSelect.SetActive(false);

            UIEventListener.Get(m_imageCardArrowsLeft).onClick = OnClickLeftArrow;
            UIEventListener.Get(m_imageCardArrowsRight).onClick = OnClickRightArrow;
        }

        private void OnClickLeftArrow(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            // The arrows page the list by five cards from the current showIndex.
            m_superList.DisplayIndex(m_superList.showIndex - 5);
        }

        private void OnClickRightArrow(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            m_superList.DisplayIndex(m_superList.showIndex + 5);
        }

        private void OnClickAllNormal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            // HideAllTab resets every tab to its normal look, then this tab swaps its label for
            // its select panel before the list is rebuilt.
            HideAllTab();
            m_allNormal.SetActive(false);
            m_allSelect.SetActive(true);
            ShowHeroList(0);
        }

        private void OnClickAttackNormal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            HideAllTab();
            m_attackNormal.SetActive(false);
            m_attackSelect.SetActive(true);
            ShowHeroList(1);
        }

        private void OnClickDefenceNormal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            HideAllTab();
            m_defenceNormal.SetActive(false);
            m_defenceSelect.SetActive(true);
            ShowHeroList(2);
        }

        private void OnClickHelpNormal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            HideAllTab();
            m_helpNormal.SetActive(false);
            m_helpSelect.SetActive(true);
            ShowHeroList(3);
        }

        private void OnClickControlNormal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            HideAllTab();
            m_controlNormal.SetActive(false);
            m_controlSelect.SetActive(true);
            ShowHeroList(4);
        }

        /// <summary>
        /// 根据英雄职业显示英雄列表
        /// </summary>
        /// <param name="heroCareer">0.all 1.attack 2.defence 3.help 4.control</param>
        private void ShowHeroList(int heroCareer)
        {
            m_heroCareer = heroCareer;
            // The all tab copies every model entry into a card, while the other tabs skip entries
            // without HeroData and keep only those whose career equals the tab number.
            if (heroCareer == 0)
            {
                List<BossCardData> heroDataList = new List<BossCardData>();
                for (int i = 0; i < m_model.ListHeroData.Count; i++)
                {
                    BossCardData cardData = new BossCardData();
                    cardData.HeroData = m_model.ListHeroData[i];
                    cardData.IsChange = m_model.isChange;
                    heroDataList.Add(cardData);
                }
                m_superList.SetData(heroDataList);
            }
            else
            {
                List<object> heroDataList = new List<object>();
                for (int i = 0; i < m_model.ListHeroData.Count; i++)
                {
                    BossCardData cardData = new BossCardData();
                    cardData.HeroData = m_model.ListHeroData[i];
                    cardData.IsChange = m_model.isChange;
                    if (cardData.HeroData == null)
                        continue;
                    if (cardData.HeroData.heroObj.career == heroCareer)
                    {
                        heroDataList.Add(cardData);
                    }
                }
                m_superList.SetData(heroDataList);
            }
        }

        /// <summary>
        /// 根据资质-品质-星阶-等级-战力排序
        /// </summary>
        private void SortHeroOrDebrisList()
        {
            // Sorts the model's list in place, so later tab switches reuse this order without
            // sorting again.
            var listHero = m_model.ListHeroData;
            for (int i = 0; i < listHero.Count; i++)
            {
                // ResetFightPower runs on every hero before any comparison, since the final
                // tie-breaker reads SaveFightPower.
                listHero[i].ResetFightPower();
            }
            // The nested ternaries compare each key in turn, returning -1 when a is greater, 1
            // when it is smaller and moving on when they are equal, so the order is descending by
            // aptitude/10, then quality, star, level and saved fight power. Aptitude uses integer
            // division: 15 and 19 both give 1 and tie, so quality decides, while 23 gives 2 and
            // sorts ahead of both.
            listHero.Sort((a, b) => a.heroObj.aptitude / 10 >= b.heroObj.aptitude / 10 ? a.heroObj.aptitude / 10 <= b.heroObj.aptitude / 10 ?
                 a.GetQuality() >= b.GetQuality() ? a.GetQuality() <= b.GetQuality() ? a.Star >= b.Star ? a.Star <= b.Star ?
                 a.Level >= b.Level ? a.Level <= b.Level ? a.SaveFightPower >= b.SaveFightPower ? a.SaveFightPower <= b.SaveFightPower ?
                 0 : -1 : 1 : -1 : 1 : -1 : 1 : -1 : 1 : -1 : 1);
        }

        public override void Open(PanelModelBase model)
        {
            if (!m_hasShow)
            {
                m_superList.Init<HeroCardCell>();
            }
            m_hasShow = true;
            m_model = model as GuildBossLibraryCardModel;
            base.Open(model);
            EventBus.Instance.Add(GuildTypeConst.GUILD_BOSS_LEVEL_CHOOSE_HERO, OnChooseHeroCallback);
            // Reopening always starts on the all tab, whatever tab was left selected last time.
            m_heroCareer = 0;
            HideAllTab();
            m_allNormal.SetActive(false);
            m_allSelect.SetActive(true);
            RefreshUI();
        }

        private void OnChooseHeroCallback(SimpleEvent obj)
        {
            // The event's first data element is expected to be the chosen HeroData; its ID goes to
            // the callback, and the view goes back even when no callback is set.
            if (m_model.OnChooseCallback != null)
                m_model.OnChooseCallback((obj.data[0] as HeroData).ID);
            Back();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshUI()
        {
            SortHeroOrDebrisList();
            ShowHeroList(m_heroCareer);
        }

        public override void Close()
        {
            // Disposes the big image manager when the picker closes, then unsubscribes before the
            // base close.
            BigImageManager.Instance.Dispose();
            EventBus.Instance.Remove(GuildTypeConst.GUILD_BOSS_LEVEL_CHOOSE_HERO, OnChooseHeroCallback);
            base.Close();
        }

        private void HideAllTab()
        {
            // Puts every tab back to normal, with all select panels hidden and all normal labels
            // shown, so only the tab the caller then activates stays highlighted.
            m_allSelect.SetActive(false);
            m_attackSelect.SetActive(false);
            m_defenceSelect.SetActive(false);
            m_helpSelect.SetActive(false);
            m_controlSelect.SetActive(false);

            m_allNormal.SetActive(true);
            m_attackNormal.SetActive(true);
            m_defenceNormal.SetActive(true);
            m_helpNormal.SetActive(true);
            m_controlNormal.SetActive(true);
        }
    }
}
