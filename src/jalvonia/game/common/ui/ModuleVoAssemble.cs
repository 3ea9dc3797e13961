/*
 * Declares one shared, read-only OpenPanelVO for each UI panel, so callers can name a panel by
 * field instead of repeating its resource string; all of them are built when the class is first
 * initialized. Most entries pass a single slash-separated path. Some also pass a sequence or an
 * array of other entries from this class, so one object such as Mask or mainLoading is referenced
 * by many panels. A few pass only an array, and one passes a path plus a second string. C# runs
 * the static initializers of one declaration in textual order, so any field listed inside another
 * entry must be declared above it, or that array receives null.
 */
namespace jalvonia.game.common.ui
{
    using System.Linq;
    using UnityEngine;
    using jalvonia.game.common.ui.model;

    /// <summary>
    /// 模块VO集合
    /// </summary>
    public partial class ModuleVoAssemble
    {
        /// <summary>
        /// 返回切屏界面
        /// </summary>
        public static readonly OpenPanelVO Comeback = new OpenPanelVO("driftCanvas/comeback");
        /// <summary>
        /// Mask is listed inside GameMain, DailyDriftEntrance, teamFlairLevelUpView, the
        /// teamCustoms entries and all but one guild entry, so it must stay above every one of
        /// them. Its initializer should also stay in this partial declaration. C# fixes the order
        /// of static initializers only within one declaration, so a field moved into another part
        /// could still be null when these arrays are built.
        /// </summary>
        public static readonly OpenPanelVO Mask = new OpenPanelVO("commonMask/maskPrefab");
        /// <summary>
        /// BlurBg appears inside GameMain and DailyDriftEntrance, and both sit below it, which
        /// keeps their arrays free of null. Readonly only stops the field from being reassigned; it
        /// does not stop changes to the object that every referencing entry shares.
        /// </summary>
        public static readonly OpenPanelVO BlurBg = new OpenPanelVO("FullScreenFXBlur");
        /// <summary>
        /// MainResource is shared by more entries than most: GameMain and ladderBattle through
        /// their queries, the two guild red packet entries, teamFlairView, dailyGodnessView and
        /// DailyDriftEntrance. Any reordering must keep it above all seven, or those entries would
        /// capture null in its place.
        /// </summary>
        public static readonly OpenPanelVO MainResource = new OpenPanelVO("common/commonResource");
        /// <summary>
        /// ServiceLoading is referenced only from Battle's list, so its one ordering rule is to
        /// stay above Battle.
        /// </summary>
        public static readonly OpenPanelVO ServiceLoading = new OpenPanelVO("common/serverLoading");
        /// <summary>
        /// FlowerLoading, like ServiceLoading, is used only by Battle's list, and it comes from the
        /// same common folder as MainResource and ReconnectPanel.
        /// </summary>
        public static readonly OpenPanelVO FlowerLoading = new OpenPanelVO("common/flowerLoading");
        /// <summary>
        /// FpsShow is listed by Battle, swimmingBattle, teamFlairView, dailyGodnessView,
        /// teamFlairLevelUpView, the teamCustoms entries and every guild entry. It must therefore
        /// stay above all of them; moving it lower would leave null in each of those arrays.
        /// </summary>
        public static readonly OpenPanelVO FpsShow = new OpenPanelVO("home/fpsShowPrefab");
        /// <summary>
        /// ReconnectPanel is used only in Battle's list, and Battle is the only entry that gathers
        /// it together with the two loading entries above.
        /// </summary>
        public static readonly OpenPanelVO ReconnectPanel = new OpenPanelVO("common/reconnectPanel");
        /// <summary>
        /// FightPowerChangePanel is also listed only by Battle; its path sits in the base folder,
        /// alongside addGoldDialog, addPhyDialog and userInfoDialog further down.
        /// </summary>
        public static readonly OpenPanelVO FightPowerChangePanel = new OpenPanelVO("base/fightPowerChangePanel");
        /// <summary>
        /// GameLogin shares the login folder with setNameView and selectServer, which are declared
        /// far below and do not depend on it.
        /// </summary>
        public static readonly OpenPanelVO GameLogin = new OpenPanelVO("login/prefab");
        /// <summary>
        /// VersionsUpdateInform, BattleNumberEditor and GameLogin all end in /prefab, so only the
        /// folder segment (inform, editor, login) tells the three paths apart.
        /// </summary>
        public static readonly OpenPanelVO VersionsUpdateInform = new OpenPanelVO("inform/prefab");
        /// <summary>
        /// Nothing in this declaration lists BattleNumberEditor, so it carries no ordering
        /// constraint and can be moved within the declaration without affecting other initializers.
        /// </summary>
        public static readonly OpenPanelVO BattleNumberEditor = new OpenPanelVO("editor/prefab");
        /// <summary>
        /// The query runs over a three-element array filled here with the current values of Mask,
        /// BlurBg and MainResource. It projects each value through the constructor that takes an
        /// OpenPanelVO, so GameMain receives new objects built from those entries rather than the
        /// shared fields. Select is deferred: the array contents are fixed now, but each new
        /// OpenPanelVO(e) is created only when the resulting sequence is enumerated.
        /// </summary>
        public static readonly OpenPanelVO GameMain = new OpenPanelVO("main/prefab",
                from e in new[]{
                    Mask, BlurBg, MainResource
                }
                select new OpenPanelVO(e));
        /// <summary>
        /// mainLoading is declared here, ahead of ladderBattle, swimmingBattle, every guild entry,
        /// teamFlairLevelUpView and the teamCustoms entries that list it. It must stay above all of
        /// them; its path is in the main folder, not the battle folder used by the other loading
        /// entries.
        /// </summary>
        public static readonly OpenPanelVO mainLoading = new OpenPanelVO("main/loading");

        /// <summary>
        /// Embattle is a plain path entry that nothing else here lists. ladderEmbattle further down
        /// uses a different path in the ladder folder, so the two are unrelated objects.
        /// </summary>
        public static readonly OpenPanelVO Embattle = new OpenPanelVO("battle/embattle");


        //银河战争模块
        public static readonly OpenPanelVO Battle = new OpenPanelVO(
                 "battle/prefab",
                 from e in new[]{
                    Comeback, ServiceLoading, FlowerLoading, FpsShow, ReconnectPanel, FightPowerChangePanel
                }
                 select new OpenPanelVO(e));
        /// <summary>
        /// This uses the same query pattern as GameMain, over MainResource, Comeback and
        /// mainLoading. All three are declared above, which is what keeps the array free of nulls.
        /// Each element becomes a new OpenPanelVO when the sequence is enumerated, so ladderBattle
        /// never holds the shared Comeback object itself. swimmingBattle differs: it passes its
        /// array of shared objects directly.
        /// </summary>
        public static readonly OpenPanelVO ladderBattle = new OpenPanelVO("battle/ladder",
                 from e in new[] {
                    MainResource,Comeback,mainLoading
                }
                 select new OpenPanelVO(e));//积分赛战斗面板
        /// <summary>
        /// HeroIntro's path is a bare name with no folder. gameOver, BlurBg and several teamFlair
        /// and daily entries below use the same bare form, and each string is passed exactly as
        /// written.
        /// </summary>
        public static readonly OpenPanelVO HeroIntro = new OpenPanelVO("uiStory"); //图鉴预览界面
        /// <summary>
        /// BattleResultWinner and BattleResultShow point at two different resources, battleReward
        /// and battleReward2. Only the trailing 2 separates them, so editing either string needs
        /// care to keep them distinct.
        /// </summary>
        public static readonly OpenPanelVO BattleResultWinner = new OpenPanelVO("battle/battleReward");
        /// <summary>
        /// BattleResultLose uses the defeated resource in the same battle folder. Nothing in this
        /// declaration lists any of the three result entries, so they carry no ordering constraint.
        /// </summary>
        public static readonly OpenPanelVO BattleResultLose = new OpenPanelVO("battle/defeated");
        public static readonly OpenPanelVO BattleResultShow = new OpenPanelVO("battle/battleReward2");
        /// <summary>
        /// ladderLoading is a standalone entry and is not part of ladderBattle's list, which takes
        /// mainLoading instead.
        /// </summary>
        public static readonly OpenPanelVO ladderLoading = new OpenPanelVO("battle/ladderLoading");
        /// <summary>
        /// Loading is not used by Battle's list either; Battle takes ServiceLoading and
        /// FlowerLoading from the common folder.
        /// </summary>
        public static readonly OpenPanelVO Loading = new OpenPanelVO("battle/loading");
        /// <summary>
        /// DemonstrationLoading is another standalone battle-folder loading entry. None of the
        /// battle-folder loading fields is listed by another entry here.
        /// </summary>
        public static readonly OpenPanelVO DemonstrationLoading = new OpenPanelVO("battle/demonstrationLoading");
        public static readonly OpenPanelVO ladderFinish = new OpenPanelVO("battle/ladderResult");  //积分赛结算界面
        public static readonly OpenPanelVO PVPLoading = new OpenPanelVO("battle/PVPLoading");  // PVP的Loading
        public static readonly OpenPanelVO PVTLoading = new OpenPanelVO("battle/PVTLoading");  // PVT的Loading
        /// <summary>
        /// gameOver takes a bare path with no folder, like HeroIntro.
        /// </summary>
        public static readonly OpenPanelVO gameOver = new OpenPanelVO("gameOver");  // 游戏结束


