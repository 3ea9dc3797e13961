/*
 * Builds the set of panel descriptors held in static members of ModuleVoAssemble: the static
 * constructor creates one OpenPanelVO per screen or pop-up and assigns it, and no member reads
 * another. Each call passes the descriptor's main prefab path and a freshly built array of the
 * prefab paths that screen lists. All but three calls also pass a LayerType, usually followed by a
 * bool, a ResourceBarType, an int and up to five more bools. Most paths append a file name to
 * GamePathConfig.UIPrefabAssetPath; the rest come from GamePathConfig.OtherDataPath, fixed
 * Assets/Prefabs literals, or the PrefabPath members of CommonDialogStory and CommonSelectStory.
 * These sources are read once, when the runtime first initialises the type, so later changes to
 * them never reach descriptors already built.
 */
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;

using game.common;
using game.modules.commonStory;

namespace jalvonia.game.common.ui
{	
	public partial class ModuleVoAssemble
	{
        /// <summary>
        /// The runtime runs this body once per application domain, the first time any static member
        /// of ModuleVoAssemble is read or an instance is created, and other threads wait until it
        /// finishes. If any expression here throws, such as a path getter on GamePathConfig or on
        /// the story classes, the error surfaces as TypeInitializationException. Every later use of
        /// the type then throws again, so no descriptor below can be reached. The assignments are
        /// independent of one another, so reordering them changes only which one would fail first.
        /// </summary>
        static ModuleVoAssemble()
        {
            //--run first-----------------------------------------------------------------------

            Comeback = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBlackPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIBlackPrefab.prefab", }, LayerType.TypePanel, false);
            // No separator is inserted between GamePathConfig.UIPrefabAssetPath and the file name,
            // so the prefix itself must end in a folder separator for the result to name a file
            // inside that folder. Because the prefix is read while this constructor runs, each
            // concatenated string is fixed from then on.
            Mask = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShadePrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIShadePrefab.prefab", }, LayerType.TypeAlert, false);
            // UIBlurPrefab, BlurBg's own prefab, also appears in bagView's array further down.
            // Every call builds its own new string array, so editing one list never changes the
            // other.
            BlurBg = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBlurPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIBlurPrefab.prefab", }, LayerType.TypeAlert, false);
            // MainResource passes the same TypeAlert and false pair as Mask and BlurBg, differing
            // only in the file. Each file name is passed through unchanged, so it must match the
            // asset name character for character.
            MainResource = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIResourePrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIResourePrefab.prefab", }, LayerType.TypeAlert, false);
            // ServiceLoading passes true as the fourth argument, as do ReconnectPanel and
            // VersionsUpdateInform below. FlowerLoading just after it stops at the layer argument
            // instead.
            ServiceLoading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIServiceLoadingPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIServiceLoadingPrefab.prefab", }, LayerType.TypeAlert, true);
            // FlowerLoading passes three arguments, so its fourth and later values come from the
            // constructor's defaults or a shorter overload, not from this call. Changing those
            // defaults therefore changes this entry too. Its prefab, UIServiceLoadingPrefab2, is a
            // separate file from ServiceLoading's.
            FlowerLoading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIServiceLoadingPrefab2.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIServiceLoadingPrefab2.prefab", }, LayerType.TypeAlert);
            // The array is spread over several lines but holds one element, the same path as the
            // first argument. Like FlowerLoading, this call passes three arguments.
            FpsShow = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFpsPrefab.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIFpsPrefab.prefab",
			},LayerType.TypeAlert);
            // ReconnectPanel uses the same TypeAlert and true pair as ServiceLoading, with its own
            // prefab.
            ReconnectPanel = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIReconnectPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIReconnectPrefab.prefab", }, LayerType.TypeAlert, true);
            // FightPowerChangePanel stops after the layer argument, like FlowerLoading and
            // FpsShow, and so inherits the constructor's remaining defaults.
            FightPowerChangePanel = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFightPowerChangePrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIFightPowerChangePrefabNew.prefab", }, LayerType.TypeAlert);

