/*
 * Offers grade breakthrough for a hero. Apply counts how many of five small quality attributes
 * HeroRedHot flags and whether a big breakthrough is ready. Either one lights the red dot, and
 * Desc picks its text from them in a fixed order. Go opens the breakthrough panel for the stored
 * hero.
 */
using game.common;
using game.data;
using game.modules.hero;

namespace game.modules.bianqiang
{
    public class HeroQuality:wybqUnit
    {
        int HeroID = 0;
        bool bigQuality = false;
        int Count;
        protected override int TableID
        {
            get
            {
                return 104;
            }
        }

        public override bool Filter
        {
            get
            {
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTheGradeBreakThrough);
            }
        }

        public override bool ShowReddot
        {
            get
            {
                return Count > 0 || bigQuality;
            }

        }

        public override string Desc
        {
            get
            {
                // A ready big breakthrough takes precedence over any small count and uses its own
                // fixed text key.
                if (bigQuality)
                {
                    return TextCsv.Load("stronger_hero_desc104_1");
                }
                if (Count > 0)
                {
                    return TextCsv.Load(Data.desc, Count);
                }
                return TextCsv.Load(Data.lack_desc);
            }
        }

        public override void Apply(HeroData hd)
        {
            HeroID = hd.ID;
            // Count is reset first because the same object is reused for every hero. Each of the
            // five checks adds one, so Count ranges from 0 to 5. For example, if only Agility and
            // Wisdom are flagged, Count is 2 and Desc formats desc with 2.
            Count = 0;
            if (HeroRedHot.GetHeroSmallQuality(hd, QualityEnum.Agility))
                Count++;
            if (HeroRedHot.GetHeroSmallQuality(hd, QualityEnum.Balance))
                Count++;
            if (HeroRedHot.GetHeroSmallQuality(hd, QualityEnum.Dexterous))
                Count++;
            if (HeroRedHot.GetHeroSmallQuality(hd, QualityEnum.Strength))
                Count++;
            if (HeroRedHot.GetHeroSmallQuality(hd, QualityEnum.Wisdom))
                Count++;
            bigQuality = HeroRedHot.GetHeroBigQuality(hd);
        }

        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.FuncTheGradeBreakThrough, 
                new game.modules.hero.HeroViewModel(HeroID, "Panel_grade_dw")    
            );
        }
    }
}