        /// <summary>
        /// Hero's path ends in /prefab, the same pattern as GameLogin, GameMain, Battle and
        /// chapter. The folder segment is the only part that distinguishes these resources.
        /// </summary>
        public static readonly OpenPanelVO Hero = new OpenPanelVO("hero/prefab");

        /// <summary>
        /// The hero popups from GeneLevel to BoPian each pass a single path in the hero folder.
        /// None of them is listed by another entry, so their order carries no meaning.
        /// </summary>
        public static readonly OpenPanelVO GeneLevel = new OpenPanelVO("hero/skillPopup");
        public static readonly OpenPanelVO GeneBuy = new OpenPanelVO("hero/unlockSkillPopup");
        /// <summary>
        /// LitreStarSucceed and LitreQualitySucceed use starSucceedPopup and qualitySucceedPopup.
        /// The field names and file names do not match word for word, so search by the string when
        /// tracing which resource a field opens.
        /// </summary>
        public static readonly OpenPanelVO LitreStarSucceed = new OpenPanelVO("hero/starSucceedPopup");
        public static readonly OpenPanelVO GeneUnlockInfo = new OpenPanelVO("hero/unlockSkillInfoPopup");
        /// <summary>
        /// BuffUnlockInfo is the only entry in this hero popup group whose resource name does not
        /// end in Popup.
        /// </summary>
        public static readonly OpenPanelVO BuffUnlockInfo = new OpenPanelVO("hero/buffUnlockInfo");
        public static readonly OpenPanelVO LitreQualitySucceed = new OpenPanelVO("hero/qualitySucceedPopup");
        public static readonly OpenPanelVO BoPian = new OpenPanelVO("hero/equipBoPianPopup");
        //章节
        public static readonly OpenPanelVO chapter = new OpenPanelVO(
               "chapter/prefab");
        /// <summary>
        /// Each chapter entry from here down splits the constructor call over two lines but still
        /// passes just one path string.
        /// </summary>
        public static readonly OpenPanelVO newChapterClose = new OpenPanelVO(
                "chapter/newChapterClose");
        /// <summary>
        /// newChapterOpen's resource is openNewChapter, with the words in a different order from
        /// the field name. normalChapterOpen further down follows the same open-first form, with
        /// openNormalChapter.
        /// </summary>
        public static readonly OpenPanelVO newChapterOpen = new OpenPanelVO(
                "chapter/openNewChapter"); 
        /// <summary>
        /// This is the only string in the class holding two slash paths joined by a colon,
        /// chapter/emLevelBoxView and chapter/prefab. It is passed whole as one argument to the
        /// single-string constructor, like every other plain entry.
        /// </summary>
        public static readonly OpenPanelVO emLevelBoxView = new OpenPanelVO(
                "chapter/emLevelBoxView:chapter/prefab");
        /// <summary>
        /// LevelInfo, hardLevelInfo and emLevelInfo are three separate chapter resources; only the
        /// prefix of the file name separates them.
        /// </summary>
        public static readonly OpenPanelVO LevelInfo = new OpenPanelVO(
                "chapter/levelInfo");
        public static readonly OpenPanelVO MopUp = new OpenPanelVO(
                "chapter/mopUp"); 
        /// <summary>
        /// chapterAward and levelBoxAward are separate chapter resources. emLevelBoxView above is
        /// the only chapter entry whose string carries a second path.
        /// </summary>
        public static readonly OpenPanelVO chapterAward = new OpenPanelVO(
                "chapter/chapterAward"); 
        public static readonly OpenPanelVO levelBoxAward = new OpenPanelVO(
                "chapter/levelBoxAward"); 
        /// <summary>
        /// worldMap passes the same string as chapter, chapter/prefab, yet each field is its own
        /// instance created by a separate new expression.
        /// </summary>
        public static readonly OpenPanelVO worldMap = new OpenPanelVO(
                "chapter/prefab");
        public static readonly OpenPanelVO chapterInfo = new OpenPanelVO(
                "chapter/chapterInfo");
        /// <summary>
        /// hardLevelInfo sits next to hardLevelBuyNum, whose resource segment is bugHardLevelNum.
        /// The string is what reaches the constructor, whatever the field is called.
        /// </summary>
        public static readonly OpenPanelVO hardLevelInfo = new OpenPanelVO(
                "chapter/hardLevelInfo");
        public static readonly OpenPanelVO hardLevelBuyNum = new OpenPanelVO(
                "chapter/bugHardLevelNum");
        /// <summary>
        /// emLevelInfo and emLevelBoxView share the em prefix, but only emLevelBoxView uses the
        /// colon form.
        /// </summary>
        public static readonly OpenPanelVO emLevelInfo = new OpenPanelVO(
                "chapter/emLevelInfo");
        /// <summary>
        /// normalChapterOpen mirrors newChapterOpen: its resource starts with open
        /// (openNormalChapter), while the field name puts that word last.
        /// </summary>
        public static readonly OpenPanelVO normalChapterOpen = new OpenPanelVO(
                "chapter/openNormalChapter");




        // 英雄界面
        public static readonly OpenPanelVO heroMsgView = new OpenPanelVO(
                "hero/heroMsgView");
        // 英雄装备更换界面
        public static readonly OpenPanelVO UIHeroEquipPopupPrefab = new OpenPanelVO(
            "hero/equipPopup");
        // 抽卡详细界面
        public static readonly OpenPanelVO cardDetailView = new OpenPanelVO(
                "drawCard/cardDetailView");
        // 图鉴总览界面
        public static readonly OpenPanelVO cardLibrary = new OpenPanelVO(
                "drawCard/cardLibraryView");
        // 更换英雄界面
        public static readonly OpenPanelVO CardChangeNew = new OpenPanelVO(
                "hero/CardChangeNew");
        // 抽卡界面
        public static readonly OpenPanelVO drawCard = new OpenPanelVO(
                "drawCard/drawCardView");
        // 抽卡获卡界面
        public static readonly OpenPanelVO drawCardRes = new OpenPanelVO(
                "drawCard/drawCardResView");
        // 抽卡结果界面
        public static readonly OpenPanelVO drawCardShowHero = new OpenPanelVO(
                "drawCard/drawHero");
        // 抽卡转为灵魂结果界面
        public static readonly OpenPanelVO drawCardSoulAward = new OpenPanelVO(
                "drawCard/drawCardSoulAward");
        // 免费抽卡界面
        public static readonly OpenPanelVO randomCard = new OpenPanelVO(
                "drawCard/randomCard");
        // 灵魂点数界面
        public static readonly OpenPanelVO soulCard = new OpenPanelVO(
                "drawCard/soulCard");
        // 赢取英雄界面
        public static readonly OpenPanelVO drawHero = new OpenPanelVO(
                "drawCard/drawHero");
        // 获取物品界面
        public static readonly OpenPanelVO acquireGoods = new OpenPanelVO(
                "common/acquireGoods");
        // 获取物品分享面板界面
        public static readonly OpenPanelVO acquireGoodsShare = new OpenPanelVO(
                "common/acquireGoodsShare");

