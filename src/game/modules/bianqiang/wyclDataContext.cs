/*
 * Defines entries for a guide list. Each subclass maps a fixed table id to a StrongerHeroObj row,
 * reports whether its feature is unlocked, and opens the matching view in Go after the click
 * sound. CountDataContext adds server-supplied progress, Count and MaxCount, which Refresh fills
 * only from records whose id equals TableID. The entries sort through CompareTo by a priority
 * value that packs unlock state, completion, a count-entry flag and the row's rank_id into one
 * int, with the highest value first. The row's text, icon and rank all come from the row loaded at
 * construction.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using game.common;
using game.data;
using game.modules.firstly;
using game.modules.guild;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Assets.Scripts.game.modules;
using Assets.Scripts.game.modules.DailyActivity;
namespace game.modules.bianqiang
{
    /// <summary>
    /// Base for every list entry. The title, description, tip, speech and icon are all read from
    /// the static row chosen by TableID.
    /// </summary>
    public abstract class wyclDataContext : System.IComparable<wyclDataContext>, ISays
    {
        public StrongerHeroObj Data { get; private set; }
        /// <summary>
        /// The base constructor reads this virtual property before any derived constructor body
        /// runs. Overrides must return a value that needs no instance state, and every override
        /// here returns a constant.
        /// </summary>
        public abstract int TableID { get;}

        public int Index
        {
            get
            {
                // Always 1, whatever the entry.
                return 1;
            }
        }

        public wyclDataContext()
        {
            // The row is loaded once here. Data is never reassigned after construction because its
            // setter is private and is used only in this constructor.
            Data = StaticData.GetData<StrongerHeroObj>(TableID);
        }

        public virtual bool Show()
        {
            // The base entry never reports itself as shown. CountDataContext and the guild entries
            // override this.
            return false;
        }

        public string Says
        {
            get
            {
                return TextCsv.Load(Data.say);
            }
        }

        public string Icon
        {
            get
            {
                return Data.icon;
            }
        }

        public virtual string Title
        {
            get
            {
                return TextCsv.Load(Data.name);
            }
        }

        public string UnlockDesc
        {
            get
            {
                return TextCsv.Load(Data.tips);
            }
        }

        public abstract bool Unlocked { get; }

        /// <summary>
        /// Orders entries by packed flags. An unlocked entry adds 1&lt;&lt;24 (16777216) and an
        /// unfinished one adds 1&lt;&lt;20 (1048576). The rank term 65535 - rank_id puts a lower
        /// rank_id first. The flags stay ahead of rank only while rank_id is within 0..65535. For
        /// example, an unlocked, unfinished plain entry with rank_id 3 gives 16777216 + 1048576 +
        /// 65532 = 17891324.
        /// </summary>
        public virtual int priority
        {
            get
            {
                int p = 0;
                if (Unlocked)
                {
                    p += 1 << 24;
                }
                if (!Finished)
                {
                    // Entries that never finish, which is the base default, always receive this
                    // bonus.
                    p += 1 << 20;
                }
                p += 65535 - Data.rank_id;
                return p;
            }
        }

        public virtual string Desc
        {
            get
            {
                return TextCsv.Load(Data.desc);
            }
        }

        public virtual void Go()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        public int CompareTo(wyclDataContext other)
        {
            // Subtracting mine from the other's gives a descending order, so List.Sort puts the
            // highest priority first. With priorities kept under 1<<25, the subtraction cannot
            // overflow.
            return other.priority - priority;
        }

        /// <summary>
        /// Plain entries never finish unless a subclass overrides this.
        /// </summary>
        public virtual bool Finished {  get { return false; } }
        /// <summary>
        /// No-op in the base, so entries that are not count-based ignore server progress records.
        /// </summary>
        public virtual void Refresh(StrongerData data)
        {

        }
    }

    /// <summary>
    /// Entry with server-reported progress. Count and MaxCount stay 0 until Refresh receives a
    /// record with a matching id.
    /// </summary>
    public abstract class CountDataContext : wyclDataContext
    {
        protected CountDataContext()
        {
        }
        public int Count;
        public int MaxCount;
        public override bool Show()
        {
            // Visible only while unlocked and not finished. Finished is false while MaxCount is 0,
            // so an unlocked entry with no progress yet is shown.
            return Unlocked && !Finished;
        }
        public override int priority
        {
            get
            {
                // Adds 1<<16 (65536) above the rank term, so among entries with the same flags,
                // count entries sort ahead of plain ones. For example, unlocked, unfinished and
                // rank_id 3 gives 17891324 + 65536 = 17956860.
                return base.priority + (1 << 16);
            }
        }
        public override string Title
        {
            get
            {
                // The progress suffix appears only once a positive target is known. For example,
                // Count 2 and MaxCount 3 appends the text formatted with (2, 3).
                if (MaxCount > 0)
                {
                    return base.Title + TextCsv.Load("stronger_hero_name300", Count, MaxCount);
                }
                else
                {
                    return base.Title;
                }
            }
        }

        public override bool Finished 
        {
            get
            {
                // A zero target means no progress is known, and this is treated as not finished
                // rather than as done.
                if (MaxCount == 0)
                {
                    return false;
                }
                // Count reaching or passing the target finishes the entry. For example, 3 of 3 or
                // 4 of 3 is finished, while 2 of 3 is not.
                return Count >= MaxCount;
            }
        }

        public override void Refresh(StrongerData data)
        {
            // Records for other ids are ignored, so the caller can offer any record without
            // checking the id itself.
            if(data.id == TableID)
            {
                Count = data.now;
                MaxCount = data.target;
            }
        }
    }

    /// <summary>
    /// Count entry for table id 201, gated by the ZhaKe island gold unlock. Go opens the DailyGold
    /// activity panel.
    /// </summary>
    public class CaiLiaoZhaKeDao : CountDataContext
	{
        int count;
        public override int TableID { get { return 201; } }
        public CaiLiaoZhaKeDao() : base()
        {
        }

        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncZhaKeIslandGold);
            }
        }

        public override void Go()
        {
            base.Go();
            DailyActivityManager.Instance.OpenCurActivityPanel(DailyActivityType.DailyGold);
        }
    }

    /// <summary>
    /// Count entry for table id 202. Go opens the goddess-fight daily activity panel.
    /// </summary>
    public class CaiLiaoNvShenGeDou : CountDataContext
    {
        public override int TableID { get { return 202; } }
        public CaiLiaoNvShenGeDou() : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGoddessFight);
            }
        }
        public override void Go()
        {
            base.Go();
            DailyActivityManager.Instance.OpenCurActivityPanel(DailyActivityType.DailyGodnessFight);
        }
    }

    /// <summary>
    /// Count entry for table id 203. Go opens the VirtualBattle daily activity panel.
    /// </summary>
    public class CaiLiaoXuNiZhiZhan : CountDataContext
    {
        public override int TableID { get { return 203; } }
        public CaiLiaoXuNiZhiZhan() : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncVitualFight);
            }
        }
        public override void Go()
        {
            base.Go();
            DailyActivityManager.Instance.OpenCurActivityPanel(DailyActivityType.VirtualBattle);
        }
    }

    /// <summary>
    /// Count entry for table id 204, gated by the attack-lab unlock. Go opens the DailyExp activity
    /// panel.
    /// </summary>
    public class CaiLiaoTuXiShiYanShi : CountDataContext
    {
        public override int TableID { get { return 204; } }

        public CaiLiaoTuXiShiYanShi() : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAttackLab);
            }
        }
        public override void Go()
        {
            base.Go();
            DailyActivityManager.Instance.OpenCurActivityPanel(DailyActivityType.DailyExp);
        }
    }

    /// <summary>
    /// Count entry for table id 205. Go opens the CloneFight daily activity panel.
    /// </summary>
    public class CaiLiaoKeLongRenRuQin : CountDataContext
    {
        public override int TableID { get { return 205; } }

        public CaiLiaoKeLongRenRuQin() : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAlmostFamous);
            }
        }
        public override void Go()
        {
            base.Go();
            DailyActivityManager.Instance.OpenCurActivityPanel(DailyActivityType.CloneFight);
        }
    }

    /// <summary>
    /// Count entry for table id 206. Go opens the DailyDrift activity panel.
    /// </summary>
    public class CaiLiaoChongLangHuaTi : CountDataContext
    {
        public override int TableID { get { return 206; } }

        public CaiLiaoChongLangHuaTi() : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncSurfingInTheSlide);
            }
        }
        public override void Go()
        {
            base.Go();
            DailyActivityManager.Instance.OpenCurActivityPanel(DailyActivityType.DailyDrift);
        }
    }

    /// <summary>
    /// Guild count entry. It is unlocked by the general guild function, but Show also requires
    /// guild membership.
    /// </summary>
    public class CaiLiaoGuildSwimmingPool : CountDataContext
    {
        public override int TableID { get { return 207; } }

        public CaiLiaoGuildSwimmingPool() : base()
        {
        }
        public override bool Show()
        {
            return base.Show() && GuildManager.Instance.HasGuild;
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuild);
            }
        }
        public override void Go()
        {
            base.Go();
            // Without a guild, the click leads to the guild list instead of the pool view. The
            // same branch appears in each guild entry below.
            if (!GuildManager.Instance.HasGuild)
            {
                 WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
            }
            else
            {
               WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildSwimmingPool);
            }
        }
    }

    /// <summary>
    /// Guild count entry for the bar. It has the same unlock, Show and Go routing as the pool
    /// entry, with a different target view.
    /// </summary>
    public class CaiLiaoGuildBar : CountDataContext
    {
        public override int TableID { get { return 208; } }

        public CaiLiaoGuildBar() : base()
        {
        }
        public override bool Show()
        {
            return base.Show() && GuildManager.Instance.HasGuild;
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuild);
            }
        }
        public override void Go()
        {
            base.Go();
            if (!GuildManager.Instance.HasGuild)
            {
               WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
            }
            else
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildBar);
            }
        }
    }

    /// <summary>
    /// Guild entry without progress counting. It derives straight from wyclDataContext, so Refresh
    /// and the count priority bonus do not apply.
    /// </summary>
    public class CaiLiaoGuildDock : wyclDataContext
    {
        public override int TableID { get { return 209; } }

        public CaiLiaoGuildDock()
            : base()
        {
        }
        public override bool Show()
        {
            return base.Show() && GuildManager.Instance.HasGuild;
        }
        public override bool Unlocked
        {
            get
            {
                // Unlock comes from the guild's own function table, Treasure, rather than from the
                // user function-unlock check that the other guild entries use.
                return GuildRedDot.CheckFuncIsUnlock(EGuildFuncType.Treasure);
            }
        }
        public override void Go()
        {
            base.Go();
            if (!GuildManager.Instance.HasGuild)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
            }
            else
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildWharf);
            }
        }
    }

    /// <summary>
    /// Guild count entry for contributions. Show and Go follow the same guild-membership rule as
    /// the pool entry.
    /// </summary>
    public class CaiLiaoGuildContribute : CountDataContext
    {
        public override int TableID { get { return 210; } }

        public CaiLiaoGuildContribute() : base()
        {
        }
        public override bool Show()
        {
            return base.Show() && GuildManager.Instance.HasGuild;
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuild);
            }
        }
        /// <summary>
        /// Like the other guild entries, it plays the click sound through base.Go.
        /// </summary>
        public override void Go()
        {
            base.Go();
            if (!GuildManager.Instance.HasGuild)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
            }
            else
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildContribute);
            }
        }
    }

    /// <summary>
    /// Guild count entry for the market. Without a guild, Go leads to the guild list, and with one
    /// it opens the exchange view.
    /// </summary>
    public class CaiLiaoGuildMarket : CountDataContext
    {
        public override int TableID { get { return 211; } }

        public CaiLiaoGuildMarket() : base()
        {
        }
        public override bool Show()
        {
            return base.Show() && GuildManager.Instance.HasGuild;
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuild);
            }
        }
        public override void Go()
        {
            base.Go();
            if (!GuildManager.Instance.HasGuild)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
            }
            else
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildExChange);
            }
        }
    }

    /// <summary>
    /// Plain entry for table id 212, gated by the destroy-lab unlock. Go opens that lab's main
    /// view.
    /// </summary>
    public class CaiLiaoZhongJiShiLian : wyclDataContext
    {
        public override int TableID { get { return 212; } }

        public CaiLiaoZhongJiShiLian() : base()
        {
        }

        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDestroyLab);
            }
        }

        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JDestroyLabMain);
        }
    }

    /// <summary>
    /// Plain entry for table id 213. Go opens the arena main view.
    /// </summary>
    public class CaiLiaoJingJiChang : wyclDataContext
    {
        public override int TableID { get { return 213; } }

        public CaiLiaoJingJiChang() : base()
        {
        }

        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAthletics);
            }
        }
        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JArenaMain);
        }
    }
    /// <summary>
    /// Plain entry for table id 214. Go opens the championship view.
    /// </summary>
    public class CaiLiaoZhengBaSai : wyclDataContext
    {
        public override int TableID { get { return 214; } }
        public CaiLiaoZhengBaSai()
            : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDWAChampionship);
            }
        }
        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JDWAChampionship);
        }
    }
    /// <summary>
    /// The same enum value serves as both the unlock check and the view to open.
    /// </summary>
    public class CaiLiaoBuJi : wyclDataContext
    {
        public override int TableID { get { return 215; } }

        public CaiLiaoBuJi()
            : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JChests);
            }
        }
        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChests);
        }
    }
    /// <summary>
    /// Plain entry for table id 216, gated by the draw-cards unlock. Go opens the draw-card view.
    /// </summary>
    public class CaiLiaoLvXing : wyclDataContext
    {
        public override int TableID { get { return 216; } }
        public CaiLiaoLvXing()
            : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDrawCards);
            }
        }
        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JDrawCard);
        }
    }

    /// <summary>
    /// Plain entry for table id 217. Go opens the friend view.
    /// </summary>
    public class CaiLiaoHaoYou : wyclDataContext
    {
        public override int TableID { get { return 217; } }

        public CaiLiaoHaoYou()
            : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFriend);
            }
        }
        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JFriend);
        }
    }

    /// <summary>
    /// As with the chests entry, one enum value both gates the entry and names the view it opens.
    /// </summary>
    public class CaiLiaoXingShiQiYuan : wyclDataContext
    {
        public override int TableID { get { return 218; } }

        public CaiLiaoXingShiQiYuan()
            : base()
        {
        }
        public override bool Unlocked
        {
            get
            {
                return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JStarStoneView);
            }
        }
        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JStarStoneView);
        }
    }
}
