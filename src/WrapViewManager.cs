/*
 * Opens the screen or action for a requested game function, but only after the user manager
 * confirms that the function is unlocked. One shared WrapViewManager holds a table of jump records
 * loaded from static data. Callers can name the function directly through WrapView, or pass a
 * numeric jump id to WrapViewByActivityCountId, which looks up the record and forwards to
 * WrapView. WrapView then switches on the function type, builds the view model that screen expects
 * from the loosely typed params array, and hands it to a panel or module manager. Each case reads
 * params by position and type in its own way, so a caller must match the layout of the case it
 * targets.
 */
using System;
using game.common.info;
using game.common.info.data;
using game.common.manager;
using System.Collections.Generic;
using game.common.ui;
using UnityEngine;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules;
using game.data;
using game.modules.friend;
using game.modules.chat;
using AssemblyCSharp;
using MsgPb;
using game.modules.guild;
using game.modules.herorebirth;
using game.modules.card;
using DG.Tweening;
using game.modules.gamemain;
using game.modules.team;
using DG.Tweening.Core.Enums;
using Assets.Scripts.game.modules.DailyActivity;
using jalvonia.game.common.ui.model;
using game.modules.littlegame2048;
using game.modules.materialArtStudy;
using game.modules.vip;
using game.modules.ladder;
using game.modules.Shop;
using game.modules.TeamCustoms;
using game.modules.hero;
using game.modules.album;
using game.modules.battle;
using game.modules.title;
using Assets.Scripts.lib.eventBus;
using game.modules.operateactivity.oapoweraward;
using jalvonia.game.common.network;
using game.modules.guide;
using game.modules.bag;
using game.modules.equip;
using Random = UnityEngine.Random;

/// <summary>
/// Keeps one shared instance reachable through Instance, and fills its jump table once, when that
/// instance is built.
/// </summary>
public class WrapViewManager
{
    /// <summary>
    /// Set by the constructor as well as by the Instance getter, so Instance returns whichever
    /// WrapViewManager was constructed most recently.
    /// </summary>
    private static WrapViewManager m_Instance = null;
    /// <summary>
    /// Maps a jump id to its static-data record, whose system_on field WrapViewByActivityCountId
    /// reads as the function type to open. The empty dictionary created here is replaced in the
    /// constructor by the one StaticData returns.
    /// </summary>
    private Dictionary<int, SystemInterfaceJumpObj> m_SystemInterfaceJumpObjDic = new Dictionary<int, SystemInterfaceJumpObj>();

    /// <summary>
    /// The constructor is public, so building another instance directly rebinds the shared instance
    /// to the new object and calls StaticData.GetDic again.
    /// </summary>
    public WrapViewManager()
    {
        m_Instance = this;
        // The table is read here, at construction, and this class never refreshes it afterwards.
        m_SystemInterfaceJumpObjDic = StaticData.GetDic<SystemInterfaceJumpObj>();
    }
        
    public static WrapViewManager Instance
    {
        get
        {
            // Created lazily on first access; later calls return the same object unless the
            // constructor has run again.
            if (m_Instance == null)
                m_Instance = new WrapViewManager();
                
            return m_Instance;
        }
    }