        // 对话界面
        public static readonly OpenPanelVO battlePlotView = new OpenPanelVO(
                "battle/battlePlotView");
        // 对话界面
        public static readonly OpenPanelVO commonDialog = new OpenPanelVO(
                "common/commonDialog");
        // 换肤对话框
        public static readonly OpenPanelVO textureChangeDialog = new OpenPanelVO(
                "common/textureChangeDialog");
        // 暂停界面
        public static readonly OpenPanelVO battlePauseView = new OpenPanelVO(
                "battle/battlePauseView");
        // 兑换金币界面
        public static readonly OpenPanelVO addGoldDialog = new OpenPanelVO(
                "base/addGoldDialog");
        // 兑换二次确认界面
        public static readonly OpenPanelVO addGoldConfirmDialog = new OpenPanelVO(
                "base/addGoldConfirmDialog");
        // 兑换体力界面
        public static readonly OpenPanelVO addPhyDialog = new OpenPanelVO(
                "base/addPhyDialog");
        // 用户升级弹窗
        public static readonly OpenPanelVO userUpGradeDialog = new OpenPanelVO(
                "base/useUpgradeDialog");
        // 装备界面
        public static readonly OpenPanelVO equipView = new OpenPanelVO(
                "equip/equipView");
        // 装备材料购买界面
        public static readonly OpenPanelVO buyMaterialView = new OpenPanelVO(
                "equip/buyMaterialView");
        // 装备进阶确认界面
        public static readonly OpenPanelVO equipUpgradeDialog = new OpenPanelVO(
                "equip/equipUpgradeDialog");
        // 装备觉醒确认界面
        public static readonly OpenPanelVO equipAwakenDialog = new OpenPanelVO(
                "equip/equipAwakenDialog");
        // 装备预览界面
        public static readonly OpenPanelVO equipExLookUpView = new OpenPanelVO(
                "equip/equipExLookUpView");
        // 用户信息界面
        public static readonly OpenPanelVO userInfoDialog = new OpenPanelVO(
                "base/userInfoDialog");
        // 时装更换相关界面
        public static readonly OpenPanelVO fashionView = new OpenPanelVO(
                "base/fashionView");
        /// <summary>
        /// fashionBuyView and fashionShowView share the base folder with fashionView but point at
        /// Popup resources. The View suffix on the field name does not reflect the file name.
        /// </summary>
        public static readonly OpenPanelVO fashionBuyView = new OpenPanelVO(
                "base/fashionBuyPopup");
        public static readonly OpenPanelVO fashionShowView = new OpenPanelVO(
                "base/fashionShowPopup");
        /// <summary>
        /// The three userInfoChange entries are plain base-folder paths. Each resource name drops
        /// the userInfo part that the field name carries, for example changeHeadIconView for
        /// userInfoChangeHeadIconView.
        /// </summary>
        public static readonly OpenPanelVO userInfoChangeHeadIconView = new OpenPanelVO(
                "base/changeHeadIconView");
        public static readonly OpenPanelVO userInfoChangeSignatureView = new OpenPanelVO(
                "base/changeSignatureView");
        public static readonly OpenPanelVO userInfoChangeNickNameView = new OpenPanelVO(
                "base/changeNickNameView");
        /// <summary>
        /// The three settings entries end in Pop in the field name, while their resources end in
        /// View. pushView, used by userPushSettingsPop, also drops the word Setting.
        /// </summary>
        public static readonly OpenPanelVO userVipSettingsPop = new OpenPanelVO(
                "base/VIPSettingView");
        public static readonly OpenPanelVO userNoticeSettingsPop = new OpenPanelVO(
                "base/noticeSettingView");
        public static readonly OpenPanelVO userPushSettingsPop = new OpenPanelVO(
                "base/pushView");

        // 背包界面
        public static readonly OpenPanelVO bagView = new OpenPanelVO(
                "bag/bagView");
        // 合成界面
        public static readonly OpenPanelVO bagCompose = new OpenPanelVO(
                "bag/composeView");


        // 竞技场界面
        public static readonly OpenPanelVO arenaView = new OpenPanelVO(
                "arena/arenaView");
        // 自动领取奖励
        public static readonly OpenPanelVO autoAward = new OpenPanelVO(
                "arena/autoAward");
        // 日志界面
        public static readonly OpenPanelVO battleLog = new OpenPanelVO(
                "arena/battleLog");
        // 积分奖励界面
        public static readonly OpenPanelVO battleIntegral = new OpenPanelVO(
                "arena/battleIntegral");
        // 排名奖励界面
        public static readonly OpenPanelVO arenaAward = new OpenPanelVO(
                "arena/arenaAward");
        // 排名说明界面
        public static readonly OpenPanelVO arenaRule = new OpenPanelVO(
                "arena/arenaRule");
        // 购买挑战次数界面
        public static readonly OpenPanelVO arenaBuyNum = new OpenPanelVO(
                "arena/arenaBuyNum");
        // 购买刷新次数界面
        public static readonly OpenPanelVO arenafreshNum = new OpenPanelVO(
                "arena/arenafreshNum");
        // 竞技场结算主界面
        public static readonly OpenPanelVO arenaMainDetial = new OpenPanelVO(
                "arena/arenaMainDetial");
        // 清除CD界面
        public static readonly OpenPanelVO arenaClearFightCd = new OpenPanelVO(
                "arena/arenaClearFightCd");
        // 更改arena玩家信息界面
        public static readonly OpenPanelVO arenaChangeInfo = new OpenPanelVO(
                "arena/changeInfo");
        // 战斗胜利结算
        public static readonly OpenPanelVO arenaBattleWinner = new OpenPanelVO(
                "arena/battleSettlement");
        // 跳过竞技场界面
        public static readonly OpenPanelVO arenaSkipView = new OpenPanelVO(
                "arena/arenaSkipView");


        // 日常活动进入界面
        public static readonly OpenPanelVO dailyActivitySelect = new OpenPanelVO(
                "dailyActivity/dailyActivitySelect");
        // 日常活动
        public static readonly OpenPanelVO dailyActivityGold = new OpenPanelVO(
                "dailyActivity/dailyActivityGold");
        // 日常活动
        public static readonly OpenPanelVO dailyActivityExp = new OpenPanelVO(
                "dailyActivity/dailyActivityExp");
        // 通宝挑战结束界面
        public static readonly OpenPanelVO dailyActivityGoldFinish = new OpenPanelVO(
                "dailyActivity/dailyActivityGoldFinish");


        //天梯赛界面
        public static readonly OpenPanelVO ladderMain = new OpenPanelVO("ladder/ladderMain");  //天梯赛主界面
        /// <summary>
        /// Every ladder entry here is a one-line plain path in the ladder folder. None of these
        /// fields is listed by another entry, so the group can be reordered freely.
        /// </summary>
        public static readonly OpenPanelVO ladderRule = new OpenPanelVO("ladder/ladderRule");  //天梯赛规则界面
        public static readonly OpenPanelVO ladderSignUp = new OpenPanelVO("ladder/ladderSignUp");  //天梯赛报名界面
        public static readonly OpenPanelVO ladderEmbattle = new OpenPanelVO("ladder/ladderEmbattle");  //天梯赛阵型选择界面
        /// <summary>
        /// ladderLineUp passes the same string as ladderSignUp, ladder/ladderSignUp. It is still a
        /// separate instance, created by its own new expression.
        /// </summary>
        public static readonly OpenPanelVO ladderLineUp = new OpenPanelVO("ladder/ladderSignUp");  //天梯赛我的阵型界面
        /// <summary>
        /// The ladderWarning entries name their resource exactly after the field, so the field and
        /// path stay in step for this group.
        /// </summary>
        public static readonly OpenPanelVO ladderWarningBuyVIP6 = new OpenPanelVO("ladder/ladderWarningBuyVIP6");  //天梯赛VIP6警告
        public static readonly OpenPanelVO ladderWarningLessThan10 = new OpenPanelVO("ladder/ladderWarningLessThan10");  //天梯赛10人以下警告
        public static readonly OpenPanelVO ladderWarningConfirmSignUp = new OpenPanelVO("ladder/ladderWarningConfirmSignUp");  //天梯赛报名确认警告
        public static readonly OpenPanelVO ladderShowDWARule = new OpenPanelVO("ladder/ladderShowDWARule");  //天梯赛战力排名奖励说明
        public static readonly OpenPanelVO ladderWarningNoHeroSelected = new OpenPanelVO("ladder/ladderWarningNoHeroSelected");  //天梯赛未选择任何英雄就确定警告
        /// <summary>
        /// ladderSaiCheng's resource segment is ladderCheng, not the field name; look up the string
        /// when matching this field to its asset.
        /// </summary>
        public static readonly OpenPanelVO ladderSaiCheng = new OpenPanelVO("ladder/ladderCheng");  //天梯赛赛程界面
        public static readonly OpenPanelVO ladderBet = new OpenPanelVO("ladder/ladderBet");  //天梯赛竞猜面板


