/*
 * Shows a drawn hero's star and fragment progress in one of three states. SetData picks the state:
 * an unowned hero is Compositing, an owned hero at max star is FullStar, and any other owned hero
 * is PromotionStar. SetHeroStarInfo then shows the progress bar for Compositing and PromotionStar,
 * the star rows for PromotionStar and FullStar, and the matching description texts.
 */
using game.common.info.data;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using game.data;
using Assets.Scripts.lib.superList;

namespace game.modules.drawcard
{
    public class UIDrawSoulStarInfo : MonoBehaviour
    {
        [UIChild("Panel_star")]
        private GameObject m_goStarParent;
        [UIChild("Text_star_desc")]
        private Text m_textStarDesc;
        /// <summary>
        /// Entry i of the bright and gray lists stands for star i+1 in SetHeroStarInfo.
        /// </summary>
        [UIList("Image_star_bright_", 1, 7)]
        private List<GameObject> m_goStarBright;
        [UIList("Image_star_gray_", 1, 7)]
        private List<GameObject> m_goStarGray;

        [UIChild("Panel_currentProgress")]
        private GameObject m_goCurrentProgressParent;
        [UIChild("Text_currentProgress_desc")]
        private Text m_textCurrentProgressDesc;
        [UIChild("Slider_currentProgress")]
        private Slider m_sliderCurrentProgress;
        [UIChild("Text_currentProgress")]
        private Text m_textCurrentProgressNum;

        void Awake()
        {
            this.InitAllChildren();
        }


        /// <summary>
        /// value is subtracted from the fragment count in the bag before the progress is shown.
        /// </summary>
        public void SetData(int _heroId, int value)
        {
            HeroObj heroObj = StaticData.GetData<HeroObj>(_heroId);
            if (HeroDataManager.Instance.IsHaveHero(_heroId))
            {
                HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(_heroId);
                HeroStarObj heroStarObj = StaticData.GetData<HeroStarObj>(heroData.GetStarId());
                if (heroStarObj.star_max)
                {
                    this.SetHeroStarInfo(HeroStarState.FullStar, heroObj, heroData.Star, heroStarObj,value);
                }
                else
                {
                    this.SetHeroStarInfo(HeroStarState.PromotionStar, heroObj, heroData.Star, heroStarObj,value);
                }
            }
            else
            {
                // An unowned hero gets star 0 and a null star object, which is read only in the
                // PromotionStar branch.
                this.SetHeroStarInfo(HeroStarState.Compositing, heroObj, 0, null, value);
            }
        }

        private void SetHeroStarInfo(HeroStarState _heroStarState, HeroObj _heroObj, int _star, HeroStarObj _heroStarObj,int value)
        {
            bool isActiveCurrentProgressParent = (_heroStarState == HeroStarState.Compositing || _heroStarState == HeroStarState.PromotionStar);
            this.m_goCurrentProgressParent.SetActive(isActiveCurrentProgressParent);
            if (isActiveCurrentProgressParent)
            {
                // The current count comes from the bag item whose id matches the hero's
                // fragment_id.
                ItemData _heroDataMicroChipItemData = BagManager.Instance.GetItemDataByTid(_heroObj.fragment_id);
                int _currentNum = 0;
                if (_heroStarState == HeroStarState.Compositing)
                {
                    _currentNum = _heroObj.fragment_compound;
                }
                else
                {
                    _currentNum = _heroStarObj.addstar_fragment;
                }

                // Progress is (bag count - value) over the fragments needed: fragment_compound
                // when compositing, addstar_fragment when promoting. For example, 30 in the bag,
                // value 10 and 40 needed give a slider of 0.5 and the text 20/40.
                this.m_sliderCurrentProgress.value = (float)(_heroDataMicroChipItemData.num - value) / _currentNum;
                this.m_textCurrentProgressNum.text = (_heroDataMicroChipItemData.num - value) + "/" + _currentNum;
            }

            bool isActiveStarParent = (_heroStarState == HeroStarState.PromotionStar || _heroStarState == HeroStarState.FullStar);
            this.m_goStarParent.SetActive(isActiveStarParent);
            if (isActiveStarParent)
            {
                // At star 3, bright entries 0 to 2 are shown and gray entries from 3 onward, so
                // the two rows complement each other.
                for (int i = 0; i < this.m_goStarBright.Count; i++)
                {
                    this.m_goStarBright[i].SetActive(i + 1 <= _star);
                }
                for (int i = 0; i < this.m_goStarGray.Count; i++)
                {
                    this.m_goStarGray[i].SetActive(i + 1 > _star);
                }
            }

            // Compositing leaves m_textStarDesc untouched because its panel is hidden, and
            // FullStar leaves the progress text untouched for the same reason.
            switch (_heroStarState)
            {
                case HeroStarState.Compositing:
                    this.m_textCurrentProgressDesc.text = TextCsv.Load("UI_Common_Text_246");
                    break;
                case HeroStarState.PromotionStar:
                    this.m_textStarDesc.text = TextCsv.Load("UI_Common_Text_245");
                    this.m_textCurrentProgressDesc.text = TextCsv.Load("UI_Common_Text_247");
                    break;
                case HeroStarState.FullStar:
                    this.m_textStarDesc.text = TextCsv.Load("UI_Common_Text_244");
                    break;
            }
        }

        /// <summary>
        /// The display state for SetHeroStarInfo, chosen in SetData from ownership and star_max.
        /// </summary>
        enum HeroStarState
        {
            Compositing,
            PromotionStar,
            FullStar
        }
    }
}
