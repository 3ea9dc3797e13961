/*
 * Fills one row of the hero-power ranking list from a RankHeroPowerUnit. In Awake, each cell
 * builds its own hero-head object from a prefab and keeps it hidden. SetData then shows the head
 * with the hero's default fashion, star and quality, next to the player's name, level, hero power
 * and rank. The cell owns the head object and destroys it along with itself. Clicking a row does
 * nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Scripts.lib.superList;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using MsgPb;

namespace game.modules.ranking
{
    public class UIPowerGDJSubCell : SuperListCell
    {
        [UIChild("Image_list_gdj_rank1")]
        private Image m_RankImg = null;

        [UIChild("Text_list_gdj_rank_num")]
        private Text m_RankText = null;

        [UIChild("Text_list_gdj_zdl")]
        private Text m_PowerNumText = null;

        [UIChild("Image_list_gdj_icon")]
        private Transform m_HeadIconPos = null;

        [UIChild("Text_list_gdj_name")]
        private Text m_NameText = null;

        [UIChild("Text_list_gdj_lv")]
        private Text m_LvText = null;

        /// <summary>
        /// Hero-head instance made in Awake and parented under m_HeadIconPos. OnDestroy removes it.
        /// </summary>
        private GameObject m_HeroHeadObj;

        private MsgPb.RankHeroPowerUnit m_Data;
        void Awake()
        {
            this.InitAllChildren();
            if (m_HeroHeadObj == null)
            {
                m_HeroHeadObj = GameObjectFactory.Instance.GetGameObject(
                                    "Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", null, true);
                m_HeroHeadObj.transform.SetParent(m_HeadIconPos);
                // Position and scale are reset after reparenting, so the head sits at the slot's
                // origin at unit scale.
                m_HeroHeadObj.transform.localPosition = Vector3.zero;
                m_HeroHeadObj.transform.localScale = Vector3.one;
            }
            // Stays hidden until InitCell fills it, so a cell that has no data shows no head.
            m_HeroHeadObj.SetActive(false);
        }

        void OnDestroy()
        {
            if(m_HeroHeadObj!=null)
            {
                Object.Destroy(m_HeroHeadObj);
            }
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
        }

        public override bool SetData(object data)
        {
            this.gameObject.SetActive(true);
            m_Data = data as RankHeroPowerUnit;
            InitCell(m_Data);
            return base.SetData(data);
        }

        private void InitCell(RankHeroPowerUnit data)
        {
            m_HeroHeadObj.SetActive(true);
            // If the prefab has no UIHeroHead, one is added on first use. Later rows reuse it.
            var heroHead = m_HeroHeadObj.GetComponent<UIHeroHead>();
            if (heroHead == null)
            {
                heroHead = m_HeroHeadObj.AddComponent<UIHeroHead>();
            }
            var fashion = game.modules.fashion.FashionTools
                                .GetHeroDefaultFashionFromConfig(data.hero_id);
            heroHead.SetIsNormalUse(false);
            heroHead.SetData(fashion, data.hero_star, data.hero_quality, false);
            m_NameText.text = data.user_name;
            m_LvText.text = data.user_lv.ToString();
            m_PowerNumText.text = data.hero_power.ToString();
            
            // The rank is read from the unit as the list view left it, after any local
            // renumbering.
            UITotalRankingListManager.SetRankInfo(true, data.rank, m_RankImg, m_RankText);
        }
    }
}