        // 日常活动
        public static readonly OpenPanelVO dailyActivityMain = new OpenPanelVO(
                "dailyActivity/dailyActivityMain");
        //精灵大乱斗
        public static readonly OpenPanelVO swimmingBattle = new OpenPanelVO(
           new[] {
                 Comeback,mainLoading,FpsShow
           });
        /// <summary>
        /// These four spell the path from prefab/ui/ onward, unlike the short battle/ paths used
        /// earlier, and the strings are passed as written so both forms coexist. swimmingBattle
        /// just above has no path of its own and takes the shared Comeback, mainLoading and FpsShow
        /// objects as an array; these four are not in that array.
        /// </summary>
        public static readonly OpenPanelVO  SwimmingSelect = new OpenPanelVO("prefab/ui/battle/swimmingSelect");          //大乱斗选择英雄
        public static readonly OpenPanelVO  SwimmingStart = new OpenPanelVO("prefab/ui/battle/swimmingStart");                    //大乱斗开始加光环
        public static readonly OpenPanelVO  SwimmingFinish = new OpenPanelVO("prefab/ui/battle/swimmingFinish");                 //大乱斗局内结束界面
        public static readonly OpenPanelVO  SwimmingRank = new OpenPanelVO("prefab/ui/battle/SwimmingRank");                         //显示排名

        // 挑战评级
        public static readonly OpenPanelVO activityGrade = new OpenPanelVO(
                "dailyActivity/activityGrade");
        // 扬帆起航 试炼结算
        public static readonly OpenPanelVO driftSettlement = new OpenPanelVO(
            "dailyActivity/driftSettlement");
        // 试炼之塔 玩法主界面
        public static readonly OpenPanelVO TrialMain = new OpenPanelVO("dailyActivity/trialMain");
        // 试炼之塔 活动规则界面
        public static readonly OpenPanelVO TrialRule = new OpenPanelVO("dailyActivity/trialRule");
        // 试炼之塔 奖励查看界面
        public static readonly OpenPanelVO TrialAward = new OpenPanelVO("dailyActivity/trialAward");
        // 试炼之塔 难度选择界面
        public static readonly OpenPanelVO TrialSelectDifficult = new OpenPanelVO("dailyActivity/trialSelectDifficult");
        // 试炼之塔 参战佣兵选择界面
        public static readonly OpenPanelVO TrialSelectHero = new OpenPanelVO("dailyActivity/trialSelectAlly");
        // 试炼之塔 购买buff
        public static readonly OpenPanelVO TrialBuyBuff = new OpenPanelVO("dailyActivity/trialBuyBuff");
        // 试炼之塔 灵感说明
        public static readonly OpenPanelVO TrialBuyBuffTip = new OpenPanelVO("dailyActivity/trialBuyBuffTip");
        // 试炼之塔 开箱子
        public static readonly OpenPanelVO TrialOpenBox = new OpenPanelVO("dailyActivity/trialBoxGift");
        // 试炼之塔 排行榜界面
        public static readonly OpenPanelVO TrialRank = new OpenPanelVO("dailyActivity/trialRank");
        // 试炼之塔 关卡内战斗界面
        public static readonly OpenPanelVO TrialBattleView = new OpenPanelVO("dailyActivity/trialBattleView");
        // 试炼之塔 排行榜详情界面
        public static readonly OpenPanelVO TrialRankDetail = new OpenPanelVO("dailyActivity/trialRankDetail");
        // 试炼之塔 扫荡界面
        public static readonly OpenPanelVO TrialJump = new OpenPanelVO("dailyActivity/jumpPopup");
        // 试炼之塔 一键扫荡界面
        public static readonly OpenPanelVO TrialOneKeyJump = new OpenPanelVO("dailyActivity/onceJumpPopup");
        // 试炼之塔 一键领取奖励界面
        public static readonly OpenPanelVO TrialOneKeyGetAward = new OpenPanelVO("dailyActivity/oneKeyBoxGift");
        // 试炼之塔 一键购买BUFF界面
        public static readonly OpenPanelVO TrialOneKeyBuyBuff = new OpenPanelVO("dailyActivity/trialOneKeyBuyBuff");
        // 试炼之塔 一键开箱界面
        public static readonly OpenPanelVO TrialOneKeyOpenBox = new OpenPanelVO("dailyActivity/oneKeyTrialBoxGift");
        // 试炼之塔 职业技能界面
        public static readonly OpenPanelVO TrianSkill = new OpenPanelVO("dailyActivity/trialSkillView");
        // 试炼之塔 通用技能tips
        public static readonly OpenPanelVO TrianSkillCommonSkillTip = new OpenPanelVO("dailyActivity/commonSkillTip");
        // 试炼之塔 技能升级
        public static readonly OpenPanelVO TrianSkillLevelUp = new OpenPanelVO("dailyActivity/trialSkillLevelUp");
        // 材料学习
        public static readonly OpenPanelVO MaterilArtSutdy = new OpenPanelVO("dailyActivity/materialExtract");
        // 日常活动通用剧情界面
        public static readonly OpenPanelVO avgView = new OpenPanelVO("dailyActivity/avgView");


