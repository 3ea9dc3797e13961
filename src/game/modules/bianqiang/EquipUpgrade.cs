/*
 * Handles equipment upgrades. Apply asks EquipManager how many of the hero's pieces need upgrading
 * and which type to target. Go opens the equipment view on the Upgrade tab for that hero and type.
 * The red dot and the count-formatted description depend only on that count being above zero.
 */
using game.common;
using game.data;
using game.modules.equip;

namespace game.modules.bianqiang
{
    public class EquipUpgrade:wybqUnit
    {
        protected override int TableID
        {
            get
            {
                return 101;
            }
        }

        int nNeedUpgradeNumber = 0;
        int hid = 0;
        EEquipType target;
        public override string Desc
        {
            get
            {
                if (ShowReddot)
                {
                    return TextCsv.Load(Data.desc, nNeedUpgradeNumber);
                }
                return TextCsv.Load(Data.lack_desc);
            }
        }
        public override bool Filter
        {
            get
            {
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JEquipUpgrade);
            }
        }

        public override bool ShowReddot
        {
            get { return nNeedUpgradeNumber > 0; }
        }

        public override void Apply(HeroData hd)
        {
            // target is an out value chosen by EquipManager, and Go reuses it.
            nNeedUpgradeNumber = EquipManager.Instance.GetNeedUpgradeEquipNum(hd.ID, out target);
            hid = hd.ID;
        }

        public override void Go()
        {
            base.Go();
            EquipManager.Instance.OpenView(hid, target, EquipViewTabType.Upgrade);
        }
    }
}