    /// <summary>
    /// param carries case-specific extras, read by position and type; a case that does not read it
    /// ignores whatever is passed. Casts such as (int)param[0] are unboxing casts, so the element
    /// must be a boxed int, not a long or short, or the cast throws InvalidCastException.
    /// </summary>
    public void WrapView(EFuncUnlockType uiType, params object[] param)
    {
        string tips = string.Empty;
        // CheckFuncUnlock fills tips with the reason a function is refused; a refused function
        // stops here, so none of the cases below run for it.
        if (!UserManager.Instance.CheckFuncUnlock(uiType, out tips))
        {
            // An empty reason means the function is refused silently, with no alert shown.
            if (!string.IsNullOrEmpty(tips))
            {
                AlertPup.Instance().Alert(tips);
            }
            // Returning here also skips all param handling, so a refused request never touches its
            // arguments.
            return;
        }

        // Types with no case here, and cases whose body is only break, pass the unlock check and
        // then do nothing.
        switch (uiType)
        {
            // Most guild entries open the guild function view on a fixed tab; JGuildInfo and
            // JGuildMember both land on the Member tab.
            case EFuncUnlockType.JGuildMain:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Scene);
                break;
            case EFuncUnlockType.JGuildInfo:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Member);
                break;
            case EFuncUnlockType.JGuildNotice:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Notice);
                break;
            case EFuncUnlockType.JGuildSTRC:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.STRC);
                break;
            case EFuncUnlockType.JGuildTrainning:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.TrainningCenter);
                break;
            case EFuncUnlockType.JGuildBar:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Lottery);
                break;
            case EFuncUnlockType.JGuildWharf:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Treasure);
                break;
            case EFuncUnlockType.JGuildRank:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Rank);
                break;
            case EFuncUnlockType.JGuildList:
                // Unlike the guild tabs around it, the guild list opens its panel directly rather
                // than through GuildManager.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildListView);
                break;
            case EFuncUnlockType.JGuildContribute:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Contribute);
           break;
            case EFuncUnlockType.JGuildExChange:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.ExChange);
                break;
            case EFuncUnlockType.JGuildLog:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Log);
                break;
            case EFuncUnlockType.JGuildCheck:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Check);
                break;
            case EFuncUnlockType.JGuildMember:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Member);
                break;
            case EFuncUnlockType.JGuildBossLevel:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.BossLevel);
                break;
            case EFuncUnlockType.JGuildSwimmingPool:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Pool);
                break;
            case EFuncUnlockType.JGuildGovernmentOfficial:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.GovernmentOfficial);
                break;
            case EFuncUnlockType.JGuildRedPacketEnter:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.RedPacketEnter);
                break;
            case EFuncUnlockType.JGuildRedPacketMain:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.RedPacketMainView);
                break;
            // Each JVipViewNN case opens the VIP screen on the VIP menu with NN as the second
            // constructor argument, so JVipView05 builds VipDataModel(VIP_VIEW_MENU_TYPE_VIP, 5).
            // The braces give each case its own scope, which lets every case reuse the name model.
            case EFuncUnlockType.JVipView01:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 1);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView02:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 2);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView03:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 3);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView04:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 4);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView05:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 5);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView06:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 6);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView07:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 7);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView08:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 8);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView09:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 9);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView10:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 10);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView11:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 11);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView12:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 12);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView13:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 13);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView14:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 14);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView15:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 15);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView16:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 16);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView17:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 17);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            case EFuncUnlockType.JVipView18:
            {
                VipDataModel model = new VipDataModel(VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP, 18);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
            }
                break;
            
            // JTeamMain passes the unlock check but opens nothing.
            case EFuncUnlockType.JTeamMain:
                break;
            case EFuncUnlockType.JTeamGiftFormationUpgrade:
                // Opened without a model; the two cases below instead pass a TeamFlairViewModel
                // with TabIndex 1 or 2.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairView);
                break;
            case EFuncUnlockType.JTeamGiftJobsRestrain:
                // These case sections have no braces, so their locals share the scope of the whole
                // switch, and each one needs a name that no other case uses.
                TeamFlairViewModel modelRestrainModel = new TeamFlairViewModel();
                modelRestrainModel.TabIndex = 1;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairView, modelRestrainModel);
                break;
            case EFuncUnlockType.JTeamGiftJobsEvolution:
                TeamFlairViewModel modelJobsEvolution = new TeamFlairViewModel();
                modelJobsEvolution.TabIndex = 2;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairView, modelJobsEvolution);
                break;
            case EFuncUnlockType.JHallOfGloryMain:
                // Both hall-of-glory entries open the same FirstlyTeam panel with no model.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.FirstlyTeam);
                break;
            case EFuncUnlockType.JHallOfGloryBudoTeam:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.FirstlyTeam);
                break;
            // Each martial practice entry builds a MartialArtModel that differs only in Type, then
            // hands it to MartialArtManager to open the view.
            case EFuncUnlockType.JMartialPracticeCombatSkill:
            {
                MartialArtModel model = new MartialArtModel();
                model.Type = MartialArtType.fistfight;
                MartialArtManager.Instance.OpenMaterialArtView(model);
                break;
            }
            case EFuncUnlockType.JMartialPracticeKarate:
            {
                MartialArtModel model = new MartialArtModel();
                model.Type = MartialArtType.karate;
                MartialArtManager.Instance.OpenMaterialArtView(model);
                break;
            }
            case EFuncUnlockType.JMartialPracticNinjutsu:
            {
                MartialArtModel model = new MartialArtModel();
                model.Type = MartialArtType.ninjutsu;
                MartialArtManager.Instance.OpenMaterialArtView(model);
                break;
            }
            case EFuncUnlockType.JMartialPracticBajiquan:
            {
                MartialArtModel model = new MartialArtModel();
                model.Type = MartialArtType.eightExtremes;
                MartialArtManager.Instance.OpenMaterialArtView(model);
                break;
            }
            case EFuncUnlockType.JMartialPracticShadowboxing:
            {
                MartialArtModel model = new MartialArtModel();
                model.Type = MartialArtType.shadowboxing;
                MartialArtManager.Instance.OpenMaterialArtView(model);
                break;
            }
            // Shop entries pass a ShopType to ShopTool; the guild shop below is the exception and
            // goes through GuildManager.
            case EFuncUnlockType.JGeneralShop:
                ShopTool.OpenShop(ShopType.ShopType_Grocery);
                break;
            case EFuncUnlockType.JTrialShop:
                ShopTool.OpenShop(ShopType.ShopType_ClimbTower);
                break;
            case EFuncUnlockType.JAreaShop:
                ShopTool.OpenShop(ShopType.ShopType_Arena);
                break;
            case EFuncUnlockType.JGuildTradeShop:
                ShopTool.OpenShop(ShopType.ShopType_ClubTrade);
                break;
            case EFuncUnlockType.JChipShop:
                ShopTool.OpenShop(ShopType.ShopType_Chip);
                break;
            case EFuncUnlockType.JDWAChampionshipShop:
                ShopTool.OpenShop(ShopType.ShopType_SkyLadder);
                break;
            case EFuncUnlockType.JGuildWarShop:
                ShopTool.OpenShop(ShopType.ShopType_ClubWar);
                break;
            case EFuncUnlockType.JGuildShop:
                // The guild shop is opened as a guild function tab rather than through ShopTool.
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.GuildShop);
                break;
            case EFuncUnlockType.JFighterList:
                // Starts the card library at career 0 and index 0, in library mode.
                CardLibraryModel cardLibraryModel = new CardLibraryModel();
                cardLibraryModel.selectCareer = 0;
                cardLibraryModel.selectIndex = 0;
                cardLibraryModel.isLibrary = true;
                // The optional ItemData in param[0] is read with as, so a value of another type
                // leaves itemData null rather than throwing.
                if (param.Length > 0)
                {
                    cardLibraryModel.itemData = param[0] as ItemData;
                }
                
              
                // The library opens whether or not an ItemData was given.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.cardLibrary, cardLibraryModel);
                break;
            case EFuncUnlockType.JFighterLevelCultivate:
				// Re-enters WrapView as JFighterAndEquip with no params. That runs the unlock
				// check again for JFighterAndEquip and opens the first hero in HeroDataList; any
				// params given here are dropped.
				WrapView(EFuncUnlockType.JFighterAndEquip);
                break;
            case EFuncUnlockType.JFighterDanCultivate://突破
                // The first argument picks the hero view mode, which is 0, 1 or 3 across these
                // cases. The second is a hero id from param[0], defaulting to 0 when no params are
                // given.
                HeroDataManager.Instance.OpenHeroView(0, param.Length <= 0 ? 0 : (int)param[0]);
                break;
            case EFuncUnlockType.JFighterStarCultivate://进阶
                HeroDataManager.Instance.OpenHeroView(1, param.Length <=0 ? 0 : (int)param[0]);
                break;
            case EFuncUnlockType.JFighterFetter:
                break;
            case EFuncUnlockType.JFighterGene:// 融合
                HeroDataManager.Instance.OpenHeroView(3, param.Length <= 0 ? 0 : (int)param[0]);
                break;
            case EFuncUnlockType.JFighterWaken:
                break;
            case EFuncUnlockType.JEquipUpgrade:
                // With no params the equip view opens on the Upgrade tab only. With params it
                // opens for the first hero from SortHeroOrDebrisList, on the equip type given in
                // param[0] as a boxed int.
                if (param.Length == 0)
                {
                    EquipManager.Instance.OpenView(game.modules.equip.EquipViewTabType.Upgrade);
                }
                else
                {
                    // Indexing [0] assumes the sorted list holds at least one entry.
                    EquipManager.Instance.OpenView(HeroDataManager.Instance.SortHeroOrDebrisList()[0].ID,
                        (game.modules.equip.EEquipType)(int) param[0], game.modules.equip.EquipViewTabType.Upgrade);
                }
                break;
            case EFuncUnlockType.JEquipAwaken:
                // The param count picks the form. None opens the Awaken tab only; one gives the
                // equip type for the first sorted hero; two or more give the hero id and then the
                // equip type. For example, WrapView(JEquipAwaken, 1001, 2) opens hero 1001 on
                // equip type 2.
                if (param.Length == 0)
                {
                    EquipManager.Instance.OpenView(game.modules.equip.EquipViewTabType.Awaken);
                }
                else if (param.Length == 1)
                {
                    EquipManager.Instance.OpenView(HeroDataManager.Instance.SortHeroOrDebrisList()[0].ID, (game.modules.equip.EEquipType)(int)param[0], game.modules.equip.EquipViewTabType.Awaken);
                }
                else
                {
                    EquipManager.Instance.OpenView((int)param[0], (game.modules.equip.EEquipType)(int)param[1], game.modules.equip.EquipViewTabType.Awaken);
                }
                break;
            case EFuncUnlockType.JFighterAndEquip:
                {
                    HeroMsgViewModel heroMsgViewModel = new HeroMsgViewModel();
                  
                    // param[0] must be a boxed int hero id. Without it the first entry of
                    // HeroDataList is shown, so at least one hero must exist.
                    if (param.Length > 0)
                    {
                        heroMsgViewModel.heroId = (int)param[0];
                    }
                    else
                    {
                        heroMsgViewModel.heroId = HeroDataManager.Instance.HeroDataList[0].heroObj.ID;
                    }

                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.heroMsgView, heroMsgViewModel);
                }
                break;
            case EFuncUnlockType.JFighterSkill:
                break;
            case EFuncUnlockType.JFighterDetail:
                break;
            case EFuncUnlockType.JHeroRebirth:
                {
                    HeroRebirthViewModel heroRebirthViewModel = new HeroRebirthViewModel();
                    // param[0] is read with as, so a value that is not a HeroData yields a null
                    // heroData. Without params, the first hero of the PVE lineup is used.
                    if (param.Length > 0)
                    {
                        heroRebirthViewModel.heroData = param[0] as HeroData;
                    }
                    else
                    {
                        heroRebirthViewModel.heroData = EmbattleDataManager.Instance.GetFirstPveHeroData();
                    }
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.heroRebirthView, heroRebirthViewModel);
                }
                break;
            case EFuncUnlockType.JDailyActivityGoddessFight:
                // The five JDailyActivity entries open the same activity main panel with type
                // ActivityFB, differing only in defaultIndex.
                ActivityMainModel goddessFightModel = new ActivityMainModel();
                goddessFightModel.type = DailyMainType.ActivityFB;
                goddessFightModel.defaultIndex = ActivityMainModel.ActivityShowIndex.GodnessFight;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityMain, goddessFightModel);
                break;
            case EFuncUnlockType.JDailyActivityZachIslandRobMoney:
                ActivityMainModel dailyRobMoneyModel = new ActivityMainModel();
                dailyRobMoneyModel.type = DailyMainType.ActivityFB;
                dailyRobMoneyModel.defaultIndex = ActivityMainModel.ActivityShowIndex.ZackGold;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityMain, dailyRobMoneyModel);
                break;
            case EFuncUnlockType.JDailyActivityVirtualFight:
                ActivityMainModel virtualFightModel = new ActivityMainModel();
                virtualFightModel.type = DailyMainType.ActivityFB;
                virtualFightModel.defaultIndex = ActivityMainModel.ActivityShowIndex.VirtualBattle;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityMain, virtualFightModel);
                break;
            case EFuncUnlockType.JDailyActivitySurfingInTheSlide:
                ActivityMainModel surfingSlideModel = new ActivityMainModel();
                surfingSlideModel.type = DailyMainType.ActivityFB;
                surfingSlideModel.defaultIndex = ActivityMainModel.ActivityShowIndex.Drift;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityMain, surfingSlideModel);
                break;
            case EFuncUnlockType.JDailyActivityAttackLab:
                ActivityMainModel attackLabModel = new ActivityMainModel();
                attackLabModel.type = DailyMainType.ActivityFB;
                attackLabModel.defaultIndex = ActivityMainModel.ActivityShowIndex.Lab;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityMain, attackLabModel);
                break;

            case EFuncUnlockType.JGoddessFight:
                // Unlike the JDailyActivity entries above, these pass the matching
                // DailyActivityType to DailyActivityManager.OnDailyItemClick instead of opening a
                // panel here.
                DailyActivityManager.Instance.OnDailyItemClick(DailyActivityType.DailyGodnessFight);
                break;
            // The difficulty-mode entries for each activity are grouped together and open nothing
            // after passing the unlock check.
            case EFuncUnlockType.JGoddessFightWithNormalMode:
            case EFuncUnlockType.JGoddessFightWithDifficultMode:
            case EFuncUnlockType.JGoddessFightWithNightmareMode:
            case EFuncUnlockType.JGoddessFightWithHellMode:
            case EFuncUnlockType.JGoddessFightWithDeathMode:
                break;
            case EFuncUnlockType.JZachIslandRobMoney:
                DailyActivityManager.Instance.OnDailyItemClick(DailyActivityType.DailyGold);
                break;
            case EFuncUnlockType.JZachIslandRobMoneyWithNormalMode:
            case EFuncUnlockType.JZachIslandRobMoneyWithDifficultMode:
            case EFuncUnlockType.JZachIslandRobMoneyWithNightmareMode:
            case EFuncUnlockType.JZachIslandRobMoneyWithHellMode:
            case EFuncUnlockType.JZachIslandRobMoneyWithDeathMode:
                break;
            case EFuncUnlockType.JVirtualFight:
                DailyActivityManager.Instance.OnDailyItemClick(DailyActivityType.VirtualBattle);
                break;
            case EFuncUnlockType.JVirtualFightWithNormalMode:
            case EFuncUnlockType.JVirtualFightWithDifficultMode:
            case EFuncUnlockType.JVirtualFightWithNightmareMode:
            case EFuncUnlockType.JVirtualFightWithHellMode:
            case EFuncUnlockType.JVirtualFightWithDeathMode:
                break;
            case EFuncUnlockType.JSurfingInTheSlideWithSimpleMode:
            case EFuncUnlockType.JSurfingInTheSlideWithNormalMode:
            case EFuncUnlockType.JSurfingInTheSlideWithDifficultMode:
            case EFuncUnlockType.JSurfingInTheSlideWithNightmareMode:
            case EFuncUnlockType.JSurfingInTheSlideWithHellMode:
            case EFuncUnlockType.JSurfingInTheSlideWithDeathMode:
                break;
            case EFuncUnlockType.JAttackLab:
                DailyActivityManager.Instance.OnDailyItemClick(DailyActivityType.DailyExp);
                break;
            case EFuncUnlockType.JAttackLabNormalMode:
            case EFuncUnlockType.JAttackLabDifficultMode:
            case EFuncUnlockType.JAttackLabNightmareMode:
            case EFuncUnlockType.JAttackLabHellMode:
            case EFuncUnlockType.JAttackLabDeathMode:
                break;
            case EFuncUnlockType.JSevenDayTarget:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SevenTargetView);
                break;
            case EFuncUnlockType.JForceRankToAwardOfRank:
                // The power-rank panel takes no model, so the wanted sub-type is stored on the
                // UIOAPowerAwardManager singleton before the panel opens. Anything that reads
                // OASubType while opening therefore sees the new value.
                game.modules.operateactivity.oapoweraward.UIOAPowerAwardManager.Instance.OASubType = game.modules.operateactivity.oapoweraward.ENUM_OAPOWERRANKAWARD_TYPE.ENUM_OAPOWERRANKAWARD_TYPE_RANK;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAPowerRankAward);
                break;
            case EFuncUnlockType.JForceRankToAwardOfForce:
                game.modules.operateactivity.oapoweraward.UIOAPowerAwardManager.Instance.OASubType = game.modules.operateactivity.oapoweraward.ENUM_OAPOWERRANKAWARD_TYPE.ENUM_OAPOWERRANKAWARD_TYPE_POWER;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAPowerRankAward);
                break;
            case EFuncUnlockType.JForceRankToRankPage:
                game.modules.operateactivity.oapoweraward.UIOAPowerAwardManager.Instance.OASubType = game.modules.operateactivity.oapoweraward.ENUM_OAPOWERRANKAWARD_TYPE.ENUM_OAPOWERRANKAWARD_TYPE_RANK_AWARD;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAPowerRankAward);
                break;
            case EFuncUnlockType.JForceRankToHeroIntruducePage:
                game.modules.operateactivity.oapoweraward.UIOAPowerAwardManager.Instance.OASubType = game.modules.operateactivity.oapoweraward.ENUM_OAPOWERRANKAWARD_TYPE.ENUM_OAPOWERRANKAWARD_TYPE_CHARA_INTRO;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAPowerRankAward);
            break;
            case EFuncUnlockType.JSevenDaySignIn:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SevenSignView);
                break;
            case EFuncUnlockType.JAthleticsMain:
                break;
            case EFuncUnlockType.JArenaMain:
                game.modules.arena.ArenaDataManager.Instance.OpenArenaMainView(true);
                break;
            case EFuncUnlockType.JDestroyLabMain:
                TrialManager.Instance.GetTrialMianData(null, true);
                break;
            case EFuncUnlockType.JDWAChampionship:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderMain);
                break;
            // Param layout: none means chapter 0, one gives the chapter id, and two also give the
            // level id to enter. For example, WrapView(JNormalCustomMain, 3, 305) builds
            // ChapterInfoModel(3, NormalDiff) with enterLevevlId 305.
            case EFuncUnlockType.JNormalCustomMain:
            {
                ChapterInfoModel item;
                if (param.Length > 1)
                {
                    item = new ChapterInfoModel((int) param[0], ChapterDiffType.NormalDiff);
                    item.enterLevevlId = (int) param[1];
                }
                else if (param.Length > 0)
                    item = new ChapterInfoModel((int) param[0], ChapterDiffType.NormalDiff);
                else
                    item = new ChapterInfoModel(0, ChapterDiffType.NormalDiff);
                // With no params, the chapter used for the intro check differs from the model:
                // item keeps chapter 0, while value comes from the current enterable chapter.
                int value = (param.Length <= 0) ? CampaignDataManager.Instance.GetCurCanEnterChapterId() : ((int)param[0]);
                // Read once, before any panel opens. The lambda captures this local, so its branch
                // always matches the branch taken below.
                int chapterIsShow = CampaignDataManager.Instance.ChapterEffectIsShow(value);
                // When the intro panel came first, the chapter panel opens with false as its extra
                // argument; otherwise the two-argument overload is used.
                System.Action action = () =>
                {
                    if (chapterIsShow == 0)
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chapter, item, false);
                    else
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chapter, item);
                };
                // A value of 0 shows the chapter-open panel first and defers the chapter panel to
                // that panel's close callback; any other value opens the chapter at once.
                if (chapterIsShow == 0)
                {
                    // UIChapterViewModel gets value, the resolved chapter id, not the chapter held
                    // in item.
                    UIChapterViewModel model = new UIChapterViewModel(value);
                    model.closeCallBack = action;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.normalChapterOpen, model);
                }
                else
                    action();
            }
                break;
            case EFuncUnlockType.JNormalCustomInfo:
                break;
            case EFuncUnlockType.JEliteCustomMain:
            {
                // Same param layout as the normal chapter case, but with HardDiff and no intro
                // panel before the chapter opens.
                ChapterInfoModel model;
                if (param.Length > 1)
                {
                    model = new ChapterInfoModel((int) param[0], ChapterDiffType.HardDiff);
                    model.enterLevevlId = (int) param[1];
                }
                else if (param.Length > 0)
                    model = new ChapterInfoModel((int) param[0], ChapterDiffType.HardDiff);
                else
                    model = new ChapterInfoModel(0, ChapterDiffType.HardDiff);
                // Opened with the two-argument overload for every param layout.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chapter, model);
            }
                break;
            case EFuncUnlockType.JEliteCustomInfo:
                break;
            case EFuncUnlockType.FuncTheGradeBreakThrough:
                {
                    // param[0] is read with as, and the ?? on the next line also covers a null
                    // element or one of another type. Each of these three cases therefore always
                    // opens with a model carrying its own panel name.
                    HeroViewModel heroViewModel = param.Length <= 0 ? new HeroViewModel("Panel_grade_dw") : param[0] as HeroViewModel;
                    heroViewModel = heroViewModel ?? new HeroViewModel("Panel_grade_dw");
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Hero, heroViewModel);
                }
                break;
            case EFuncUnlockType.FuncUpgradeStar:
                {
                    HeroViewModel heroViewModel = param.Length <= 0 ? new HeroViewModel("Panel_grade_xj") : param[0] as HeroViewModel;
                    heroViewModel = heroViewModel ?? new HeroViewModel("Panel_grade_xj");
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Hero, heroViewModel);
                }
                break;
            case EFuncUnlockType.FuncGene:
                {
                    HeroViewModel heroViewModel = param.Length <= 0 ? new HeroViewModel("Panel_grade_zh") : param[0] as HeroViewModel;
                    heroViewModel = heroViewModel ?? new HeroViewModel("Panel_grade_zh");
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Hero, heroViewModel);
                }
                break;
            
            // User info, system settings and scene settings all open the same user info dialog
            // with no model.
            case EFuncUnlockType.JUserInfo:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoDialog);
                break;
            case EFuncUnlockType.JSystemSettings:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoDialog);
                break;
            case EFuncUnlockType.JSceneSettings:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoDialog);
                break;
            case EFuncUnlockType.JChests:
                // A direct cast, unlike the as reads elsewhere: a null element passes through, but
                // any other type throws InvalidCastException.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Supply, param.Length <= 0 ? null : (RollViewModel)param[0]);
                break;
            case EFuncUnlockType.JChipExchange:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SupplyExchange);
                break;
            case EFuncUnlockType.JAddGold:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addGoldDialog);
                break;
            case EFuncUnlockType.JAddPhy:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog);
                break;
            case EFuncUnlockType.JStarStoneView:
                // Same direct-cast rule as JChests: param[0] must be null or a RollViewModel.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GetStarStoneView, param.Length <=0 ? null : (RollViewModel)param[0]);
                break;
            case EFuncUnlockType.JStarStoneExchangeView:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.StarStoneExchange);
                break;
            case EFuncUnlockType.JGameMain:
                // Checks param for null as well as for empty, so an explicit null array opens the
                // main panel with no model.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, param == null || param.Length <= 0 ? null : (GameMainPanelModel)param[0]);
                break;
            case EFuncUnlockType.JDrawCard:
                // Stays null unless the guide is running at step 20102 or 20104; at those steps
                // the draw view gets a model with IsBackMain set.
                UIRandomCardModel drawModel = null;
                if (Guide.isStart)
                {
                    if (Guide.Instance.nowIndex == 20102 || Guide.Instance.nowIndex == 20104)
                    {
                        drawModel = new UIRandomCardModel();
                        drawModel.IsBackMain = true;
                    }
                }

                // param[0] must be a boxed bool and selects the two-argument OpenView overload.
                if (param.Length > 0)
                {
                    DrawCardDataManager.Instance.OpenView(drawModel, (bool)param[0]);
                }
                else
                {
                    DrawCardDataManager.Instance.OpenView(drawModel);
                }
                break;
            case EFuncUnlockType.JBag:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.bagView);
                break;
            case EFuncUnlockType.JDailyTask:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyTaskView);
                break;
            case EFuncUnlockType.FuncGuildBattle:
                GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.GuildBattle);
                break;
            case EFuncUnlockType.JChat:
                ChatInterface.OpenChatView(ChatChannelType.CHAT_CHANNEL_WORLD);
                break;
            case EFuncUnlockType.JMail:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.emailView);
                break;
            case EFuncUnlockType.JFriend:
                FriendTools.OpenFriendView(RelationshipType.RelationshipType_Friend);
                break;
            case EFuncUnlockType.JEmbattle:
                // With three or more params, param[2] is used as the model as given. Otherwise a
                // new model is built from param[0] as an EmbattleType, so this case needs at least
                // one param.
                DailyEmbattleModel emebattleModel;
                if (param.Length > 2)
                {
                    emebattleModel = (DailyEmbattleModel)param[2];
                }
                else
                {
                    emebattleModel = new DailyEmbattleModel();
                    emebattleModel.EmbattleEnterType = (EmbattleType)param[0];
                }
                // Assigned after the branch, so it replaces any ClosAction already set on a
                // caller's model. The callback sends the formation data it receives as
                // REQ_UP_PVEFORMATION and handles the reply that comes back under
                // RET_CODE_FORMATION.
                emebattleModel.ClosAction = (data) =>
                {
                    DOAService.Instance.CallRemote(Command.REQ_UP_PVEFORMATION, data, Command.RET_CODE_FORMATION, (msg) =>
                    {
                        // Any return code other than RetOk is ignored: no tip is shown and no
                        // events are sent.
                        RetUpFormatCode retCode = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
                        if (retCode.retcode == (int)RetCodeDefine.RetOk)//保存成功
                        {
                            // The tip and the FightPowerChange event fire on every successful
                            // save; the main-power event depends on param[1].
                            AlertPup.Instance().AlertOfTextID("Tips_lineup_modify");
                            EventBus.Instance.Dispatch("FightPowerChange");
                            // param is captured by the lambda, so when param[1] is present and
                            // true, a successful save also dispatches UPDATE_MAIN_POWER.
                            if (param.Length > 1 && (bool)param[1])
                            {
                                EventBus.Instance.Dispatch(GameMainViewEvent.UPDATE_MAIN_POWER);
                            }
                        }
                    });
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Embattle, emebattleModel);
                break;
            case EFuncUnlockType.JAchievement:
                // The achievement view opens at param[0], or at 0 when no param is given.
                if(param.Length > 0)
                    game.common.manager.AchievementDataManager.Instance.OpenAchievement((int)param[0]);
                else
                    game.common.manager.AchievementDataManager.Instance.OpenAchievement(0);
                break;
            case EFuncUnlockType.JRoadToFame:
                TeamCustomsManager.Instance.StartTeamCustoms();
                break;
            case EFuncUnlockType.JDesignation:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TitleList);
                break;
            case EFuncUnlockType.JSignIn:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SignIn);
                break;
            case EFuncUnlockType.JTotalRank:
            {
                // param[0] is cast directly, so it must be a RankingListViewModel or null.
                if (param.Length > 0)
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RankListView, (game.modules.ranking.RankingListViewModel)param[0]);
                }
                else
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RankListView);
                }
                break;
            }
            case EFuncUnlockType.FuncZhaKeIslandGold:
                break;
            case EFuncUnlockType.JChargeView:
                // Param layout: [0] true asks for a confirm dialog first, [1] is an optional
                // message replacing the text_recharge default, and [2] true opens the charge page
                // with isPopView false. For example, WrapView(JChargeView, true, "", true) shows
                // the default text and, on confirm, opens the charge page with isPopView false.
                if (param.Length > 0 && (bool)param[0])
                {
                    // Named apart from the unlock check's tips above, which is in scope here too.
                    string rechargeTips = TextCsv.Load("text_recharge");
                    // The (string) cast accepts null, which IsNullOrEmpty then rejects, so a null
                    // or empty message both keep the default text.
                    if (param.Length > 1 && !string.IsNullOrEmpty((string)param[1]))
                    {
                        rechargeTips = (string)param[1];
                    }
                    CommonUITool.ShowCommonDialog("text_common_title", rechargeTips, "UI_button_common_2",
                        () => {
                            // Evaluated when the confirm button is pressed, from the captured
                            // param array.
                            bool isPopView = !(param.Length > 2 && (bool)param[2]);
                            var model = new VipDataModel();
                            model.MenuType = VipViewMenuType.VIP_VIEW_MENU_TYPE_CHARGE;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model, isPopView);
                        },true,"UI_button_common_3");
                } 
                else
                {
                    // Without the confirm flag, the charge page opens straight away through the
                    // two-argument OpenPanel overload.
                    VipDataModel model = new VipDataModel();
                    model.MenuType = VipViewMenuType.VIP_VIEW_MENU_TYPE_CHARGE;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
                }
                break;
            case EFuncUnlockType.JActivityMonthCard:
                OAViewManager.Instance.OpenOAView(DynamicActivityId.DynamicActivity_MonthCard);
                break;
            case EFuncUnlockType.FuncUpgradeLevel:
				// Like JFighterLevelCultivate, re-enters WrapView as JFighterAndEquip with no
				// params.
				WrapView(EFuncUnlockType.JFighterAndEquip);
                break;
            case EFuncUnlockType.FuncXingYun:
                break;
            case EFuncUnlockType.JAlbum:
                AlbumManager.Instance.OpenAlbumMainView();
                break;
            case EFuncUnlockType.JActivityArrow:
                game.modules.operateActivity.OAArrow.OAArrowManager.Instance.OpenArrowView();
                break;
            case EFuncUnlockType.FuncStarStoneTask:
                break;
            case EFuncUnlockType.JStarStoneTaskView:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.StarStoneTaskMainView);
                break;
            case EFuncUnlockType.JGame2048View:
                game.modules.littlegame2048.Game2048Manager.Instance.OpenMainView();
                break;
            case EFuncUnlockType.JWorldBossView:
                game.modules.WorldBoss.WorldBossTools.OpenWorldBossView(true);
                break;
            case EFuncUnlockType.JTournamentView:
                game.modules.battle.tournament.view.TournamentManager.Instance.TryOpenTournament();
                break;
            case EFuncUnlockType.FuncFirstCharge:
                // The first-recharge panel opens while the user has no pay records or the
                // first-charge award state is false. With at least one payment and the state true,
                // a text tip is shown instead.
                if (UserManager.Instance.UserInfo.paytimes.Count <= 0 || !UserManager.Instance.UserInfo.first_charge_award_state)
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.firstRecharge);
                }
                else
                {
                    AlertPup.Instance().AlertOfTextID("UI_activity_desc_35");
                }
                break;
        }
    }

    public void WrapViewByActivityCountId(int id, params object[] param)
    {
        // ContainsKey guards the indexer below, so an unknown id is logged as a warning and
        // nothing opens.
        if (m_SystemInterfaceJumpObjDic.ContainsKey(id))
        {
            // system_on is cast straight to EFuncUnlockType and all params are forwarded, so
            // WrapView's unlock check and per-case param rules apply unchanged.
            WrapView((EFuncUnlockType) m_SystemInterfaceJumpObjDic[id].system_on, param);
        }
        else
        {
            // Logs and returns without throwing, so the caller gets no signal that the id was
            // unknown.
            SuperDebug.LogWarning("=== Wrap failure: activity id is not existed. ===");
        }
    }
}