        // 公会列表界面
        public static readonly OpenPanelVO guildListView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 创建公会界面
        public static readonly OpenPanelVO guildCreateView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });

        // 公会详情界面
        public static readonly OpenPanelVO guildDetailView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会信息界面
        public static readonly OpenPanelVO guildInfolView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会招募界面
        public static readonly OpenPanelVO guildRecruitView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会申请限制界面
        public static readonly OpenPanelVO guildApplyLimitView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会成员详情
        public static readonly OpenPanelVO guildIntrantInfoView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会徽章
        public static readonly OpenPanelVO guildBadgeView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会成员详情
        public static readonly OpenPanelVO guildMBRDetailsView = new OpenPanelVO(
            new[] {
                Comeback,mainLoading,FpsShow,Mask
            });
        // 公会改名
        public static readonly OpenPanelVO guildChangeGuildNamePop = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会弹劾
        public static readonly OpenPanelVO guildImpeachmentView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });

        // 公会场景界面
        public static readonly OpenPanelVO guildSceneView = new OpenPanelVO(new[] {
            Comeback, FpsShow, mainLoading, Mask
        });


        // 公会公告界面
        public static readonly OpenPanelVO guildNotice = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会捐献界面
        public static readonly OpenPanelVO guildContributeBox = new OpenPanelVO(
           new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会捐献Tips界面
        public static readonly OpenPanelVO guildContributeTips = new OpenPanelVO(
          new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        // 公会寻宝BOSS战界面
        public static readonly OpenPanelVO guildTreasureHuntBossView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会寻宝BOSS战胜利界面
        public static readonly OpenPanelVO guildTreasureBossWinView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会寻宝信息界面
        public static readonly OpenPanelVO guildTreasureHuntInfo = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会寻宝英雄选择界面
        public static readonly OpenPanelVO guildTreasureChooseHero = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会技能界面
        public static readonly OpenPanelVO guildSkillView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 寻宝场景界面
        public static readonly OpenPanelVO guildTreasureScene = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading
        });
        // 公会训练界面
        public static readonly OpenPanelVO guildTrainCenter = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会训练结算界面
        public static readonly OpenPanelVO guildTrainningSettledView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 加速好友列表界面
        public static readonly OpenPanelVO guildAccelerateFriendView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        
        // 公会抽奖界面
        public static readonly OpenPanelVO guildLotteryView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会抽奖排名界面
        public static readonly OpenPanelVO guildLotteryRank = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会战界面
        public static readonly OpenPanelVO guildBattleView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会战阵型选择界面
        public static readonly OpenPanelVO guildBattleRuleView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会战战报面板
        public static readonly OpenPanelVO guildBattleReportView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会战最终结算面板
        public static readonly OpenPanelVO guildBattleFinishView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        // 公会战赛季冠军结算面板
        public static readonly OpenPanelVO guildBattleSeasonAwardView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        // 公会战阵型查看
        public static readonly OpenPanelVO guildBattleLineUpView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        // 公会交易界面
        public static readonly OpenPanelVO guildExchangeAskForView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会交易界面
        public static readonly OpenPanelVO guildExchangeGetView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        /**军团战预览报告*/
        public static readonly OpenPanelVO guildBattleCheckView = new OpenPanelVO(
         new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        /**进度列表*/
        public static readonly OpenPanelVO guildBattleProgressView = new OpenPanelVO(
         new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        /// <summary>
        /// Like the guild entries above, this passes no path, only an array that reuses the shared
        /// Comeback, FpsShow, mainLoading and Mask objects. A new array is built for each field,
        /// but the objects inside are the same four instances across all of them.
        /// </summary>
        public static readonly OpenPanelVO guildBossBeClearRankView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        /// <summary>
        /// guildBossDamageRankView repeats the same four-object array. Because each field builds
        /// its own array, replacing an element in one guild entry's initializer does not change
        /// another's, but the listed objects themselves are still shared.
        /// </summary>
        public static readonly OpenPanelVO guildBossDamageRankView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        /// <summary>
        /// The boss entries list Comeback, FpsShow, mainLoading, Mask in that order, as the
        /// treasure and battle guild entries do. Keep that order when copying an entry, since the
        /// array is passed exactly as built.
        /// </summary>
        public static readonly OpenPanelVO guildBossMemberProgressView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        /// <summary>
        /// Mask is the last element in every boss entry. guildTreasureScene, higher up, is the only
        /// guild entry that leaves Mask out.
        /// </summary>
        public static readonly OpenPanelVO guildBossAllocationLogView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        /// <summary>
        /// guildBossMainView has the same arguments as the other boss entries. With no path string,
        /// the constructor arguments alone do not tell it apart from guildBossRuleView or
        /// guildBossFightView; only the field differs.
        /// </summary>
        public static readonly OpenPanelVO guildBossMainView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        public static readonly OpenPanelVO guildBossRuleView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        public static readonly OpenPanelVO guildBossFightView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        /// <summary>
        /// guildBossMopUpView ends the run of boss entries that have no comment of their own.
        /// guildBossBattleSettlement below uses the identical array.
        /// </summary>
        public static readonly OpenPanelVO guildBossMopUpView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        // 公会BOSS战斗结算
        public static readonly OpenPanelVO guildBossBattleSettlement = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        /// <summary>
        /// guildPositionAwardView lists Comeback, mainLoading, FpsShow, Mask, the order used by the
        /// guild list, create and detail entries near the top rather than the boss entries' order.
        /// </summary>
        public static readonly OpenPanelVO guildPositionAwardView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        //公会兑换界面
        public static readonly OpenPanelVO shopGuildExploitView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        //公会兑换界面
        public static readonly OpenPanelVO shopGuildTradeView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        /// <summary>
        /// guildRedPacketEnterView and guildRedPacketMainView are the only guild entries whose
        /// array includes MainResource, placed first ahead of the usual four. All five objects are
        /// declared near the top, so the array is free of nulls.
        /// </summary>
        public static readonly OpenPanelVO guildRedPacketEnterView = new OpenPanelVO(
        new[] {
            MainResource,Comeback, FpsShow, mainLoading, Mask
        });


        /// <summary>
        /// guildRedPacketMainView repeats the five-object array of guildRedPacketEnterView, with
        /// MainResource first.
        /// </summary>
        public static readonly OpenPanelVO guildRedPacketMainView = new OpenPanelVO(
        new[] {
            MainResource,Comeback, FpsShow, mainLoading, Mask
        });

        /// <summary>
        /// The red packet rank and select entries drop MainResource and fall back to the
        /// four-object array used by the other guild entries.
        /// </summary>
        public static readonly OpenPanelVO guildRedPacketPlayerRank = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        public static readonly OpenPanelVO guildSendRedPacketRank= new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });
        public static readonly OpenPanelVO guildRedPacketSelectView = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });

        //通用的loadingUI
        public static readonly OpenPanelVO uiLoadingView = new OpenPanelVO("loading/UILoadingPrefab");
        //通用的loadingUI（不需要垃圾回收）
        public static readonly OpenPanelVO uiLoadingNoGcView = new OpenPanelVO("loading/UILoadingNoGCPrefab");
        //剧情loading界面
        public static readonly OpenPanelVO uiAvgLoadingView = new OpenPanelVO("prefab/ui/avgloading/UIAvgLoadingPrefab");
        // 公会改公告文字界面
        public static readonly OpenPanelVO guildChangeTextPanel = new OpenPanelVO(
        new[] {
            Comeback, FpsShow, mainLoading, Mask
        });


        // 新版商店的初始化界面
        public static readonly OpenPanelVO shopBasicView = new OpenPanelVO(
                "shop/mysteryShopView");
        // 新版商店的高级界面
        public static readonly OpenPanelVO shopHighLevelView = new OpenPanelVO(
                "shop/highShopView");
        // 新版商店的兑换界面
        public static readonly OpenPanelVO shopDWAView = new OpenPanelVO(
                "shop/arenaShopView");
        // 物品详情界面
        public static readonly OpenPanelVO shopGoodsDetail = new OpenPanelVO(
                "shop/goodsDetailView");
        // 授权弹窗
        public static readonly OpenPanelVO shopRefreshAuthorization = new OpenPanelVO(
                "shop/refreshAuthorizationDialog");
        // Tips View
        public static readonly OpenPanelVO shopTipsView = new OpenPanelVO(
                "shop/shopTipsView");
        // 出售装备 通用界面
        public static readonly OpenPanelVO SellGoodsView = new OpenPanelVO(
                "shop/SellGoodsView");
        // 绿色指引按钮
        public static readonly OpenPanelVO ShopGreenGuideView = new OpenPanelVO(
                "common/guide/greenGuide");

        // 主界面布阵界面
        public static readonly OpenPanelVO teamFlairView = new OpenPanelVO(
            new[] {
                new OpenPanelVO("uiTeamBattlePositionArrangementPopup"),
                MainResource,FpsShow
                }
            );
        // 英雄布阵重置界面
        public static readonly OpenPanelVO teamFlairResetView = new OpenPanelVO(
            new[] {
                new OpenPanelVO("uiTeamBattlePositionResetPopup"),
                }
            );
        // 布阵位置等级相关
        public static readonly OpenPanelVO teamFlairLevelUpView = new OpenPanelVO(
            new[] {
                 Comeback,mainLoading,FpsShow,Mask
            });
        /// <summary>
        /// teamFlairLevelMaxView wraps one freshly created OpenPanelVO with a bare path in a
        /// single-element array. That inner object is reachable only through this entry.
        /// teamFlairLevelUpView, just above, instead uses the four shared guild-style objects.
        /// </summary>
        public static readonly OpenPanelVO teamFlairLevelMaxView = new OpenPanelVO(
             new[] {
                new OpenPanelVO("uiTeamBattlePositionLevelMaxPopup"),
                }
            );
        /// <summary>
        /// teamFlairLockView is built the same way. The trailing comma after the lone element is
        /// allowed by C# array initializers and adds no element.
        /// </summary>
        public static readonly OpenPanelVO teamFlairLockView = new OpenPanelVO(
             new[] {
                new OpenPanelVO("uiTeamBattlePositionLockPopup"),
                }
            );
        // 财神祭祀界面
        public static readonly OpenPanelVO dailyGodnessView = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("uiActivityDailyMoneyPreview"),
                MainResource,FpsShow
            });
        // 财神祭祀结算界面
        public static readonly OpenPanelVO dailyGodnessResultView = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("uiDailyMoneyResult"),
                }
            );
        // 军情战况战报界面
        public static readonly OpenPanelVO dailyVirtualResultView = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("uiActivityDailyVirtualResult")
                }
            );
        // 军情战况战斗界面
        public static readonly OpenPanelVO dailyVirtualBattleView = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("uiActivityDailyVirtualBattle")
                }
            );

        // 军情战况Exp结算界面
        public static readonly OpenPanelVO dailyExpFinishView = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("uiActivityDailyExpResult"),
                }
            );
      
        // 军情战况进入界面
        public static readonly OpenPanelVO DailyDriftEntrance = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("common/driftMainPrefabs"),
                 new OpenPanelVO("hero/driftRuleButton"),
                MainResource,BlurBg,Mask
                }
            );
        //军情战况关卡界面
        public static readonly OpenPanelVO DailyDrift = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("hero/driftLevelPrefab"),
                }
            );
        // 军情战况暂停界面
        public static readonly OpenPanelVO DailyDriftPause = new OpenPanelVO("hero/driftPausePopup");

        // 军情战况排名界面
        public static readonly OpenPanelVO DailyDriftRanking = new OpenPanelVO(
            new[] {
                 new OpenPanelVO("common/driftRankingPopup"),
                }
            );


        // 好友列表界面
        public static readonly OpenPanelVO friendView = new OpenPanelVO(
                "social/friendView");
        // 好友详情界面
        public static readonly OpenPanelVO friendDetailView = new OpenPanelVO(
                "social/friendDetailView");
        // 邮件列表界面
        public static readonly OpenPanelVO emailView = new OpenPanelVO(
                "social/emailView");
        // 邮件详情界面
        public static readonly OpenPanelVO emailDetailView = new OpenPanelVO(
                "social/emailDetailView");	
        // 添加好友展示
        public static readonly OpenPanelVO addFriendTips = new OpenPanelVO(
                "social/addFriendTips");
        // 成就界面
        public static readonly OpenPanelVO AchievementView = new OpenPanelVO("prefab/ui/main/achievement");
        //组队闯关主界面
        public static readonly OpenPanelVO FirstlyTeam = new OpenPanelVO("prefab/ui/main/Firstly/team");
        //培养系统主界面
        public static readonly OpenPanelVO FirstlyCultivate = new OpenPanelVO("prefab/ui/main/Firstly/cultivate");
        //培养羁绊升级主界面
        public static readonly OpenPanelVO FirstlyFavorLvup = new OpenPanelVO("prefab/ui/main/Firstly/favorLvup");
        //培养完成时界面
        public static readonly OpenPanelVO FirstlyCultivateFinish = new OpenPanelVO("prefab/ui/main/Firstly/cultivateFinish");

        // 每日任务界面
        public static readonly OpenPanelVO dailyTaskView = new OpenPanelVO("prefab/ui/main/dailyTaskBox");
        //每日充值大礼包
        public static readonly OpenPanelVO dailyPayAward = new OpenPanelVO("prefab/ui/main/dailyPayAward");
        //充值成功界面
        public static readonly OpenPanelVO paySuccess = new OpenPanelVO("prefab/ui/main/paySuccess");
        // 抽卡OA成功界面
        public static readonly OpenPanelVO oaDrawCard = new OpenPanelVO("alice/oaDrawCard");
        /// <summary>
        /// oaDrawCardShowBg, oaDrawCardShowItem and oaDrawCardInteralAward share the alice folder
        /// with oaDrawCard and oaDrawCardRule. All five are plain paths that nothing here lists.
        /// </summary>
        public static readonly OpenPanelVO oaDrawCardShowBg = new OpenPanelVO("alice/shanChuBg");
        public static readonly OpenPanelVO oaDrawCardShowItem = new OpenPanelVO("alice/taoBao");
        public static readonly OpenPanelVO oaDrawCardInteralAward = new OpenPanelVO("alice/aliceNiuDanAward");
        // 抽卡OA规则界面
        public static readonly OpenPanelVO oaDrawCardRule = new OpenPanelVO("alice/intervalCard");

        
        //排行榜界面
        public static readonly OpenPanelVO RankListView = new OpenPanelVO("prefab/ui/main/rankList");
        // 聊天主界面
        public static readonly OpenPanelVO chatView = new OpenPanelVO("social/chatView");
        // 私有聊天界面
        public static readonly OpenPanelVO chatPrivateView = new OpenPanelVO("social/chatPrivateView");
        // 聊天设置界面
        public static readonly OpenPanelVO chatSetingView = new OpenPanelVO("social/chatSetingView");
        // 玩家详情界面
        public static readonly OpenPanelVO chatPlayerDetailView = new OpenPanelVO("social/friendDetailView");
        //好友切磋界面
        public static readonly OpenPanelVO playerPKView = new OpenPanelVO("prefab/ui/main/pkChoice");
        // 运动会界面
        public static readonly OpenPanelVO Sport = new OpenPanelVO("prefab/ui/main/runBy");
        // 称号列表界面
        public static readonly OpenPanelVO TitleList = new OpenPanelVO("prefab/ui/main/title");
        // 称号获取界面
        public static readonly OpenPanelVO TitleAcquire = new OpenPanelVO("prefab/ui/main/titleAcquire");
        // 补给系统界面
        public static readonly OpenPanelVO Supply = new OpenPanelVO("prefab/ui/main/supply");
        /// <summary>
        /// SupplyItems, SupplyExchange and RollGetItem are plain entries under prefab/ui/main, the
        /// same full-path form as Supply above and SupplyMenuView further down.
        /// </summary>
        public static readonly OpenPanelVO SupplyItems = new OpenPanelVO("prefab/ui/main/supplyItems");
        public static readonly OpenPanelVO SupplyExchange = new OpenPanelVO("prefab/ui/main/supplyExchange");
        public static readonly OpenPanelVO RollGetItem = new OpenPanelVO("prefab/ui/main/rollGetItem");
        // 签到
        public static readonly OpenPanelVO SignIn = new OpenPanelVO("prefab/ui/main/signIn");
        /// <summary>
        /// SignReward's resource is everyDaySignIn, a different file from the signIn used by SignIn
        /// in the same folder.
        /// </summary>
        public static readonly OpenPanelVO SignReward = new OpenPanelVO("prefab/ui/main/everyDaySignIn");

        // 组队副本选择
        public static readonly OpenPanelVO teamCustomsSelectView = new OpenPanelVO(
            new[] {
                Comeback,mainLoading,FpsShow,Mask
            });

        // 组队副本界面
        public static readonly OpenPanelVO teamCustomsView = new OpenPanelVO(
            new[] {
                Comeback,mainLoading,FpsShow,Mask
            });

        // 组队邀请界面
        public static readonly OpenPanelVO teamCustomsInviteView = new OpenPanelVO(
            new[] {
                Comeback,mainLoading,FpsShow,Mask
            });

        // 组队确认邀请的玩家界面
        public static readonly OpenPanelVO teamCustomsFriendView = new OpenPanelVO(
            new[] {
                Comeback,mainLoading,FpsShow,Mask
            });
        // 组队副本结果界面 
        public static readonly OpenPanelVO teamCustomsResultView = new OpenPanelVO(
                    new[] {
                      Comeback,mainLoading,FpsShow,Mask
                }); 
        // 好友切磋界面
        public static readonly OpenPanelVO friendQCView = new OpenPanelVO("social/friendQCView");
        // 好友切磋胜利界面
        public static readonly OpenPanelVO friendFightResultView = new OpenPanelVO("social/friendFightResultView");

        // 首页右侧交易系统
        public static readonly OpenPanelVO Exchange = new OpenPanelVO("Exchange/matketSystem");

        // 通用规则界面
        public static readonly OpenPanelVO RuleView = new OpenPanelVO("common/ruleView");
        // 七日目标界面
        public static readonly OpenPanelVO SevenTargetView = new OpenPanelVO("main/sevenTargetView");
        // 七日签到界面
        public static readonly OpenPanelVO SevenSignView = new OpenPanelVO("main/sevenSignView");

        // 设置平台玩家名字
        public static readonly OpenPanelVO setNameView = new OpenPanelVO("login/setNameView");

        //强引导
        public static readonly OpenPanelVO subtitleView = new OpenPanelVO("subtitlecanvas/StoryToGuidePrefab");
        /// <summary>
        /// subtitleBehindView shares the subtitlecanvas folder with subtitleView but points at a
        /// different resource, subtitlePrefab.
        /// </summary>
        public static readonly OpenPanelVO subtitleBehindView = new OpenPanelVO("subtitlecanvas/subtitlePrefab");

        // 资源界面
        public static readonly OpenPanelVO ResourceJump = new OpenPanelVO("common/resourceJump");
        // 选服界面
        public static readonly OpenPanelVO selectServer = new OpenPanelVO("login/selectServerView");

        //最新had界面
        public static readonly OpenPanelVO vip = new OpenPanelVO("prefab/ui/VIP/UIVipPrefab");

        //VIP免费领
        public static readonly OpenPanelVO vipFreeItems = new OpenPanelVO("prefab/ui/VIP/UIVipFreePopupPrefab");

        // 新活动
        public static readonly OpenPanelVO OAView = new OpenPanelVO("prefab/ui/OA/uiOaActivity");
        //乱斗糖果兑换界面
        public static readonly OpenPanelVO OACandiesPopup = new OpenPanelVO("prefab/ui/OA/OACandies");
        //爱丽丝广告
        public static readonly OpenPanelVO AdvertiseView = new OpenPanelVO("prefab/ui/OA/Advertise");
        //每日目标
        public static readonly OpenPanelVO DailyGoalsView = new OpenPanelVO("prefab/ui/main/uiDailyGoalsPrefab");
        
        // 公告活动展示界面
        public static readonly OpenPanelVO RightNoticeView = new OpenPanelVO("prefab/ui/OA/uiOaPrefab");
        //公告活动详情界面
        public static readonly OpenPanelVO RightNoticePopUp = new OpenPanelVO("prefab/ui/OA/RightNoticePopUp");
        //战力提升奖励发放界面
        public static readonly OpenPanelVO OAPowerRankAward = new OpenPanelVO("prefab/ui/OA/OAPowerRankAward");
        //在线奖励发放界面
        public static readonly OpenPanelVO OAOnlineAward = new OpenPanelVO("prefab/ui/OA/OAOnlineAward");
        //火箭筒界面
        public static readonly OpenPanelVO OAZJD = new OpenPanelVO("prefab/ui/OA/OAZJD");
        //勇者之殿竞赛界面
        public static readonly OpenPanelVO CompetitiveGameView = new OpenPanelVO("prefab/ui/OA/OACompetitiveGamePrefab");
        //新版积分赛神格唤醒界面
        public static readonly OpenPanelVO NewFateActivateView = new OpenPanelVO("prefab/ui/OA/LadderFateVigor");
        //战斗伺服器子菜单
        public static readonly OpenPanelVO ZdSubMenu = new OpenPanelVO("prefab/ui/OA/ZdSubMenu");
        /// <summary>
        /// SenteOpenItems's field name and its resource name, debutIndex, share no words, so the
        /// path string is the reliable key for finding its asset.
        /// </summary>
        public static readonly OpenPanelVO SenteOpenItems = new OpenPanelVO("prefab/ui/OA/debutIndex");
        /// <summary>
        /// PictureGuild is the only entry here under the picGuild folder, and nothing else in the
        /// class lists it.
        /// </summary>
        public static readonly OpenPanelVO PictureGuild = new OpenPanelVO("picGuild/denglu");
        //自动寻宝和神秘商店入口
        public static readonly OpenPanelVO FortuneCat = new OpenPanelVO("prefab/ui/main/FortuneCat");
        //神秘商人
        public static readonly OpenPanelVO OAArrow = new OpenPanelVO("prefab/ui/OA/OAArrow");
        //花瓶购买
        public static readonly OpenPanelVO OAArrowBuy = new OpenPanelVO("prefab/ui/OA/OAArrowBuy");
        //花瓶排行榜
        public static readonly OpenPanelVO OAArrowRank = new OpenPanelVO("prefab/ui/OA/OAArrowRank");
        //神秘商人赠送
        public static readonly OpenPanelVO OAArrowSend = new OpenPanelVO("prefab/ui/OA/OAArrowGiven");
        //花瓶奖励详情
        public static readonly OpenPanelVO OAArrowGetAward = new OpenPanelVO("prefab/ui/OA/OAArrowGetAward");
        // 首次充值
        public static readonly OpenPanelVO firstRecharge = new OpenPanelVO("firstrecharge/firstRecharge","chargesPopupTexture");

        //我要变强
        public static readonly OpenPanelVO WoYaoBianQiang = new OpenPanelVO("prefab/ui/DailyQuest/WoYaoBianqiang");
        //我要变强问号界面
        public static readonly OpenPanelVO WoYaoBianQiangQuestion = new OpenPanelVO("prefab/ui/DailyQuest/bagquestion");
        //获得挑战书界面
        public static readonly OpenPanelVO GetChallengeLetter = new OpenPanelVO("prefab/ui/DailyQuest/ToGetPopup");
        //完成挑战书界面
        public static readonly OpenPanelVO CompleteChallengeLetter = new OpenPanelVO("prefab/ui/DailyQuest/ToCompletePopup");
        //挑战书预览界面
        public static readonly OpenPanelVO ChallengeLetterInfo = new OpenPanelVO("prefab/ui/DailyQuest/LookQuestDesPopup");

        //解约界面
        public static readonly OpenPanelVO heroRebirthView = new OpenPanelVO("hero/heroRebirthView");
        //解约预览界面
        public static readonly OpenPanelVO heroRebirthInfoView = new OpenPanelVO("hero/heroRebirthInfoView");

         //分享界面
        public static readonly OpenPanelVO shareView = new OpenPanelVO("common/shareView");

        //图鉴界面
        public static readonly OpenPanelVO albumMainView = new OpenPanelVO("album/albumMainView");
        //图鉴模块界面
        public static readonly OpenPanelVO albumModuleView = new OpenPanelVO("album/albumModuleView");
        //合成界面英雄选择界面
        public static readonly OpenPanelVO albumSelectHeroView = new OpenPanelVO("hero/albumSelectHero");
        //合成界面
        public static readonly OpenPanelVO albumLevelUpView = new OpenPanelVO("album/heroLevelUpView");
        //狂欢礼物
        public static readonly OpenPanelVO OAVIPTimeLimitGift = new OpenPanelVO("prefab/ui/OA/OAVipLimitTimeGift");
        //狂欢礼物
        public static readonly OpenPanelVO OAVIPTimeLimitGiftPreview = new OpenPanelVO("prefab/ui/OA/uiVipPopupGiftPreview");


        //积分赛族是之力主界面
        public static readonly OpenPanelVO OAStarStonePopupView = new OpenPanelVO("starstone/starStoneMainView");

        //星界之力总属性界面
        public static readonly OpenPanelVO OAStarStonePropertyInfoView = new OpenPanelVO("starstone/starStonePropertyInfo");

        //星界之力公鸣界面
        public static readonly OpenPanelVO OAStarStoneGongMingInfoView = new OpenPanelVO("starstone/starStoneGongMingView");


        //星界之力神图背包界面
        public static readonly OpenPanelVO OAStarStoneBagView = new OpenPanelVO("starstone/starStoneBagView");

        //星界之力强化界面
        public static readonly OpenPanelVO OAStarStoneEnhanceView = new OpenPanelVO("starstone/starStoneEnhanceView");
        //召唤星界之力
        public static readonly OpenPanelVO GetStarStoneView = new OpenPanelVO("starstone/getStarStone");
        //星界之力兑换
        public static readonly OpenPanelVO StarStoneExchange = new OpenPanelVO("starstone/starStoneExchange");
        //星界之旅神图预览
        public static readonly OpenPanelVO RollStarStonePreView = new OpenPanelVO("starstone/rollStarStonePreview");
        //获得星界之力界面
        public static readonly OpenPanelVO StarStoneGetItem = new OpenPanelVO("starstone/starStoneGetItem");
        //OA奖励主界面
        public static readonly OpenPanelVO UIOADailyWelfareView = new OpenPanelVO("prefab/ui/starstone/UIOADailyWelfarePrefab");
        //OA首冲界面
        public static readonly OpenPanelVO UIOARecharge2 = new OpenPanelVO("prefab/ui/starstone/UIOADailyRecharge2Prefab");

        // 补给系统菜单界面
        public static readonly OpenPanelVO SupplyMenuView = new OpenPanelVO("prefab/ui/main/uiSupplyMenu");
        
        //星界之力任务系统主界面
        public static readonly OpenPanelVO StarStoneTaskMainView = new OpenPanelVO("prefab/ui/starstone/ssTaskMain");
        //星界之力事务界面
        public static readonly OpenPanelVO SSTaskListView = new OpenPanelVO("prefab/ui/starstone/ssTask");
        //星界之力事务加速界面
        public static readonly OpenPanelVO SSTaskSpeedUpView = new OpenPanelVO("prefab/ui/starstone/ssTaskSpeedup");
        //星界之力事务购买加速道具界面
        public static readonly OpenPanelVO SSTaskBuySpeedUpView = new OpenPanelVO("starstone/SSTaskBuySpeedUp");
        //星界之力事务详细界面
        public static readonly OpenPanelVO SSTaskDetailView = new OpenPanelVO("starstone/SSTaskDetail");
        //星界之力事务主动攻击界面
        public static readonly OpenPanelVO SSTaskAttacklView = new OpenPanelVO("starstone/SSTaskAttack");
        //2048内部玩法界面
        public static readonly OpenPanelVO LittleGame2048MainView = new OpenPanelVO("starstone/littleGame2048Main");
        //2048内部玩法排名界面
        public static readonly OpenPanelVO LittleGame2048RankView = new OpenPanelVO("starstone/LittleGame2048Rank");
        //2048内部玩法规则界面
        public static readonly OpenPanelVO LittleGame2048RuleView = new OpenPanelVO("starstone/LittleGame2048Rules");
        //星界之力事务防守界面
        public static readonly OpenPanelVO SSTaskDefenseView = new OpenPanelVO("starstone/SSTaskDefense");
        //星界之力事务刷新界面
        public static readonly OpenPanelVO SSTaskRefreshView = new OpenPanelVO("starstone/SSTaskRefresh");
        // 星界之力事物派遣界面
        public static readonly OpenPanelVO SSTaskDispatchView = new OpenPanelVO("starstone/SSTaskDispatch");
        
        
        //7日盛典
        public static readonly OpenPanelVO SevenDaysFestival = new OpenPanelVO("prefab/ui/main/uiSevenDaysFestival");
        
        //积分赛族是之力事务前往协助界面
        public static readonly OpenPanelVO SSTaskAssistView = new OpenPanelVO("starstone/SSTaskAssist");
        //积分赛族是之力玩家事务前往协助界面
        public static readonly OpenPanelVO SSAssistPlayerTaskListView = new OpenPanelVO("starstone/SSAssistPlayerTaskList");
        //积分赛族是之力战报结算界面
        public static readonly OpenPanelVO SSBattleFinishView = new OpenPanelVO("starstone/SSBattleFinish");
        
        //情人节主界面
        public static readonly OpenPanelVO BeachFestivalView = new OpenPanelVO("uibeachfestival/uiForeverBeachPrefab");
        //情人节关卡选择界面
        public static readonly OpenPanelVO BeachFestivalCommonEventView = new OpenPanelVO("uibeachfestival/ForeverBeachCommonEvent");
        //情人节战斗成功界面
        public static readonly OpenPanelVO BeachFestivalBattleView = new OpenPanelVO("uibeachfestival/ForeverBeachBattle");
        //情人节通关界面
        public static readonly OpenPanelVO BeachFestivalAwardView = new OpenPanelVO("uibeachfestival/ForeverBeachAward");
        //情人节掷骰子界面
        public static readonly OpenPanelVO BeachFestivalGetDiceView = new OpenPanelVO("uibeachfestival/ForeverBeachDices");
        //情人节猜大小界面
        public static readonly OpenPanelVO BeachFestivalAwardDiceView = new OpenPanelVO("uibeachfestival/ForeverBeachDicesAward");
        //情人节猜大小界面
        public static readonly OpenPanelVO BeachFestivalIGuessView = new OpenPanelVO("uibeachfestival/ForeverBeachIGuess");
        //情人节战斗胜利事件界面
        public static readonly OpenPanelVO BeachFestivalBattleWinView = new OpenPanelVO("uibeachfestival/ForeverBeachBattleWin");
        //情人节战斗失败事件界面
        public static readonly OpenPanelVO BeachFestivalBattleFaileView = new OpenPanelVO("uibeachfestival/ForeverBeachBattleFaile");
        
        //锦标赛
        //主界面
        public static readonly OpenPanelVO UITournamentMain = new OpenPanelVO("uitournament/uiTournamentMain");
        //匹配界面
        public static readonly OpenPanelVO UITournamentMatch = new OpenPanelVO("uitournament/uiTournamentMatch");
        //选择战斗角色界面
        public static readonly OpenPanelVO UITournamentChooseFighter = new OpenPanelVO("uitournament/uiTournamentChooseFighter");
        //商店界面
        public static readonly OpenPanelVO UITournamentShop = new OpenPanelVO("uitournament/uiTournamentShop");
        //排行榜界面
        public static readonly OpenPanelVO UITournamentRanking = new OpenPanelVO("uitournament/uiTournamentRanking");
        //我的积分界面
        public static readonly OpenPanelVO UITournamentMyself = new OpenPanelVO("uitournament/uiTournamentIntegral");
        //好友切磋界面
        public static readonly OpenPanelVO UITournamentFriendBattle = new OpenPanelVO("uitournament/uiTournamentFriendFight");
        //排行榜奖励界面
        public static readonly OpenPanelVO UITournamentAward = new OpenPanelVO("uitournament/uiTournamentAward");
        //胜利界面
        public static readonly OpenPanelVO UITournamentWin = new OpenPanelVO("uitournament/uiTournamentWin");
        //失败界面
        public static readonly OpenPanelVO UITournamentLose = new OpenPanelVO("uitournament/uiTournamentLose");
        //新的一轮开始界面
        public static readonly OpenPanelVO UITournamentNew = new OpenPanelVO("uitournament/uiTournamentNew");
        //恢复积分界面
        public static readonly OpenPanelVO UITournamentRecoverScore = new OpenPanelVO("uitournament/uiResurgenceIntegral");
        //段位奖励界面
        public static readonly OpenPanelVO UITournamentLiftDW = new OpenPanelVO("uitournament/uiTournamentDanweiAward");
        //段位排行榜奖励详情界面
        public static readonly OpenPanelVO UITournamentLiftRankingDetail = new OpenPanelVO("uitournament/uiDanweiAwardDespopup");
        //锦标赛介绍英雄界面
        public static readonly OpenPanelVO UITournamentNewHero = new OpenPanelVO("uitournament/uiTournamentNewHero");
        //锦标赛商店物品详情界面
        public static readonly OpenPanelVO UITournamentShopGoodsDetail = new OpenPanelVO("uitournament/uiTournamentShopGoodsDetail");

        // 世界BOSS主界面
        public static readonly OpenPanelVO WorldBossView = new OpenPanelVO("uiworldboss/ui_world_Boss");
        // 世界BOSS刷新界面
        public static readonly OpenPanelVO WorldBossFlushCDView = new OpenPanelVO("uiworldboss/ui_boss_flush");
        // 世界BOSS击败奖励界面
        public static readonly OpenPanelVO WorldBossAward = new OpenPanelVO("uiworldboss/uiWorldBossAward");
        // 世界BOSS排名界面
        public static readonly OpenPanelVO WorldBossRank = new OpenPanelVO("uiworldboss/WorldBossRank");
        /// <summary>
        /// WorldBossSimulationFightView joins the other uiworldboss entries. The folder name is
        /// lowercase while the file names mix cases, and each string is passed unchanged.
        /// </summary>
        public static readonly OpenPanelVO WorldBossSimulationFightView = new OpenPanelVO("uiworldboss/WorldBossSimulationFight");

        //积分赛界面奖励发放面板
        public static readonly OpenPanelVO TournamentAwardAdd = new OpenPanelVO("uiTournament/TournamentAwardAdd");

        //今天限时活动
        public static readonly OpenPanelVO TodayActivity = new OpenPanelVO("uitimeActivity/uiTimeActivityMain");

        //第二次充值优惠界面
        public static readonly OpenPanelVO SecondRecharge = new OpenPanelVO("prefab/ui/OA/uiSecondRechargePrefab");
        //甜蜜超值购活动商店界面
        public static readonly OpenPanelVO SocietyHappyShop = new OpenPanelVO("prefab/ui/OA/uiSocialityHappyMallPrefab");
        //甜蜜超值购活动弹窗
        public static readonly OpenPanelVO SocietyHappyShopBuyPopup = new OpenPanelVO("prefab/ui/OA/uiSocialityHappyPopupPrefab");
        //购买货物详情界面
        public static readonly OpenPanelVO ShopHappyBuyItemDetailView = new OpenPanelVO("prefab/ui/OA/uiMallGoodsDetail");

        //冠军战
        public static readonly OpenPanelVO ChampionPunchView = new OpenPanelVO("prefab/ui/OA/ChampionPunchView");
        //开始试炼
        public static readonly OpenPanelVO ChampionPunchTrial = new OpenPanelVO("prefab/ui/OA/ChampionPunchTrial");
        /// <summary>
        /// ChampionPunchRule, Tips, Rank and Result are plain entries in prefab/ui/OA, beside
        /// ChampionPunchView and ChampionPunchTrial. Nothing here lists them, so they carry no
        /// ordering constraint.
        /// </summary>
        public static readonly OpenPanelVO ChampionPunchRule = new OpenPanelVO("prefab/ui/OA/ChampionPunchRule");
        public static readonly OpenPanelVO ChampionPunchTips = new OpenPanelVO("prefab/ui/OA/ChampionPunchTips");
        public static readonly OpenPanelVO ChampionPunchRank = new OpenPanelVO("prefab/ui/OA/ChampionPunchRank");
        public static readonly OpenPanelVO ChampionPunchResult = new OpenPanelVO("prefab/ui/OA/ChampionPunchResult");

        //任务打开奖励弹窗
        public static readonly OpenPanelVO TaskRewardDialog = new OpenPanelVO("prefab/ui/main/TaskRewardDialog");
        //买经验弹窗
        public static readonly OpenPanelVO BuyExpPopup = new OpenPanelVO("prefab/ui/main/BuyExpPopup");

        //新手成就
        public static readonly OpenPanelVO NoobTaskPanel = new OpenPanelVO("prefab/ui/main/NoobTaskPanel");
        /// <summary>
        /// NoobLevelTaskPanel sits in the same prefab/ui/main folder as NoobTaskPanel and is
        /// another plain path that no entry here lists.
        /// </summary>
        public static readonly OpenPanelVO NoobLevelTaskPanel = new OpenPanelVO("prefab/ui/main/NoobLevelTaskPanel");
        
        //加入粉丝团
        public static readonly OpenPanelVO JoinFansView = new OpenPanelVO("prefab/ui/main/uiJoinFanGroup");
        
        // OA现有网页界面
        public static readonly OpenPanelVO WebView = new OpenPanelVO("prefab/ui/common/WebView");
    }
}
