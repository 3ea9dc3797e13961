/*
 * Shows a hero's current stone effect with its title and the next effect to reach. SetData stores
 * the hero and redraws; a null hero leaves the texts unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using game.data;

using utils;

namespace game.modules.hero
{
    public class HeroXingYunGongMingView : MonoBehaviour
    {
        public Text Title;
        public Text CurrentEffect;
        public GameObject NextEffectGO;
        public Text NextEffect;
        private HeroData mHero;
        // Use this for initialization
        void Start()
        {
            // The next effect block is greyed for the whole life of this view.
            NextEffectGO.SetGrayMaskNew(true, true);
        }

        public void SetData(HeroData hero)
        {
            mHero = hero;
            Refresh();
        }

        void Refresh()
        {
            if (mHero != null)
            {
                StarstoneFataObj currentEffect = mHero.GetStarStoneGongMingEffect();
                // With no current effect, the next effect is the hero's first one; otherwise it is
                // the effect that follows the current one.
                StarstoneFataObj nextEffect = (currentEffect != null) ? currentEffect.GetNextEffect() : mHero.GetFirstGongMingEffect();
                if (currentEffect != null)
                {
                    CurrentEffect.text = currentEffect.GetRequireAndPropertyText();
                    // The starstone_fata_7 title is used only when the current effect is the
                    // maximum one.
                    Title.text = !currentEffect.IsMax() ? TextCsv.Load("starstone_fata_6") : TextCsv.Load("starstone_fata_7");
                }
                else
                {
                    Title.text = TextCsv.Load("starstone_fata_6");
                    CurrentEffect.text = string.Empty;
                }

                if (nextEffect != null)
                {
                    NextEffectGO.gameObject.SetActive(true);
                    NextEffect.text = nextEffect.GetRequireAndPropertyText();
                }
                else
                {
                    // When there is no next effect, the block is hidden rather than emptied.
                    NextEffectGO.gameObject.SetActive(false);
                }
            }
        }
    }
}
