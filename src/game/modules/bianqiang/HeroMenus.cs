/*
 * Defines four hero menu entries on top of wybqUnit. Each entry has a fixed table id, a Filter
 * gate based on function unlocks, a red-dot flag, and a Go action that opens the matching view.
 * Apply takes a HeroData and caches the state that Filter, ShowReddot, Desc and Go read later.
 * Apply therefore has to run before those members are used. For example, HeroQinRe stays filtered
 * out until an Apply call leaves its team object non-null.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.network;
using game.common;
using game.data;
using game.modules.album;
using game.modules.hero;
using MsgPb;
using Assets.Scripts.game.modules;
using UnityEngine;

namespace game.modules.bianqiang
{
	public class HeroJiXianTuPo : wybqUnit
	{
	    protected override int TableID { get { return 109; } }
        private bool showRed;
        

        public override bool Filter { get { return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMartialPractice); } }
        public override bool ShowReddot { get { return showRed; } }

	    public override void Apply(HeroData hd)
	    {
            // The HeroData argument is not read here, so the red dot reflects one global level-up
            // check and is the same for every hero. It changes only when Apply runs again.
            showRed =
	            game.modules.materialArtStudy.MartialArtManager.Instance.MartialArtCanLevelUp();

	    }

        public override void Go()
        {
            base.Go();
            // The shared base.Go runs first, and then the martial-practice combat-skill view is
            // opened through WrapViewManager.
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JMartialPracticeCombatSkill);
        }
	}

	/// <summary>
	/// 宿命羁绊
	/// </summary>
	public class HeroQinRe : wybqUnit
	{
	    protected override int TableID { get { return 110; } }
        private bool showRed;
        private int heroID;
        private HeroFirstlyTeamObj obj;

        /// <summary>
        /// Both conditions are needed. obj is filled only by the out parameter in Apply, so before
        /// the first Apply, or when GetFirstly yields no team object, the entry is hidden even if
        /// the feature is unlocked.
        /// </summary>
        public override bool Filter { get { return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JHallOfGloryMain) && obj != null; } }
        public override bool ShowReddot { get { return showRed; } }

        public override void Apply(HeroData hd)
        {
            // A single call supplies both the red-dot flag and the team object through its out
            // parameter, so the two always come from the same check.
            showRed =
               game.modules.hero.HeroRedHot.GetFirstly(hd.ID, out obj);
            heroID = hd.ID;
        }

        public override void Go()
        {
            // With no team object there is nothing to open, so the method returns before base.Go.
            // Nothing at all happens on the click.
            if (obj == null)
                return;
            base.Go();
            // The model carries heroID and obj from the most recent Apply. If Apply was last
            // called for another hero, that hero is the one that opens.
            var model = new game.modules.firstly.FirstlyCultivateViewModel
            {
                heroid = heroID,
                type = game.modules.firstly.FirstlyTeamType.General,
                heroFirstlyTeamObj = obj
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.FirstlyCultivate, model);
        }
	}

	/// <summary>
	/// 提升星噬
	/// </summary>
	public class HeroXingShi : wybqUnit
	{
        protected override int TableID { get { return 111; } }
        private bool showRed;
        private HeroData cachedHeroData;
        private int EquipCount;
        

        /// <summary>
        /// Desc uses the red-dot state to choose its text. When the dot is on, desc is formatted
        /// with the count from the last Apply. Otherwise lack_desc is loaded with no arguments.
        /// </summary>
        public override string Desc { get { return ShowReddot ? TextCsv.Load(Data.desc, EquipCount) : TextCsv.Load(Data.lack_desc); } }

        public override bool Filter { get { return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncXingYun); } }

        public override bool ShowReddot { get { return showRed; } }

        public override void Go()
        {
            // cachedHeroData is set only in Apply. Until then a click opens nothing and base.Go is
            // skipped as well.
            if (cachedHeroData != null)
            {
                var model = new HeroXingYunBagPanelModel
                {
                    Hero = cachedHeroData,
                    SelectedSlot = 1,
                    TabIndex = 0
                };

                // Unlike the other entries here, the panel is opened before base.Go runs.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAStarStoneBagView, new PanelModelBaseExtend(model));
                base.Go();
            }
        }

        public override void Apply(HeroData hd)
        {
            cachedHeroData = hd;
            // The red dot and EquipCount come from two separate HeroRedHot calls on the same hero,
            // and Desc reads both.
            showRed = HeroRedHot.GetStarStone(hd);
            EquipCount = HeroRedHot.GetStarStoneCount(hd);
        }
    }

    /// <summary>
    /// 英雄相册
    /// </summary>
    public class HeroPhotoAlbum : wybqUnit
    {
        protected override int TableID { get { return 112; } }
        private bool showRed;
        private int nBreakCount = 0;
        private int nUnLockCount = 0;

        public override bool Filter
        {
            get
            {
                // The Filter is just this unlock check. The if/else returns the same boolean the
                // check gives.
                if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAlbum))
                {
                    return true;
                }

                return false;
            }
        }

        public override string Desc
        {
            get
            {
                if (ShowReddot)
                {
                    // The unlock count is passed before the break count, so the text's format
                    // slots must follow that order.
                    return TextCsv.Load(Data.desc, nUnLockCount, nBreakCount);
                }
                else
                {
                    return TextCsv.Load(Data.lack_desc);
                }
            }
        }

        public override bool ShowReddot
        {
            get { return showRed; }
        }

        public override void Go()
        {
            AlbumManager.Instance.OpenAlbumMainView();
            base.Go();
        }

        public override void Apply(HeroData hd)
        {
            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAlbum))
            {
                // The counts are refreshed only while the album is unlocked. When it is locked
                // they keep their previous values, but showRed is false, so Desc shows lack_desc
                // and never those values.
                nBreakCount = AlbumManager.Instance.GetAlbumBreakCount();
                nUnLockCount = AlbumManager.Instance.GetAlbumLockCount();
                // The dot needs the album to be enterable and also either an unlock or a break to
                // be available. For example, canEnter true with both flags false gives no dot.
                showRed = AlbumManager.Instance.GetAlbumCanEnter().canEnter && (
                              AlbumManager.Instance.canUnLock || AlbumManager.Instance.canBreak);
            }
            else
            {
                showRed = false;
            }
        }
    }
}
