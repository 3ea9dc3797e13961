/*
 * Reports, for one hero, how many equipment pieces need awakening and opens the equipment view on
 * the Awaken tab. Apply stores the count, the hero ID and the equipment type that EquipManager
 * picks. Desc, ShowReddot and Go all read that stored state, so Apply must run before them.
 */
using game.common;
using game.data;
using game.modules.equip;

namespace game.modules.bianqiang
{
    public class EquipAwake:wybqUnit
    {
        protected override int TableID
        {
            get
            {
                return 102;
            }
        }
        /// <summary>
        /// Zero until Apply runs. ShowReddot and the count-formatted Desc both need it to be above
        /// zero.
        /// </summary>
        int nNeedAwakeNumber = 0;
        int hid = 0;
        EEquipType target;
        public override string Desc
        {
            get
            {
                if (ShowReddot)
                {
                    return TextCsv.Load(Data.desc, nNeedAwakeNumber);
                }
                return TextCsv.Load(Data.lack_desc);
            }
        }

        public override bool Filter
        {
            get
            {
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JEquipAwaken);
            }
        }

        public override bool ShowReddot
        {
            get {
                string msg = null;
                // The red dot also needs the separate equipment-cultivation unlock. The message
                // out value is not read.
                if (!jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate,out msg))
                {
                    return false;
                }
                return nNeedAwakeNumber > 0; }
        }

        public override void Apply(HeroData hd)
        {
            nNeedAwakeNumber = EquipManager.Instance.GetNeedAwakenEquipNum(hd.ID, out target);
            hid = hd.ID;
        }

        public override void Go()
        {
            base.Go();
            EquipManager.Instance.OpenView(hid, target, EquipViewTabType.Awaken);
        }
    }
}
