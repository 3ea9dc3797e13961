/*
 * Offers hero level-ups. Apply records how many levels the hero can gain and HeroRedHot's level
 * flag, and the entry is highlighted only when both agree.
 */
using game.common;
using game.data;
using game.modules.hero;

namespace game.modules.bianqiang
{
    public class HeroLevelup:wybqUnit
    {
        int nLevelupNumber = 0;
        bool ShowRed = false;
        int heroID;
        protected override int TableID
        {
            get
            {
                return 103;
            }
        }
        public override string Desc
        {
            get
            {
                if (ShowReddot)
                {
                    return TextCsv.Load(Data.desc, nLevelupNumber);
                }
                return TextCsv.Load(Data.lack_desc);
            }
        }
        public override bool ShowReddot
        {
            get
            {
                // Both conditions must hold. For example, a flag of true with a count of 0 still
                // hides the red dot and falls back to lack_desc.
                return ShowRed && nLevelupNumber > 0; 
            }
        }
        public override bool Filter
        {
            get
            {
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncUpgradeLevel);
            }
        }

        public override void Apply(HeroData hd)
        {
            nLevelupNumber = hd.LevelUpNumber();
            ShowRed = HeroRedHot.GetHeroLevel(hd);
            heroID = hd.ID;
        }

        public override void Go()
        {
            base.Go();
            // Opens the fighter level view by unlock type alone; no hero ID is passed.
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JFighterLevelCultivate);
        }
    }
}
