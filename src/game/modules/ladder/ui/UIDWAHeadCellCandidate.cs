/*
 * Shows a hero cell for a candidate hero list, with the embattle state, add icon, select icon and
 * red dot of the base cell turned off, while the hero icon is drawn as the base draws it.
 */
using game.data;
using game.modules.hero;
using UnityEngine;

namespace game.modules.ladder.ui
{
    public class UIDWAHeadCellCandidate : HeroCultivateListCell
    {
        public UIDWAHeadCellCandidate()
        {
        }

        public override bool ShowEmbattleState
        {
            get
            {
                return false;
            }
        }

        public HeroData Data
        {
            get
            {
                return _heroData;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Runs after base.Awake so that the base setup cannot show the add icon again.
            ShowAddIcon(false);
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            // The selection state still reaches the base class, but its select icon is hidden
            // again right after.
            ShowSelectIcon(false);
        }

        protected override void ShowHeroIcon()
        {
            base.ShowHeroIcon();
        }

        protected override bool CheckRedDot()
        {
            return false;
        }
    }
}