            // GameLogin passes only the path and the array, leaving the layer and everything after
            // it to the constructor. It is one of three two-argument calls in this constructor,
            // the others being mainLoading and BattleNumberEditor.
            GameLogin = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILoginPrefab1.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UILoginPrefab1.prefab",				
			});
            // VersionsUpdateInform matches ServiceLoading and ReconnectPanel in both layer and
            // fourth argument.
            VersionsUpdateInform = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUpdatePrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIUpdatePrefab.prefab", }, LayerType.TypeAlert, true);

            //战斗编辑器单独写。
            BattleNumberEditor = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBattleNumberEditorPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIBattleNumberEditorPrefab.prefab" });

            //--main-----------------------------------------------------------------------

            GameMain = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIMainPrefabNew.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UIMainPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsTipsPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroTipsPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIChatMainFloatCellPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIVitRecoverPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal);
            // mainLoading takes the two-argument form like GameLogin. The later loading entries
            // (Loading, ladderLoading, PVPLoading and others) instead spell out TypePanel, false,
            // ResourceBarType.kong and an int.
            mainLoading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILoading7Prefab.prefab",new string[]{
			GamePathConfig.UIPrefabAssetPath+"UILoading7Prefab.prefab",
		});
            // The array mixes prefix-built paths with a fixed literal under
            // Assets/Prefabs/Effect/ui, and that literal does not move if
            // GamePathConfig.UIPrefabAssetPath changes. The call passes eight arguments, ending in
            // false, true after the int 0, the same tail as many full-screen panel entries below.
            Embattle = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEmbattlePrefabNew.prefab",
                new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEmbattlePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIEmbattleHeronameNew.prefab",
                GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
                "Assets/Prefabs/Effect/ui/EmbattlePosEffect.prefab"
                }, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);
            // Battle passes ten arguments, ending in TypePanel, false, kong, 2, false, false,
            // true, true; ladderBattle and swimmingBattle repeat that tail exactly.
            // DamageNum.prefab is taken from GamePathConfig.OtherDataPath rather than the UI
            // prefix, here and in ladderBattle, swimmingBattle and OAArrow. The array also names
            // UIBattlePausePrefabNew, which battlePauseView uses as its own main prefab.
            Battle = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UICombatPrefabNew.prefab",
                new string[]{
				GamePathConfig.UIPrefabAssetPath+"UICombatPrefabNew.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UIBattleHreoPrefabNew.prefab",	
                GamePathConfig.UIPrefabAssetPath+"UIBattlePausePrefabNew.prefab",
                GamePathConfig.OtherDataPath+"DamageNum.prefab"
			}, 
                LayerType.TypePanel, false, ResourceBarType.kong, 2, false, false, true, true);
            // ladderBattle lists its own combat prefab, the same pause prefab and
            // DamageNum.prefab, but not UIBattleHreoPrefabNew. Its argument tail is identical to
            // Battle's, so the two entries differ only in what they load.
            ladderBattle = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWACombatPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWACombatPrefabNew.prefab",	
                GamePathConfig.UIPrefabAssetPath+"UIBattlePausePrefabNew.prefab",
                GamePathConfig.OtherDataPath+"DamageNum.prefab"
			}, LayerType.TypePanel, false, ResourceBarType.kong, 2, false, false, true, true);
            // HeroIntro passes eleven arguments, the longest form in this constructor, shared by
            // several finish and result entries. The braces after the call are an object
            // initializer that runs after the constructor returns, so the value set there replaces
            // whatever the constructor stored in IsNoneAnimation.
            HeroIntro = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBossIntroducePrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIBossIntroducePrefabNew.prefab" }, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false)
            {
                // The same initializer appears on drawCardShowHero, acquireGoods, battlePauseView
                // and shareView. DailyDriftPause gets this property through a separate statement
                // after its construction instead.
                IsNoneAnimation = true
            };
            // BattleResultWinner loads four prefabs, including the shared UIHeroLeverUPPrefabNew
            // and UIGoodsPrefabNew, written on one line; the trailing comma before the closing
            // brace adds no element.
            BattleResultWinner = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFinishWinnerPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIFinishWinnerPrefabNew.prefab", GamePathConfig.UIPrefabAssetPath + "UIHeroLeverUPPrefabNew.prefab", GamePathConfig.UIPrefabAssetPath + "UIPanelFinishWinnerHead.prefab", GamePathConfig.UIPrefabAssetPath + "UIGoodsPrefabNew.prefab", }, LayerType.TypeAlert, true);
            // BattleResultLose lists only its own prefab, although it passes the same TypeAlert
            // and true pair as the winner view.
            BattleResultLose = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFinishLosePrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIFinishLosePrefabNew.prefab", }, LayerType.TypeAlert, true);

            //刚进战斗前的战斗结算
            BattleResultShow = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFinishPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIFinishPrefabNew.prefab", }, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);
            // ladderLoading passes six arguments with 1 as the int. Loading, DemonstrationLoading,
            // PVPLoading, PVTLoading, uiLoadingView and uiAvgLoadingView use the same value.
            // uiLoadingNoGcView has the same shape but passes 0.
            ladderLoading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILoading6Prefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UILoading6Prefab.prefab", }, LayerType.TypePanel, false, ResourceBarType.kong, 1);
            // Loading differs from ladderLoading only in its prefab file.
            Loading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILoading1Prefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UILoading1Prefab.prefab", }, LayerType.TypePanel, false, ResourceBarType.kong, 1);

            // DemonstrationLoading follows the same six-argument TypePanel, false, kong, 1 shape
            // as Loading.
            DemonstrationLoading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDemocombatopen.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDemocombatopen.prefab",				
			},LayerType.TypePanel, false, ResourceBarType.kong, 1);
            // ladderFinish uses the eleven-argument TypeAlert tail (false, kong, 0, false, false,
            // true, false, false). BattleResultShow, SwimmingFinish, TrialBattleView and other
            // finish screens use the same tail.
            ladderFinish = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFinishDWAPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFinishDWAPrefabNew.prefab",
			},LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);
            // PVPLoading repeats the loading shape, with UILoading3Prefab as its file.
            PVPLoading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILoading3Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILoading3Prefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 1);
            // PVTLoading points at UITournamentFighterAgainstPrefab but takes the same TypePanel,
            // false, kong, 1 tail as the loading entries.
            PVTLoading = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentFighterAgainstPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UITournamentFighterAgainstPrefab.prefab", }, LayerType.TypePanel, false, ResourceBarType.kong, 1);
            // gameOver uses the four-argument TypeAlert and true form.
            gameOver = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFinishGameOverPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIFinishGameOverPrefab.prefab", }, LayerType.TypeAlert, true);

            // Hero passes eight arguments ending in ResourceBarType.normal, 0, false, true.
            // Chapter, worldMap, equipView, bagView and many other full-screen TypePanel entries
            // below repeat this combination.
            Hero = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroCultivatePrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroCultivatePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIHeroCultivateSTRPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // GeneLevel and GeneBuy both take the four-argument TypeAlert and true form and differ
            // only in their pop-up files.
            GeneLevel = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroGenePopup1PrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIHeroGenePopup1PrefabNew.prefab", }, LayerType.TypeAlert, true);
            GeneBuy = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroGenePopup2PrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIHeroGenePopup2PrefabNew.prefab", }, LayerType.TypeAlert, true);
            // LitreStarSucceed, GeneUnlockInfo and BuffUnlockInfo stop after the layer argument,
            // so their later values come from the constructor.
            LitreStarSucceed = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroStarUpPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIHeroStarUpPrefabNew.prefab", }, LayerType.TypeAlert);
            GeneUnlockInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroGeneUnlockPopupPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIHeroGeneUnlockPopupPrefabNew.prefab", }, LayerType.TypeAlert);
            BuffUnlockInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroSkillUnlockPopupPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIHeroSkillUnlockPopupPrefabNew.prefab", }, LayerType.TypeAlert);

            // LitreQualitySucceed lists one path across three lines; the form is the same
            // four-argument TypeAlert and true pair as GeneLevel.
            LitreQualitySucceed = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroTopPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroTopPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // BoPian passes three arguments, leaving the rest to the constructor.
            BoPian = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBoPianPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIBoPianPrefab.prefab", }, LayerType.TypeAlert);

            //--chapter-----------------------------------------------------------------------
            chapter = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChapterViewNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath + "UIChapterViewNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIChapterBtnPrefabNew.prefab",
                "Assets/Prefabs/Effect/ui/eff_ui_UIGuideMask3.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIChapterBox.prefab",
                GamePathConfig.UIPrefabAssetPath + "UILevelBox.prefab",
				GamePathConfig.UIPrefabAssetPath+"UILevelPrefab3_1New.prefab",
                GamePathConfig.UIPrefabAssetPath+"UILevelPrefab8_1New.prefab",					
				GamePathConfig.UIPrefabAssetPath+"UILevelPrefab10_1New.prefab",	
                GamePathConfig.UIPrefabAssetPath+"UILevelPrefab8_2New.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UILevelPrefab10_2New.prefab",	
                GamePathConfig.UIPrefabAssetPath+"UILevelJYPrefab3_1New.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UILevelJYPrefab4_1New.prefab",
                GamePathConfig.UIPrefabAssetPath+"UILevelJYPrefab5_1New.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UILevelEmPrefab2New.prefab",	
                "Assets/Prefabs/Effect/ui/eff_ring.prefab",	
                    },
                LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // newChapterClose passes three arguments, while newChapterOpen right after it passes
            // eleven. Two prefabs with the same name stem are therefore configured quite
            // differently.
            newChapterClose = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelOpenPrefab_close.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UILevelOpenPrefab_close.prefab",
			}, LayerType.TypeAlert);
            // newChapterOpen pairs true as the fourth argument with the eleven-argument tail.
            // userUpGradeDialog, paySuccess and WebView also do this, while the other
            // eleven-argument entries pass false there.
            newChapterOpen = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelOpenPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UILevelOpenPrefab.prefab", }, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false, true, false, false);

            // emLevelBoxView lists the shared UIGoodsPrefabNew after its own file and uses the
            // TypeAlert and true pair.
            emLevelBoxView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UItreasurereward_Nightmare.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UItreasurereward_Nightmare.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);

            // LevelInfo, hardLevelInfo and emLevelInfo use the same four-argument form; LevelInfo
            // and hardLevelInfo also load UIGoodsPrefabNew, while emLevelInfo lists only its own
            // file.
            LevelInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelPTPopupPrefabNewnew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILevelPTPopupPrefabNewnew.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // MopUp lists five prefabs: its own, two related mop-up prefabs, UIMopUpSuccess and
            // the shared goods prefab. A change to any one of them touches only this array.
            MopUp = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelPTMopUpPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILevelPTMopUpPrefabNew.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UILevelPTMopUpGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UILevelPTMopEndPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIMopUpSuccess.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // chapterAward lists its own prefab first and UIGoodsPrefabNew second.
            chapterAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelPTAwardPrefab.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UILevelPTAwardPrefab.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // levelBoxAward lists UIGoodsPrefabNew before its own UILevelBoxAwardPrefab, the
            // reverse of chapterAward just above. The first constructor argument is where this
            // entry's own prefab is named, whatever its position in the array.
            levelBoxAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelBoxAwardPrefab.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UILevelBoxAwardPrefab.prefab",
			}, LayerType.TypeAlert, true);

            // worldMap passes seven paths. Four are fixed literals under Assets/Prefabs/map and
            // Assets/Prefabs/Effect/map, including a cloud camera prefab, and no change to
            // GamePathConfig moves them. The closing brace of the array is indented further than
            // its elements; the whitespace has no effect.
            worldMap = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWorldMapPrefab.prefab", new string[] {
				GamePathConfig.UIPrefabAssetPath+"UIWorldMapPrefab.prefab",			
				GamePathConfig.UIPrefabAssetPath+"UIWorldMapChapterPrefab.prefab",		
				"Assets/Prefabs/map/UI_world_map.prefab",				
				"Assets/Prefabs/Effect/map/P_WordlMap_Gridline.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UIWorldChapterName.prefab",	
                "Assets/Prefabs/Effect/map/P_WorldMap_Cloud.prefab",	
                "Assets/Prefabs/map/P_WorldMap_Cloud_Camera.prefab",	
                    }, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // chapterInfo pairs TypeAlert with the normal, 0, false, true tail of the full-screen
            // panels, rather than the short TypeAlert and true form of the pop-ups around it.
            chapterInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChapterPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChapterPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, true);

            // hardLevelInfo mirrors LevelInfo's arguments and list, swapping in its own pop-up
            // file.
            hardLevelInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelJYPopupPrefabNewnew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILevelJYPopupPrefabNewnew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // hardLevelBuyNum is the one-line four-argument form.
            hardLevelBuyNum = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelJYPopup2Prefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UILevelJYPopup2Prefab.prefab", }, LayerType.TypeAlert, true);
            // emLevelInfo lists only its own file, unlike LevelInfo and hardLevelInfo.
            emLevelInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILevelEmPopupPrefabNewnew.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UILevelEmPopupPrefabNewnew.prefab",			
			}, LayerType.TypeAlert, true);
            // normalChapterOpen uses TypePanel with kong and a false, false tail, unlike
            // newChapterOpen's TypeAlert form.
            normalChapterOpen = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UINewlevelopen.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath + "UINewlevelopen.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            // heroMsgView lists UIEquipPrefabNewNew. equipView, equipUpgradeDialog,
            // equipAwakenDialog and equipExLookUpView list that file too, each in a separate
            // array.
            heroMsgView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroEquipPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath + "UIHeroEquipPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath + "UIEquipPrefabNewNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // This entry uses the one-line four-argument TypeAlert and true form.
            UIHeroEquipPopupPrefab = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroEquipPopupPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIHeroEquipPopupPrefabNew.prefab", }, LayerType.TypeAlert, true);
            // cardDetailView loads four prefabs, including UIGeneTipsPrefab, and uses the
            // full-screen normal, 0, false, true tail.
            cardDetailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroCardAttributePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroCardAttributePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroCardDetailsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroCardBigPrefabNew.prefab",	
				GamePathConfig.UIPrefabAssetPath + "UIGeneTipsPrefab.prefab",	
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // cardLibrary and CardChangeNew carry identical argument tails and both include
            // UIHeroCardPrefabNewNew; only their main prefabs differ.
            cardLibrary = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILibraryCardPrefabNew.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UILibraryCardPrefabNew.prefab",			
				GamePathConfig.UIPrefabAssetPath+"UIHeroCardPrefabNewNew.prefab",			
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            // CardChangeNew matches cardLibrary except for its own prefab file.
            CardChangeNew = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChangeCardPrefabNew.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UIChangeCardPrefabNew.prefab",			
				GamePathConfig.UIPrefabAssetPath+"UIHeroCardPrefabNewNew.prefab",			
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            // drawCard lists only its own file but takes the full-screen normal tail.
            drawCard = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDrawCardPrefabNew.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UIDrawCardPrefabNew.prefab",			
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // drawCardRes loads five prefabs, among them UIHeroLeverUPPrefabNew2. That file is
            // distinct from UIHeroLeverUPPrefabNew, and the two are chosen entry by entry.
            drawCardRes = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDrawCardResourcesPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDrawCardResourcesPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIDiammondHeroItemNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIDrawHeroHeadNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypeAlert, true);
            // drawCardShowHero passes nine arguments ending in three false values, a shape vip
            // shares further down. IsNoneAnimation is then set by the initializer below.
            drawCardShowHero = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDrawCardShowHeroView.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIDrawCardShowHeroView.prefab" }, LayerType.TypeAlert, false,ResourceBarType.kong,0,false,false,false)
            {
                // This value is set after the constructor has run, so it replaces whatever the
                // constructor left.
                IsNoneAnimation = true
            };
            // The blank line inside this array initializer adds no element; the array holds three
            // paths.
            drawCardSoulAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDrawCardSoulAwardPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDrawCardSoulAwardPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",

			}, LayerType.TypeAlert,true);
            // randomCard and soulCard share UIGoodsPrefabNew, UIHeroLeverUPPrefabNew and the
            // eff_danka_02 literal. They differ in main prefab, in frame effect (eff_kuang_02
            // versus eff_kuang_01), and in resource bar (normal versus kong). soulCard also passes
            // one argument fewer.
            randomCard = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIRandomCardPrefabNew.prefab", new string[]{
                GamePathConfig.UIPrefabAssetPath + "UIRandomCardPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_kuang_02.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_danka_02.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // soulCard stops after the bool that follows the int, so its last value comes from the
            // constructor, while randomCard passes true there.
            soulCard = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIRandomCard2PrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIRandomCard2PrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_kuang_01.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_danka_02.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false);
            // drawHero passes three arguments.
            drawHero = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDrawCardHeroPrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIDrawCardHeroPrefab.prefab", }, LayerType.TypeAlert);
            // acquireGoods uses UIAcquireGoodsPrefabNewNew and UIHeroLeverUPPrefabNew2.
            // acquireGoodsShare below uses UIAcquireGoodsPrefabNew and UIHeroLeverUPPrefabNew,
            // which are different files.
            acquireGoods = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAcquireGoodsPrefabNewNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAcquireGoodsPrefabNewNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIHeroLeverUPPrefabNew2.prefab",
				"Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false)
            {
                // The initializer sets IsNoneAnimation after the eight-argument constructor call
                // completes.
                IsNoneAnimation = true
            };
            // acquireGoodsShare passes three arguments. TaskRewardDialog near the end also opens
            // UIAcquireGoodsPrefabNew, but with a different list and tail, so the two entries are
            // separate objects that configure the same prefab differently.
            acquireGoodsShare = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAcquireGoodsPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAcquireGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab",
			}, LayerType.TypeAlert);

            // battlePlotView, commonDialog and textureChangeDialog all take the four-argument
            // TypeAlert and true form.
            battlePlotView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAVGPlotPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIAVGPlotPrefabNew.prefab", }, LayerType.TypeAlert, true);
            // commonDialog's array holds one element written on its own line.
            commonDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UICommonDialog.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UICommonDialog.prefab",				
			}, LayerType.TypeAlert, true);
            // textureChangeDialog has the same shape as battlePlotView.
            textureChangeDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITextureQualityChangePrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UITextureQualityChangePrefab.prefab", }, LayerType.TypeAlert, true);
            // battlePauseView's main prefab is also preloaded in Battle's and ladderBattle's
            // arrays.
            battlePauseView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBattlePausePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBattlePausePrefabNew.prefab",
			}, LayerType.TypeAlert, true)
            {
                // This initializer runs after the four-argument constructor returns.
                IsNoneAnimation = true
            };
            // addGoldDialog passes five arguments, ending in ResourceBarType.normal.
            // addGoldConfirmDialog, addPhyDialog and shopRefreshAuthorization use the same
            // five-argument form.
            addGoldDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGoldPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIGoldPrefabNew.prefab", }, LayerType.TypeAlert, true, ResourceBarType.normal);
            // addGoldConfirmDialog loads UICommonDialogNoClosePrefab, a different file from
            // commonDialog's UICommonDialog.
            addGoldConfirmDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UICommonDialogNoClosePrefab.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UICommonDialogNoClosePrefab.prefab", }, LayerType.TypeAlert, true, ResourceBarType.normal);
            // addPhyDialog is the multi-line variant of the same five-argument form.
            addPhyDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIVitPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIVitPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.normal);
            // userUpGradeDialog is one of the eleven-argument entries that pass true as the fourth
            // argument.
            userUpGradeDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUpGradePrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIUpGradePrefabNew.prefab", }, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false, true, false, false);
            // equipView lists six prefabs: its own file, four equipment sub-prefabs and
            // UIGoodsPrefabNew.
            equipView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEquipViewNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIEquipSuitNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIEquipPrefabNewNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIEquipUpgradeNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIEquipAwakenNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // buyMaterialView pairs TypeAlert with the kong, 0, false, true tail.
            buyMaterialView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipBuyMaterialDialog.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEquipBuyMaterialDialog.prefab",				
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, true);
            // equipUpgradeDialog, equipAwakenDialog and equipExLookUpView each stop after the
            // layer argument and each list UIEquipPrefabNewNew.
            equipUpgradeDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipPopupPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEquipPopupPrefabNew.prefab",	
                GamePathConfig.UIPrefabAssetPath + "UIEquipPrefabNewNew.prefab",
			}, LayerType.TypeAlert);
            // equipAwakenDialog mirrors equipUpgradeDialog apart from its own pop-up file.
            equipAwakenDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipPopup2PrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath + "UIEquipPopup2PrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIEquipPrefabNewNew.prefab",
			}, LayerType.TypeAlert);
            // equipExLookUpView has the same three-argument shape.
            equipExLookUpView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipCheckPopupPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEquipCheckPopupPrefabNew.prefab",		
				GamePathConfig.UIPrefabAssetPath+"UIEquipPrefabNewNew.prefab",
			}, LayerType.TypeAlert);
            // userInfoDialog uses TypePanel with kong and a false, false tail.
            userInfoDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUserInfoPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIUserInfoPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // fashionView takes the full-screen normal tail.
            fashionView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIReloadingPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIReloadingPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // fashionBuyView passes true as the fourth argument with kong and false, false.
            fashionBuyView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIReloadingPopUpPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIReloadingPopUpPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // fashionShowView passes false for every bool after the int in the eleven-argument
            // form. It also loads an effect literal from Assets/Prefabs/Effect/map.
            fashionShowView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIReloadingShowPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIReloadingShowPrefabNew.prefab",
				"Assets/Prefabs/Effect/map/eff_changjing_fashon.prefab",	
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, false, false, false);

            // userInfoChangeHeadIconView ends in true, false, true. userInfoChangeSignatureView
            // and the three settings pop-ups repeat that tail, while userInfoChangeNickNameView
            // stops at eight arguments.
            userInfoChangeHeadIconView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUserInfoChangeHeadIconView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIUserInfoChangeHeadIconView.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, true);
            // userInfoChangeSignatureView has the same arguments as the head icon entry, written
            // on one line.
            userInfoChangeSignatureView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUserInfoChangeSignature.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIUserInfoChangeSignature.prefab" }, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, true);
            // userInfoChangeNickNameView omits the last three bools that its two neighbours pass.
            userInfoChangeNickNameView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUserInfoChangeNickName.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIUserInfoChangeNickName.prefab" }, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // userVipSettingsPop, userNoticeSettingsPop and userPushSettingsPop use
            // ResourceBarType.normal with the true, false, true tail, where the user info change
            // entries use kong.
            userVipSettingsPop = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUserInfoVIPSettingsPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIUserInfoVIPSettingsPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, false, true, false, true);
            // userNoticeSettingsPop has the same arguments as userVipSettingsPop.
            userNoticeSettingsPop = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUserInfoNoticePrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIUserInfoNoticePrefab.prefab",				
			}, LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, false, true, false, true);
            // userPushSettingsPop has the same arguments again.
            userPushSettingsPop = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIUserInfoPushMsgSettingsPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIUserInfoPushMsgSettingsPrefab.prefab",				
			}, LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, false, true, false, true);

            // bagView also lists UIBlurPrefab, BlurBg's main prefab, in its own separate array.
            bagView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIKnapsackPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIKnapsackPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIBlurPrefab.prefab",
			},  LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // bagCompose uses TypeAlert with the normal bar and a false, false tail.
            bagCompose = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath+"UIKnapsackCompoundNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIKnapsackCompoundNew.prefab",
			},   LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, false);

            // ResourceBarType.pvp appears on this entry and nowhere else in the constructor.
            arenaView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.pvp, 0, false, true);
            // autoAward loads the eff_ty_gezi_lingqu effect literal alongside the goods prefab.
            autoAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaAwardPopupPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaAwardPopupPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab",
			}, LayerType.TypeAlert, true);
            // battleLog lists only its own file and uses the four-argument TypeAlert and true
            // form.
            battleLog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaBattlelogPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaBattlelogPrefabNew.prefab",
			}, LayerType.TypeAlert, true);

            // battleIntegral adds UIGoodsPrefabNew to the same four-argument form.
            battleIntegral = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaIntegralPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaIntegralPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // arenaAward and arenaRule use the same four-argument form as the arena pop-ups below.
            arenaAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaAwardPrefabNew.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UIArenaAwardPrefabNew.prefab",		
			}, LayerType.TypeAlert, true);
            // arenaRule lists one path.
            arenaRule = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaRulePrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaRulePrefabNew.prefab",
			}, LayerType.TypeAlert, true);

            // arenaBuyNum and arenafreshNum load the numbered arena pop-up files 2 and 5 with
            // identical arguments.
            arenaBuyNum = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaPopUp2Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaPopUp2Prefab.prefab",	
			}, LayerType.TypeAlert, true);
            // arenafreshNum matches arenaBuyNum apart from its file.
            arenafreshNum = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaPopUp5Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaPopUp5Prefab.prefab",	
			}, LayerType.TypeAlert, true);

            // arenaMainDetial also loads UIHeroLeverUPPrefabNew2.
            arenaMainDetial = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaPopUp1PrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaPopUp1PrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypeAlert, true);
            // arenaClearFightCd loads the numbered pop-up file 4.
            arenaClearFightCd = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaPopUp4Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaPopUp4Prefab.prefab",				
			}, LayerType.TypeAlert, true);
            // arenaChangeInfo loads UIArenaPopUp3PrefabNew.
            arenaChangeInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaPopUp3PrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaPopUp3PrefabNew.prefab",
			}, LayerType.TypeAlert, true);

            // arenaBattleWinner also loads UIHeroLeverUPPrefabNew.
            arenaBattleWinner = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaTheirRanksPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaTheirRanksPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypeAlert, true);

            // arenaSkipView lists one path.
            arenaSkipView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIArenaSkipBattleView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIArenaSkipBattleView.prefab",
			}, LayerType.TypeAlert, true);
            // dailyActivitySelect uses the four-argument TypeAlert and true form.
            dailyActivitySelect = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailySelcetPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailySelcetPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // dailyActivityGold and dailyActivityExp carry identical arguments and both list
            // UIHeroLeverUPPrefabNew.
            dailyActivityGold = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyGoldPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyGoldPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // dailyActivityExp differs from dailyActivityGold only in its own prefab.
            dailyActivityExp = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyExpPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyExpPrefabNew.prefab",					
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",					
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // dailyActivityGoldFinish uses TypeAlert with kong and false, false.
            dailyActivityGoldFinish = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyGoldFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyGoldFinishPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            // ResourceBarType.time is passed here and on ladderBet, Sport and WorldBossView.
            // ladderMain loads both hero level-up variants.
            ladderMain = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAPrefabNew.prefab",						
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.time, 0, false, true);
            // ladderRule also lists UIGoodsPrefabNew.
            ladderRule = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWARulePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWARulePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // ladderSignUp uses TypePanel with kong, 0, false, true.
            ladderSignUp = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAApplyPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAApplyPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);
            // ladderEmbattle and ladderLineUp share the same tail and both list
            // UIHeroLeverUPPrefabNew.
            ladderEmbattle = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAEmbattlePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAEmbattlePrefabNew.prefab",				
                GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // ladderLineUp matches ladderEmbattle apart from its file.
            ladderLineUp = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWALineUpPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWALineUpPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            // ladderWarningBuyVIP6, ladderWarningLessThan10, ladderWarningConfirmSignUp and
            // ladderWarningNoHeroSelected all load UIDWAPopUp1Prefab with the same arguments. Each
            // is still a separate object built by its own call, so the four can be told apart by
            // reference.
            ladderWarningBuyVIP6 = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAPopUp1Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAPopUp1Prefab.prefab",				
			}, LayerType.TypeAlert, true);
            // This call repeats the previous one exactly.
            ladderWarningLessThan10 = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAPopUp1Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAPopUp1Prefab.prefab",
			}, LayerType.TypeAlert, true);
            // This call repeats the previous one exactly.
            ladderWarningConfirmSignUp = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAPopUp1Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAPopUp1Prefab.prefab",
			}, LayerType.TypeAlert, true);
            // ladderShowDWARule uses UIDWAPopUp2Prefab, not the shared warning pop-up.
            ladderShowDWARule = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAPopUp2Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAPopUp2Prefab.prefab",
			}, LayerType.TypeAlert, true);

            // This is the fourth of the identical UIDWAPopUp1Prefab entries.
            ladderWarningNoHeroSelected = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAPopUp1Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAPopUp1Prefab.prefab",
			}, LayerType.TypeAlert, true);

            // ladderSaiCheng uses TypePanel with kong, 0, false, true.
            ladderSaiCheng = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILadderBattle_Test.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILadderBattle_Test.prefab",				
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            // A modal entry on the panel layer with the time resource bar; the back button, as the
            // ladder's other full pages have, is its only way out.
            ladderBet = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDWAWagerPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDWAWagerPrefabNew.prefab",
			}, LayerType.TypePanel, true, ResourceBarType.time, 0, false, true);
            // dailyActivityMain takes the full-screen normal tail.
            dailyActivityMain = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEveryDayPrefab_newNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath + "UIEveryDayPrefab_newNew.prefab",				
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // swimmingBattle passes the same ten-argument tail as Battle and also loads
            // DamageNum.prefab from GamePathConfig.OtherDataPath.
            swimmingBattle = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISwimmingBattlePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISwimmingBattlePrefabNew.prefab",	
                GamePathConfig.OtherDataPath+"DamageNum.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UISwimmingPoolGuidePrefabNew.prefab",	
			}, LayerType.TypePanel, false, ResourceBarType.kong, 2, false, false, true, true);
            // SwimmingSelect also loads UIPropPrefab.
            SwimmingSelect = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISwimmingPropPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISwimmingPropPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIPropPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // SwimmingStart lists one path with the full-screen normal tail.
            SwimmingStart = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailySwimmingPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailySwimmingPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // SwimmingFinish uses the eleven-argument finish-screen tail.
            SwimmingFinish = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISwimmingFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISwimmingFinishPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);
            // SwimmingRank loads UIGoodsPrefab and UIHeroLeverUPPrefab without the New suffix.
            // These are distinct files from UIGoodsPrefabNew and UIHeroLeverUPPrefabNew, so which
            // one an entry lists is a deliberate per-entry choice.
            SwimmingRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISwimmingRankingPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISwimmingRankingPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIHeroLeverUPPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // activityGrade and driftSettlement use the eleven-argument finish-screen tail.
            activityGrade = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIActivityFinishPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIActivityFinishPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);
            // driftSettlement has the same shape as activityGrade.
            driftSettlement = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISlidePopUp2Prefab_newNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISlidePopUp2Prefab_newNew.prefab",	
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);

            //爬塔
            TrialMain = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIGoodsPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath+"UITrialLevelValue.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.tower, 0, false, true);
            // TrialMain above is the only entry that passes ResourceBarType.tower. TrialRule pairs
            // TypeAlert and true with kong, 0, false, true.
            TrialRule = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialRulePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialRulePrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // TrialAward uses the four-argument form and lists UIGoodsPrefabNew.
            TrialAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialAwardPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialAwardPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // TrialSelectDifficult matches TrialRule's tail and also loads UIHeroLeverUPPrefabNew.
            TrialSelectDifficult = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialSelectDifficultyPrefabNew.prefab",new string[]{
                GamePathConfig.UIPrefabAssetPath + "UITrialSelectDifficultyPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // TrialSelectHero uses the four-argument form.
            TrialSelectHero = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialHeroFramePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialHeroFramePrefabNew.prefab",
			}, LayerType.TypeAlert, true);
            // TrialBuyBuff takes TrialRule's eight-argument tail.
            TrialBuyBuff = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialSelectBuffPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialSelectBuffPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // TrialBuyBuffTip uses the four-argument form.
            TrialBuyBuffTip = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialPopUp2Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialPopUp2Prefab.prefab",
			}, LayerType.TypeAlert, true);
            // TrialOpenBox stops after the layer argument and loads the eff_ty_gezi_lingqu
            // literal.
            TrialOpenBox = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialGoodsPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialGoodsPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab",
			}, LayerType.TypeAlert);
            // TrialRank uses the same eight-argument tail as TrialRule.
            TrialRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialRankingPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialRankingPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // TrialBattleView uses the eleven-argument finish-screen tail.
            TrialBattleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialFinishPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);
            // TrialRankDetail loads UIHeroLeverUPPrefab without the New suffix.
            TrialRankDetail = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialRankingChildPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialRankingChildPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefab.prefab",
			}, LayerType.TypeAlert, true);
            // TrialJump and the four one-key entries below use true, kong, 0, false, false;
            // TrialOneKeyOpenBox uses ResourceBarType.normal instead of kong.
            TrialJump = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialPopUp3Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialPopUp3Prefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // TrialOneKeyJump loads UITrialPopUp0Prefab, a different file from TrialJump's
            // UITrialPopUp3Prefab.
            TrialOneKeyJump = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialPopUp0Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialPopUp0Prefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // TrialOneKeyGetAward has the same tail as TrialJump.
            TrialOneKeyGetAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialAwardGetPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialAwardGetPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // TrialOneKeyBuyBuff has the same tail as TrialJump.
            TrialOneKeyBuyBuff = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialAwardBuffPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialAwardBuffPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // TrialOneKeyOpenBox is the one-key entry with ResourceBarType.normal.
            TrialOneKeyOpenBox = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITrialAwardBoxPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITrialAwardBoxPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.normal, 0, false, false);

            //技能
            TrianSkill = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISkillPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath + "UISkillPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UISkillInfoPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 2, false, true, true, true);
            // TrianSkill above passes 2 as the int with a true, true, true tail.
            // TrianSkillCommonSkillTip uses TypeAlert with kong and false, false.
            TrianSkillCommonSkillTip = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISkillPopup1Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISkillPopup1Prefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // TrianSkillLevelUp uses the four-argument TypeAlert and true form.
            TrianSkillLevelUp = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISkillPopup2PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISkillPopup2PrefabNew.prefab",
			}, LayerType.TypeAlert, true);

            //材料学府
            MaterilArtSutdy = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWuStudynewNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIWuStudynewNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            //AVG
            avgView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAVGPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath + "UIAVGPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 2, false, false);

            //工会
            guildListView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildListPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildListPrefabNew.prefab",				
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildCreateView and most guild pop-ups below pair TypeAlert and false with
            // ResourceBarType.sociaty, while the guild full-screen entries use TypePanel with
            // sociaty and a true last argument.
            guildCreateView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildMemberCreateNamePrefabNew.prefab", new string[] { 
				GamePathConfig.UIPrefabAssetPath+"UIGuildMemberCreateNamePrefabNew.prefab",				
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildDetailView uses kong, not sociaty.
            guildDetailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildListNamePrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildListNamePrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildInfolView is a TypePanel entry that passes true as the fourth argument.
            guildInfolView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildCollectPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildCollectPrefabNew.prefab",
			}, LayerType.TypePanel, true, ResourceBarType.sociaty, 0, false, true);
            // guildRecruitView has the same arguments as guildCreateView.
            guildRecruitView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildRecruitPanelNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildRecruitPanelNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildApplyLimitView repeats guildCreateView's shape.
            guildApplyLimitView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildApplyLimitPanelNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildApplyLimitPanelNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildIntrantInfoView repeats the same shape.
            guildIntrantInfoView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildIntrantInfoPanelNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildIntrantInfoPanelNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildBadgeView repeats the same shape.
            guildBadgeView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildlBadgePrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildlBadgePrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildMBRDetailsView repeats the same shape.
            guildMBRDetailsView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildMemberDetailsNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildMemberDetailsNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildChangeGuildNamePop repeats the same shape.
            guildChangeGuildNamePop = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildChangeNamePopNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildChangeNamePopNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildImpeachmentView uses kong, unlike the sociaty pop-ups above.
            guildImpeachmentView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildMemberImpeachmentPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildMemberImpeachmentPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            // guildSceneView loads two tip prefabs with its hall prefab.
            guildSceneView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildHallPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildHallPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath+"UIGuildLevelUpTips.prefab",
                GamePathConfig.UIPrefabAssetPath+"UIGuildLockTipsPrefabNew.prefab",				
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildNotice uses kong with a false, false tail.
            guildNotice = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildNoticeNewPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildNoticeNewPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildContributeBox and guildContributeTips use sociaty with false, false.
            guildContributeBox = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildAwardPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildAwardPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildContributeTips has the same shape as guildContributeBox.
            guildContributeTips = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildlPopUpPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildlPopUpPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);

            // guildTreasureHuntBossView uses the guild full-screen shape.
            guildTreasureHuntBossView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildTreasureBossNewPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildTreasureBossNewPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildTreasureBossWinView uses kong with a false, false tail.
            guildTreasureBossWinView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildTreasureBossWinPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildTreasureBossWinPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildTreasureHuntInfo uses the guild full-screen shape.
            guildTreasureHuntInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildTreasureTimeNewPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildTreasureTimeNewPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildTreasureChooseHero uses kong with a false, false tail.
            guildTreasureChooseHero = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildTreasureChooseHeroPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildTreasureChooseHeroPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildSkillView uses the guild full-screen shape.
            guildSkillView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildResearchPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildResearchPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildTreasureScene uses the guild full-screen shape.
            guildTreasureScene = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildMapPrefabNew.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIGuildMapPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);

            // guildTrainCenter passes 2 as the int with a true, true, true tail, the same values
            // TrianSkill uses, but with ResourceBarType.sociaty.
            guildTrainCenter = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyTrainingPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyTrainingPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 2, false, true, true, true);
            // guildTrainningSettledView pairs TypeAlert and true with sociaty, 0, false, true.
            guildTrainningSettledView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyTrainingPopUP1PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyTrainingPopUP1PrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.sociaty, 0, false, true);
            // guildAccelerateFriendView uses sociaty with a false, false tail.
            guildAccelerateFriendView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyTrainingListPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyTrainingListPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);

            //军团奖品放奖券
            guildLotteryView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildLotteryNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildLotteryNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildLotteryRank uses sociaty with a false, false tail.
            guildLotteryRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildLotteryRanklistNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildLotteryRanklistNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);

            //军团战
            guildBattleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBattlePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBattlePrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildBattleRuleView passes true as the fourth argument with kong.
            guildBattleRuleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBattleRulePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBattleRulePrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // guildBattleReportView uses kong with a false, false tail.
            guildBattleReportView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBattleReportPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBattleReportPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildBattleFinishView uses the eleven-argument finish-screen tail.
            guildBattleFinishView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFinishGuildBattlePrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFinishGuildBattlePrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);
            // guildBattleSeasonAwardView uses kong with a false, false tail.
            guildBattleSeasonAwardView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBattleAwardPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBattleAwardPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildBattleLineUpView uses the guild full-screen shape.
            guildBattleLineUpView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBattleLineupPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBattleLineupPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildExchangeAskForView and guildExchangeGetView use the four-argument TypeAlert and
            // true form.
            guildExchangeAskForView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildExchangAskForViewNew.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIGuildExchangAskForViewNew.prefab",
			}, LayerType.TypeAlert, true);
            // guildExchangeGetView has the same shape.
            guildExchangeGetView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildExchangeGetViewNew.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIGuildExchangeGetViewNew.prefab",
			}, LayerType.TypeAlert, true);
            // guildBattleCheckView uses kong with a false, false tail.
            guildBattleCheckView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBattleCheckPrefabNew.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIGuildBattleCheckPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildBattleProgressView has the same shape.
            guildBattleProgressView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBattleFightListPrefabNew.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIGuildBattleFightListPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //军团boss
            guildBossBeClearRankView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossRankingPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossRankingPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossRankItemNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // guildBossDamageRankView uses kong, while the member progress and allocation log
            // views after it use sociaty.
            guildBossDamageRankView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossRanklist1PrefabNew.prefab",new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossRanklist1PrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildBossMemberProgressView uses sociaty with a false, false tail.
            guildBossMemberProgressView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossRanklist2PrefabNew.prefab", new string[]{	
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossRanklist2PrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildBossAllocationLogView has the same shape as the member progress view.
            guildBossAllocationLogView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossRanklist3PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossRanklist3PrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.sociaty, 0, false, false);
            // guildBossMainView uses the guild full-screen shape.
            guildBossMainView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossMainPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossMainPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildBossRuleView passes true as the fourth argument with kong.
            guildBossRuleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossRulePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossRulePrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // guildBossFightView loads UIGoodsPrefabNew and an effect literal under
            // Assets/Prefabs/Effect/ui.
            guildBossFightView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBoss2PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBoss2PrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_ui_UIHeroLeverUPPrefab_juese_gezi.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.sociaty, 0, false, true);
            // guildBossMopUpView uses kong and lists UIGoodsPrefabNew.
            guildBossMopUpView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossPopupPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossPopupPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildBossBattleSettlement passes true as the fourth argument with kong.
            guildBossBattleSettlement = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildBossFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildBossFinishPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //军团部分
            guildPositionAwardView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildCDRGiftsPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildCDRGiftsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //军团商店
            shopGuildExploitView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopGuildExploitView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopGuildExploitView.prefab",				
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // shopGuildTradeView passes true as the fourth argument with kong and a false, false
            // tail.
            shopGuildTradeView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopGuildTradeView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopGuildTradeView.prefab",				
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // guildRedPacketEnterView uses TypePanel with kong, 0, false, true.
            guildRedPacketEnterView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildAmusementHallPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildAmusementHallPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);
            // guildRedPacketMainView uses ResourceBarType.normal, not sociaty.
            guildRedPacketMainView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildRedPacketPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildRedPacketPrefabNew.prefab",
			}, LayerType.TypePanel, false,ResourceBarType.normal,0,false,true);
            // guildRedPacketPlayerRank and guildSendRedPacketRank use kong with a false, false
            // tail.
            guildRedPacketPlayerRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildRedPacketRanking1PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildRedPacketRanking1PrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildSendRedPacketRank has the same shape as guildRedPacketPlayerRank.
            guildSendRedPacketRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildRedPacketRanking2PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildRedPacketRanking2PrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // guildRedPacketSelectView has the same shape again.
            guildRedPacketSelectView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildRedPacketSelectPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildRedPacketSelectPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            // uiLoadingView and uiLoadingNoGcView open the same UILoading.prefab and differ only
            // in the int, 1 here and 0 below. The array has no trailing comma, which makes no
            // difference to its single element.
            uiLoadingView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILoading.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILoading.prefab"
			}, LayerType.TypePanel, false, ResourceBarType.kong, 1);
            // This entry reuses UILoading.prefab with 0 as the int; it is a separate object from
            // uiLoadingView.
            uiLoadingNoGcView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILoading.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILoading.prefab"
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0);
            // uiAvgLoadingView passes 1 as the int, like the other loading entries.
            uiAvgLoadingView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAvgLoadingView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAvgLoadingView.prefab"
			}, LayerType.TypePanel, false, ResourceBarType.kong, 1);

            //军团修改名称，和简称
            guildChangeTextPanel = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChangeTextPanel.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChangeTextPanel.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //商店部分
            shopBasicView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopBasicViewNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopBasicViewNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // shopHighLevelView is the one entry that passes true as the bool right after the int.
            shopHighLevelView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopHighLevelViewNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopHighLevelViewNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.normal, 0, true, false);
            // shopDWAView and shopGoodsDetail pass true as the fourth argument with kong and
            // false, false.
            shopDWAView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopDWAView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopDWAView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // shopGoodsDetail has the same shape as shopDWAView.
            shopGoodsDetail = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopGoodsDetailViewNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopGoodsDetailViewNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // shopRefreshAuthorization uses the five-argument form ending in
            // ResourceBarType.normal.
            shopRefreshAuthorization = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopRefreshView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopRefreshView.prefab",
			}, LayerType.TypeAlert, true,ResourceBarType.normal);
            // shopTipsView pairs TypeAlert and false with the normal bar and false, false.
            shopTipsView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopTipsViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopTipsViewNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, false);
            // SellGoodsView passes true as the fourth argument with kong.
            SellGoodsView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopPopUpPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopPopUpPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //绿点购买引导界面
            ShopGreenGuideView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShopGreenDotGuideView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShopGreenDotGuideView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //队伍特效
            teamFlairView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITeamFlairPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITeamFlairPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UITeamFlairItemPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UITeamFlairIconPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // teamFlairResetView and the three teamFlair pop-ups after it carry identical
            // arguments and differ only in their numbered pop-up files.
            teamFlairResetView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITeamFlairPopUPPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITeamFlairPopUPPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // teamFlairLevelUpView loads pop-up file 2.
            teamFlairLevelUpView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITeamFlairPopUP2Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITeamFlairPopUP2Prefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // teamFlairLevelMaxView loads pop-up file 3.
            teamFlairLevelMaxView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITeamFlairPopUP3Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITeamFlairPopUP3Prefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // teamFlairLockView loads pop-up file 4.
            teamFlairLockView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITeamFlairPopUP4Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITeamFlairPopUP4Prefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //每日女神
            dailyGodnessView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyGodnessPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyGodnessPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // dailyGodnessResultView lists UIGoodsPrefabNew; the virtual result view after it
            // lists UIGoodsPrefab without the suffix.
            dailyGodnessResultView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyGodnessFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyGodnessFinishPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            // Alert with the goods prefab its award rows take at once (UIGoodsPrefab).
            dailyVirtualResultView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyVirtualFinishPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyVirtualFinishPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            // dailyVirtualBattleView loads UIHeroLeverUPPrefab without the New suffix.
            dailyVirtualBattleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIVirtualBattlePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIVirtualBattlePrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // dailyExpFinishView has the same shape as dailyGodnessResultView.
            dailyExpFinishView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyExpFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyExpFinishPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //漂流挑战
            DailyDriftEntrance = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailySlidePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailySlidePrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);
            // DailyDrift also loads a drift guide prefab and uses TypePanel with kong and false,
            // false.
            DailyDrift = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISlidePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISlidePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIDailyDriftGuidePrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // DailyDriftPause is configured by the four-value kong tail.
            DailyDriftPause = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISlidePopUpPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISlidePopUpPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // Setting IsNoneAnimation here, right after construction, has the same effect as the
            // object initializers used elsewhere, and it must stay after the assignment above.
            DailyDriftPause.IsNoneAnimation = true;
            // DailyDriftRanking also loads UIHeroLeverUPPrefabNew2.
            DailyDriftRanking = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISlideRankingPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISlideRankingPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //聊天、好友、邮件相关
            friendView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFriendViewNew.prefab",new string[]{
                GamePathConfig.UIPrefabAssetPath+"UIFriendViewNew.prefab",
			},LayerType.TypePanel,true,ResourceBarType.normal,0,false,true);
            // friendDetailView pairs TypeAlert and true with the normal bar and false, false.
            friendDetailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFriendDetailViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFriendDetailViewNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.normal, 0, false, false);
            // emailView and emailDetailView carry identical arguments.
            emailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEmailViewNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEmailViewNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // emailDetailView has the same shape as emailView.
            emailDetailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEmailDetailViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEmailDetailViewNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // addFriendTips uses TypeAlert and false with kong.
            addFriendTips = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIGuildMemberFriendPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIGuildMemberFriendPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            // AchievementView takes the full-screen normal tail.
            AchievementView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAchievementViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAchievementViewNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // FirstlyTeam and FirstlyCultivate share the kong, 0, false, true tail;
            // FirstlyCultivate also loads UIGoodsPrefabNew.
            FirstlyTeam = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISentePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISentePrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            // FirstlyCultivate adds UIGoodsPrefabNew to FirstlyTeam's shape.
            FirstlyCultivate = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISenteLikePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISenteLikePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            // FirstlyFavorLvup loads UISentePopup2Prefab and the goods prefab.
            FirstlyFavorLvup = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISentePopup2Prefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISentePopup2Prefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            // FirstlyCultivateFinish loads UISentePopupPrefab without the goods prefab.
            FirstlyCultivateFinish = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISentePopupPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISentePopupPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //任务界面
            dailyTaskView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITaskViewPrefabNewnew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITaskViewPrefabNewnew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // dailyPayAward passes true as the fourth argument with kong.
            dailyPayAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOADailyprepaidReward.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOADailyprepaidReward.prefab",
			},LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // paySuccess is an eleven-argument entry that passes true as the fourth argument and
            // ends in true, false, true.
            paySuccess = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath+"UIChargeSuccessPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChargeSuccessPrefab.prefab",
			},LayerType.TypeAlert,true,ResourceBarType.kong,0,false,false,true,false,true);

            //运营活动 签到抽卡界面
            oaDrawCard = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDesenolPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDesenolPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath + "UITimeRollCardAni.prefab"
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);
            // oaDrawCardShowBg passes nine arguments ending in false, false, true.
            oaDrawCardShowBg = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOADrawCardShowBg.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOADrawCardShowBg.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false,true);
            // oaDrawCardShowItem mixes three prefix-built paths with two effect literals.
            oaDrawCardShowItem = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDesenolCardGoodsPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDesenolCardGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
				"Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab",
				"Assets/Prefabs/Effect/ui/eff_danka_02.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // oaDrawCardInteralAward also lists UIGoodsPrefabNew.
            oaDrawCardInteralAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDesenolRewardPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDesenolRewardPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // oaDrawCardRule loads four prefabs, including UIOADrawCardRuleItem and
            // UIHeroLeverUPPrefabNew2.
            oaDrawCardRule = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDesenolRulePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDesenolRulePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIOADrawCardRuleItem.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //排行榜
            RankListView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIRankingNewPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIRankingNewPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            //聊天界面
            chatView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChatView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChatView.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIChatCellDataPrefab.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIChatCellWGTSelfPrefab.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIChatCellWGTOtherPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIChatCellSystemPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIChatCellPrivatePrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // chatPrivateView lists UIChatCellDataPrefab, as chatView does above, each in its own
            // array.
            chatPrivateView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChatPrivateView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChatPrivateView.prefab",		
				GamePathConfig.UIPrefabAssetPath+"UIChatCellDataPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIChatPrivateViewCellSelfPrefab.prefab",	
				GamePathConfig.UIPrefabAssetPath+"UIChatPrivateViewCellOtherPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIChatPrivateViewTabBtnPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // chatSetingView uses the same arguments as chatView.
            chatSetingView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChatSettingView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChatSettingView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // chatPlayerDetailView and playerPKView open the same UIChatPlayerDetailView prefab
            // with different arguments. This entry uses the eleven-argument form, while
            // playerPKView passes true as the fourth argument and stops at eight.
            chatPlayerDetailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChatPlayerDetailView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChatPlayerDetailView.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);
            // playerPKView reuses chatPlayerDetailView's prefab as a separate object with its own
            // arguments.
            playerPKView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChatPlayerDetailView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChatPlayerDetailView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);

            //竞技场界面
            Sport = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAthleticsPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAthleticsPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.time, 0, false, true);

            // TitleList takes the full-screen normal tail.
            TitleList = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIReputationNewPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIReputationNewPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // TitleAcquire uses TypeAlert with kong and false, false.
            TitleAcquire = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAcquireTitlePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAcquireTitlePrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //供应站
            Supply = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipmentDevelopmentPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEquipmentDevelopmentPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // SupplyItems also lists UIGoodsPrefabNew.
            SupplyItems = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipmentCardPreviewPrefabNew.prefab",new string[]{
                GamePathConfig.UIPrefabAssetPath+"UIEquipmentCardPreviewPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // SupplyExchange passes true as the fourth argument.
            SupplyExchange = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIEquipmentCardExchangePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIEquipmentCardExchangePrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //roll点相关
            RollGetItem = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIRollRandomPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIRollRandomPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_icon_gezi_4.prefab",
				"Assets/Prefabs/Effect/ui/eff_icon_gezi_5.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //签到
            SignIn = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISignPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISignPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				"Assets/Prefabs/Effect/map/eff_map_UIPanel_chests_normal_box.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // SignReward also lists UIGoodsPrefabNew.
            SignReward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISignRewardPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISignRewardPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //组队副本
            teamCustomsSelectView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIClonePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIClonePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // teamCustomsView loads a clone hero item prefab and the goods prefab.
            teamCustomsView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIClone2PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIClone2PrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UICloneHeroItemPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // teamCustomsInviteView passes true as the fourth argument with kong.
            teamCustomsInviteView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIClonePopUpPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIClonePopUpPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // teamCustomsFriendView passes false there.
            teamCustomsFriendView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIClonePopUp2PrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIClonePopUp2PrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // teamCustomsResultView uses the eleven-argument finish-screen tail and loads a chest
            // effect literal.
            teamCustomsResultView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UICloneFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UICloneFinishPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_ui_UICloneFinishPrefab_baoxiang.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);

            //好友切磋
            friendQCView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIPlayerCompareViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIPlayerCompareViewNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // friendFightResultView also loads UIHeroLeverUPPrefabNew2.
            friendFightResultView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFriendTheirRanksPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFriendTheirRanksPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //贵族试炼界面
            SevenTargetView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISevenTrialPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISevenTrialPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, true, ResourceBarType.kong, 0, false, false);

            //聚魂池
            SevenSignView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISevenSignPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISevenSignPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypePanel, true, ResourceBarType.kong, 0, false, false);


            //起名相关
            setNameView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISetNamePrefab1New.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISetNamePrefab1New.prefab",
				"Assets/Prefabs/Effect/ui/eff_ui_ladder_passway_heichang.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false)
            {
                // DisposeType is set on this entry and on no other in the constructor; the
                // initializer runs after the constructor returns.
                DisposeType = 1
            };

            // subtitleView and subtitleBehindView carry identical arguments and differ only in
            // their prefab files.
            subtitleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISubtitlePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISubtitlePrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // subtitleBehindView loads UISubtitlePrefab_2.
            subtitleBehindView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISubtitlePrefab_2.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISubtitlePrefab_2.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            //兑换
            Exchange = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIExchangePrefab.prefab",new string[]{ 
				GamePathConfig.UIPrefabAssetPath+"UIExchangePrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //规则
            RuleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIRulePrefab.prefab",new string[]{ 
				GamePathConfig.UIPrefabAssetPath+"UIRulePrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //资源点击跳转
            ResourceJump = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIResourceJumpPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIResourceJumpPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_frame_xiao.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //选服界面
            selectServer = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIServerPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIServerPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIServerTabPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);

            //VIP相关
            vip = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIVIPPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIVIPPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, false,false);
            // vipFreeItems uses kong and lists UIGoodsPrefabNew.
            vipFreeItems = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIVipFreeItemsPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIVipFreeItemsPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //运营活动
            OAView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOperateActivityViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOperateActivityViewNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypePanel, true, ResourceBarType.operateActivity, 0, false, false);
            // OACandiesPopup pairs TypeAlert and false with the normal bar.
            OACandiesPopup = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOACandiesPopupNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOACandiesPopupNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, false);

            //广告
            AdvertiseView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAdvertisementPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAdvertisementPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //每日目标
            DailyGoalsView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIDailyGoalsViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIDailyGoalsViewNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            //右侧提示
            RightNoticeView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISidebarNoticePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISidebarNoticePrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.normal, 0, false, false);
            // RightNoticePopUp passes true as the fourth argument, where RightNoticeView above
            // passes false with the normal bar.
            RightNoticePopUp = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFunctionTrailerPrefab_newNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFunctionTrailerPrefab_newNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //运营活动更多界面
            OAPowerRankAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAPowerRankAwardPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAPowerRankAwardPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // OAOnlineAward loads four prefabs, including a cell prefab.
            OAOnlineAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAOnlineGiftViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAOnlineGiftViewNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIOAOnlineGiftItemCellNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew2.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // OAZJD uses TypePanel with kong and false, false.
            OAZJD = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAgoldeneggNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAgoldeneggNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            //竞技场
            CompetitiveGameView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UICompetitiveGameNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UICompetitiveGameNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            //宿命系统
            NewFateActivateView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFateActivateViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFateActivateViewNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //组队
            ZdSubMenu = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIZdSubMenuViewPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIZdSubMenuViewPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            //宝箱开箱子
            SenteOpenItems = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UISentePopup3Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UISentePopup3Prefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //图片教程
            PictureGuild = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIPictureGuide.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIPictureGuide.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //招财猫
            FortuneCat = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAFortuneCatView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAFortuneCatView.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            // OAArrow passes 2 as the int and loads DamageNum.prefab from
            // GamePathConfig.OtherDataPath like Battle. Its tail after the int is false, true,
            // false, true, which differs from Battle's false, false, true, true.
            OAArrow = new OpenPanelVO( GamePathConfig.UIPrefabAssetPath 	+ "UIOAArrowView.prefab"        , new string[]{
				GamePathConfig.UIPrefabAssetPath + "UIOAArrowView.prefab",
                GamePathConfig.OtherDataPath + "DamageNum.prefab",
			},LayerType.TypePanel, false, ResourceBarType.kong, 2, false, true, false, true);
            // OAArrowBuy uses ResourceBarType.normal, while the other OAArrow pop-ups use kong.
            OAArrowBuy = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAArrowBuyView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAArrowBuyView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.normal, 0, false, false);
            // OAArrowRank, OAArrowSend and OAArrowGetAward carry identical arguments.
            OAArrowRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAArrowRankView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAArrowRankView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // OAArrowSend has the same shape as OAArrowRank.
            OAArrowSend = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAArrowSendView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAArrowSendView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // OAArrowGetAward has the same shape again.
            OAArrowGetAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAArrowAwardView.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAArrowAwardView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //首次充值界面
            firstRecharge = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAFirstRechargePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAFirstRechargePrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //我要变强活动
            WoYaoBianQiang = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStrongerPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStrongerPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // WoYaoBianQiangQuestion passes true as the fourth argument, unlike WoYaoBianQiang
            // above.
            WoYaoBianQiangQuestion = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHonokoQuestionPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHonokoQuestionPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //挑战书相关
            GetChallengeLetter = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILetterchallengetitle.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILetterchallengetitle.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // CompleteChallengeLetter has the same arguments as GetChallengeLetter.
            CompleteChallengeLetter = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILetterchallengecomplete.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILetterchallengecomplete.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // ChallengeLetterInfo also loads UIGoodsPrefabNew.
            ChallengeLetterInfo = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UILetterchallengeNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UILetterchallengeNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);


            //贵族重生
            heroRebirthView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFighterRebirthPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFighterRebirthPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // heroRebirthInfoView pairs TypeAlert and true with the normal bar.
            heroRebirthInfoView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFighterRebirthPrefab02New.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFighterRebirthPrefab02New.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.normal, 0, false, false);

            //分享界面
            shareView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIShare.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIShare.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false)
            {
                // The initializer sets IsNoneAnimation after the constructor runs.
                IsNoneAnimation = true
            };

            //画册系统
            albumMainView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAlbumViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAlbumViewNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // albumModuleView has the same shape as albumMainView.
            albumModuleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAlbumModuleViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAlbumModuleViewNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // albumSelectHeroView passes true as the fourth argument with kong.
            albumSelectHeroView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAlbumModuleHeroNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAlbumModuleHeroNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // albumLevelUpView uses the normal bar instead.
            albumLevelUpView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAlbumBreakthroughNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAlbumBreakthroughNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.normal, 0, false, false);

            //Vip时限礼包
            OAVIPTimeLimitGift = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIVIPGiftViewPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIVIPGiftViewPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // OAVIPTimeLimitGiftPreview uses TypeAlert with kong and the goods prefab.
            OAVIPTimeLimitGiftPreview = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIVIPGiftPopUpPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIVIPGiftPopUpPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //星石系统
            OAStarStonePopupView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroZodiacDetailPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroZodiacDetailPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.starstone, 0, false, true);
            // OAStarStonePropertyInfoView uses kong. OAStarStonePopupView, the resonance, backpack
            // and enhance views pass ResourceBarType.starstone.
            OAStarStonePropertyInfoView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroZodiacPropertyExplainPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroZodiacPropertyExplainPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // OAStarStoneGongMingInfoView uses starstone with false, false.
            OAStarStoneGongMingInfoView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroZodiacResonancePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroZodiacResonancePrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.starstone, 0, false, false);
            // OAStarStoneBagView is the TypePanel starstone entry with a true last argument.
            OAStarStoneBagView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroZodiacBackpackPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroZodiacBackpackPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.starstone, 0, false, true);
            // OAStarStoneEnhanceView uses starstone with false, false.
            OAStarStoneEnhanceView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroZodiacStrongerPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIHeroZodiacStrongerPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.starstone, 0, false, false);

            //星石卡系统
            GetStarStoneView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneCardPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneCardPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_UIStarStoneCardPrefab_xingshi.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // StarStoneExchange uses kong with false, false.
            StarStoneExchange = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneExchangePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneExchangePrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // RollStarStonePreView also lists UIGoodsPrefabNew.
            RollStarStonePreView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneCardResourcesPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneCardResourcesPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // StarStoneGetItem uses the eleven-argument finish-screen tail and loads the
            // eff_danka_02 literal.
            StarStoneGetItem = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneCardGoodsPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneCardGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_danka_02.prefab",
			},LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false, true, false, false);

            //每日福利
            UIOADailyWelfareView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOADailyWelfarePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOADailyWelfarePrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //充值
            UIOARecharge2 = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOARechargePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOARechargePrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //补给站
            //星石卡系统
            SupplyMenuView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneCardEnterNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneCardEnterNew.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            //星缘聚魂池
            //星缘界面
            StarStoneTaskMainView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIZodiacMain.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIZodiacMain.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // SSTaskListView takes the full-screen normal tail.
            SSTaskListView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath+"UIStarStoneTaskEnter.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneTaskEnter.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // SSTaskSpeedUpView and SSTaskBuySpeedUpView carry identical arguments.
            SSTaskSpeedUpView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneTaskEnterSpeedUp.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneTaskEnterSpeedUp.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // SSTaskBuySpeedUpView has the same shape as SSTaskSpeedUpView.
            SSTaskBuySpeedUpView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneTaskEnterBuy.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneTaskEnterBuy.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // SSTaskDetailView takes two array elements from CommonDialogStory.PrefabPath and
            // CommonSelectStory.PrefabPath. The array holds whatever those members return while
            // this constructor runs, and later changes to them do not reach it.
            SSTaskDetailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneEmail.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneEmail.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefabNew.prefab",
				CommonDialogStory.PrefabPath,
                CommonSelectStory.PrefabPath,
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);
            // SSTaskAttacklView uses TypeAlert with kong and false, false.
            SSTaskAttacklView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneTaskRaid.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneTaskRaid.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // LittleGame2048MainView and LittleGame2048RankView carry identical arguments.
            LittleGame2048MainView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UI2048GamePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UI2048GamePrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // LittleGame2048RankView is a TypePanel entry like the main view.
            LittleGame2048RankView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UI2048GameRankingPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UI2048GameRankingPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // LittleGame2048RuleView loads UIGoodsPrefab without the New suffix.
            LittleGame2048RuleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UI2048RulePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UI2048RulePrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // SSTaskDefenseView uses TypePanel with kong, 0, false, true.
            SSTaskDefenseView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIZodiacDefense.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIZodiacDefense.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);
            // SSTaskRefreshView passes true as the fourth argument.
            SSTaskRefreshView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIZodiacTips.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIZodiacTips.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // SSTaskDispatchView lists a fixed literal under Assets/Prefabs/Characters; the
            // array's last element has no trailing comma.
            SSTaskDispatchView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneTask.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneTask.prefab",
				"Assets/Prefabs/Characters/kong.prefab"
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            // SevenDaysFestival is a TypePanel entry that passes true as the fourth argument.
            SevenDaysFestival = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOASevenDaysFestivalViewPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOASevenDaysFestivalViewPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",			
			}, LayerType.TypePanel, true, ResourceBarType.kong, 0, false, false);

            // SSTaskAssistView uses TypeAlert with kong and false, false.
            SSTaskAssistView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneTaskAssist.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneTaskAssist.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // SSAssistPlayerTaskListView takes the full-screen normal tail.
            SSAssistPlayerTaskListView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIStarStoneTaskEnterHelp.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIStarStoneTaskEnterHelp.prefab",
			},LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);

            // SSBattleFinishView passes true as the fourth argument and lists UIGoodsPrefabNew.
            SSBattleFinishView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIZodiacFinishPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIZodiacFinishPrefabNew.prefab",
                GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //海滩狂欢
            BeachFestivalView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLife.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLife.prefab",
				"Assets/Prefabs/Characters/I_Dice.prefab",
				"Assets/Prefabs/Effect/ui/eff_UIBeachLife_xw.prefab",
				"Assets/Prefabs/Effect/ui/eff_UIBeachLife_zs.prefab",
				"Assets/Prefabs/Effect/ui/eff_UIBeachLife_kp.prefab",
				
			}, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // BeachFestivalCommonEventView and the four beach pop-ups after it carry identical
            // arguments.
            BeachFestivalCommonEventView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeCommonTips01.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeCommonTips01.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // BeachFestivalBattleView has the same shape.
            BeachFestivalBattleView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeCommonTips02.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeCommonTips02.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // BeachFestivalAwardView has the same shape.
            BeachFestivalAwardView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeGift.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeGift.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // BeachFestivalGetDiceView has the same shape.
            BeachFestivalGetDiceView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeGetDice.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeGetDice.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // BeachFestivalAwardDiceView has the same shape.
            BeachFestivalAwardDiceView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeGetDice02New.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeGetDice02New.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // Panel layer with a fixed-path effect prefab and the award slots' UIGoodsPrefab (its Awake takes them at once).
            BeachFestivalIGuessView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeSmallGame.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeSmallGame.prefab",
				"Assets/Prefabs/Effect/ui/eff_UIBeachLifeSmallGame_kp.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);
            // The win view is non-modal and passes eight arguments, while the fail view below is
            // modal and stops after the modal flag. Both load the award slots' UIGoodsPrefab (their Awake takes them at once).
            BeachFestivalBattleWinView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeFinishPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeFinishPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            BeachFestivalBattleFaileView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIBeachLifeFailPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIBeachLifeFailPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
			}, LayerType.TypeAlert, true);

            // 贵族斗技
            UITournamentMain = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentMain.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentMain.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true);

            // UITournamentMatch uses TypePanel with kong and false, false, while UITournamentMain
            // above ends in true.
            UITournamentMatch = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentMatch.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentMatch.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            // UITournamentChooseFighter also loads a choose-cell prefab.
            UITournamentChooseFighter = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentChooseFighterPrefab.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentChooseFighterPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UITournamentChooseCellPrefab.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, false);

            // UITournamentShop also loads a shop item prefab.
            UITournamentShop = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentShopView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentShopView.prefab",
				GamePathConfig.UIPrefabAssetPath+"UITournamentShopItemPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // UITournamentRanking and UITournamentMyself pair TypeAlert and true with kong, 0,
            // false, true.
            UITournamentRanking = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentRankingPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentRankingPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // UITournamentMyself has the same shape as UITournamentRanking.
            UITournamentMyself = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentMyselfPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentMyselfPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // UITournamentFriendBattle passes false as the fourth argument with the same tail.
            UITournamentFriendBattle = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentFriendBattlePrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentFriendBattlePrefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, true);
            // UITournamentAward loads UIGoodsPrefab without the New suffix.
            UITournamentAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentAwardViewPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentAwardViewPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, true);
            // UITournamentWin and UITournamentLose carry identical arguments and lists apart from
            // their own finish files.
            UITournamentWin = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentFinishPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentFinishPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            // UITournamentLose loads UITournamentFinish2Prefab.
            UITournamentLose = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentFinish2Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentFinish2Prefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // UITournamentNew and UITournamentLiftDW pass false as the fourth argument.
            UITournamentNew = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentPopUp4Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentPopUp4Prefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // UITournamentRecoverScore passes true there.
            UITournamentRecoverScore = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentPopUpPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentPopUpPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // UITournamentLiftDW has the same shape as UITournamentNew.
            UITournamentLiftDW = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentPopUp3Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentPopUp3Prefab.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);
            // UITournamentLiftRankingDetail passes true as the fourth argument.
            UITournamentLiftRankingDetail = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentRankingDetailPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentRankingDetailPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // UITournamentNewHero loads UIHeroLeverUPPrefab without the New suffix.
            UITournamentNewHero = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentNewHeroPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentNewHeroPrefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIHeroLeverUPPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // UITournamentShopGoodsDetail passes true as the fourth argument with kong.
            UITournamentShopGoodsDetail = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentShopGoodsDetailPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentShopGoodsDetailPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            //世界BOSS相关
            WorldBossView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWorldBossPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIWorldBossPrefabNew.prefab",
				"Assets/Prefabs/Effect/ui/eff_worldboss_ld.prefab",
				"Assets/Prefabs/Effect/ui/eff_worldboss_kbld.prefab",
				"Assets/Prefabs/Effect/ui/eff_worldboss_sd.prefab",
			}, LayerType.TypePanel, false, ResourceBarType.time, 0, false, true);
            // WorldBossFlushCDView uses ResourceBarType.operateActivity, as OAView does.
            WorldBossFlushCDView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWorldBossQuickPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIWorldBossQuickPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.operateActivity, 0, false, false);
            // WorldBossAward, WorldBossRank and WorldBossSimulationFightView carry identical
            // arguments.
            WorldBossAward = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWorldBossAwardPrefabNEW.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIWorldBossAwardPrefabNEW.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // WorldBossRank has the same shape as WorldBossAward.
            WorldBossRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWorldBossRankPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIWorldBossRankPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // WorldBossSimulationFightView has the same shape again.
            WorldBossSimulationFightView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWorldBossSkipNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIWorldBossSkipNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            // 晋级奖励页面添加按钮
            TournamentAwardAdd = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UITournamentPopUp2Prefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UITournamentPopUp2Prefab.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            //今日活动
            TodayActivity = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOATodayActivityNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOATodayActivityNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            //二冲界面
            SecondRecharge = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath+"UIOASecondRechargePrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOASecondRechargePrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			},LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // SocietyHappyShop is a TypePanel entry that passes true as the fourth argument.
            SocietyHappyShop = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath+"UIOAGuildBuyPrefabNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAGuildBuyPrefabNew.prefab",
			},LayerType.TypePanel, true, ResourceBarType.kong, 0, false, false);
            // SocietyHappyShopBuyPopup uses TypeAlert with the same tail.
            SocietyHappyShopBuyPopup = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIOAGuildBuyPopupPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIOAGuildBuyPopupPrefab.prefab",
			},LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // ShopHappyBuyItemDetailView's file name has no UI prefix but is still appended to
            // GamePathConfig.UIPrefabAssetPath.
            ShopHappyBuyItemDetailView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath+"ShopHappyBuyItemDetailViewNew.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"ShopHappyBuyItemDetailViewNew.prefab",
			},LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            // ChampionPunchView passes nine arguments ending in false, true, true and loads an
            // effect literal.
            ChampionPunchView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChampionPunch.prefab", new string[] {
				GamePathConfig.UIPrefabAssetPath + "UIChampionPunch.prefab",
                GamePathConfig.UIPrefabAssetPath + "UIGoodsPrefabNew.prefab",
                "Assets/Prefabs/Effect/ui/eff_ui_UIChampionPunch.prefab",
            }, LayerType.TypePanel, false, ResourceBarType.kong, 0, false, true, true);

            // ChampionPunchTrial and ChampionPunchRank pair TypeAlert with the same false, true,
            // true tail.
            ChampionPunchTrial = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChampionPunchTrial.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChampionPunchTrial.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, true, true);

            // ChampionPunchRule and ChampionPunchTips carry identical arguments.
            ChampionPunchRule = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChampionPunchRule.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChampionPunchRule.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);
            // ChampionPunchTips has the same shape as ChampionPunchRule.
            ChampionPunchTips = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChampionPunchTips.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChampionPunchTips.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            // ChampionPunchRank repeats ChampionPunchTrial's arguments.
            ChampionPunchRank = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChampionPunchRanking.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChampionPunchRanking.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, true, true);

            // ChampionPunchResult uses TypeAlert and false with kong and false, false.
            ChampionPunchResult = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIChampionPunchResult.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIChampionPunchResult.prefab",
			}, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //任务
            TaskRewardDialog = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIAcquireGoodsPrefabNew.prefab", new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIAcquireGoodsPrefabNew.prefab",
				GamePathConfig.UIPrefabAssetPath+"UIGoodsPrefabNew.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            // BuyExpPopup stops after the layer argument.
            BuyExpPopup = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIHeroGradePopupPrefabNew.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UIHeroGradePopupPrefabNew.prefab" }, LayerType.TypeAlert);

            // NoobTaskPanel takes the full-screen normal tail on one line.
            NoobTaskPanel = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UINoobTaskPanel.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UINoobTaskPanel.prefab" }, LayerType.TypePanel, false, ResourceBarType.normal, 0, false, true);
            // NoobLevelTaskPanel lists UIGoodsPrefabNew and uses TypeAlert with kong and false,
            // false.
            NoobLevelTaskPanel = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UINoobLevelTaskPanel.prefab", new string[] { GamePathConfig.UIPrefabAssetPath + "UINoobLevelTaskPanel.prefab", GamePathConfig.UIPrefabAssetPath + "UIGoodsPrefabNew.prefab" }, LayerType.TypeAlert, false, ResourceBarType.kong, 0, false, false);

            //粉丝
            JoinFansView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIFanstPrefab.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIFanstPrefab.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false);

            // WebView is the last entry and uses the eleven-argument form with true as the fourth
            // argument. Once this line runs, every member assigned in this constructor holds its
            // descriptor.
            WebView = new OpenPanelVO(GamePathConfig.UIPrefabAssetPath + "UIWebView.prefab",new string[]{
				GamePathConfig.UIPrefabAssetPath+"UIWebView.prefab",
			}, LayerType.TypeAlert, true, ResourceBarType.kong, 0, false, false,true,false,false);
        }
    }
}
