/*
 * Runs the startup load as a chain of callbacks. The asset manager initialises, then the CSV
 * tables load, then the bundles named in the assetbundle table load one at a time, and the text
 * CSV loads last. Every finished unit goes through OneLoadOver, which decrements the shared static
 * _loadNum and calls the completion callback given to init when it reaches zero. Progress is
 * reported at fixed marks of 0.2, 0.35 and 0.9, and bundle completions fill the span from 0.35 to
 * 0.7. All state is static, so init must run first, and calling it again resets the counters and
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.lib.assetManager;
using Assets.Scripts.lib.assetBundleManager;
using jalvonia.game.common.manager;
using UnityEngine.SceneManagement;
using UnityEngine;
using game.CsvObj;

public class InitData
{
    /// <summary>
    /// Total number of load units. SetAssetBundleRule sets it to the bundle count plus 3, for the
    /// asset manager, CSV and text CSV stages. It stays 0 until then, and OneLoadOver checks it
    /// before using the bundle progress formula.
    /// </summary>
    private static int _allNum;
    /// <summary>
    /// Units still outstanding. It starts at 3 in init, grows by the bundle count in
    /// SetAssetBundleRule and drops by one in each OneLoadOver. With 4 bundles it runs 3, 2, 6, 5,
    /// then 4 down to 1 as bundles finish, then 0 after the text CSV.
    /// </summary>
    private static int _loadNum;

    /// <summary>
    /// Receives overall progress as a fraction. SetUpdateText invokes it with no null check, so
    /// init must be given a non-null delegate.
    /// </summary>
    private static Action<float> _plan;
    /// <summary>
    /// Receives UpdateManager.LOADING_UPDATE and the progress as a whole percentage. Like _plan, it
    /// is invoked without a null check.
    /// </summary>
    private static Action<string,int> _setText;
    /// <summary>
    /// Invoked from OneLoadOver on the step that brings _loadNum to exactly 0, which in this chain
    /// is the text CSV stage.
    /// </summary>
    private static Action _loadOkCallBack;

    /// <summary>
    /// Queue of bundle names still to load. It is a copy of AssetBundleManager.InitLoadPacker, and
    /// LoadAssetBundle consumes it from the front.
    /// </summary>
    private static List<string> _assetbundleList;

    /// <summary>
    /// Stores the callbacks and resets the counters before starting the chain.
    /// AssetManager.Instance.Init gets LoadAbOk as its completion, so no later stage runs until the
    /// asset manager reports back.
    /// </summary>
    public static void init(Action _callBack, Action<float> plan ,Action<string,int> setText)
    {
        _plan = plan;
        _setText = setText;
        _loadOkCallBack = _callBack;

        _allNum = 0;
        // The three units match the three OneLoadOver(false) calls, from LoadAbOk, LoadCsvOK and
        // LoadTextOk. Bundle units are added only after the CSV table that lists them has loaded.
        _loadNum = 3;

        SuperDebug.Log("InitData.init()");

        AssetManager.Instance.Init(LoadAbOk);
    }

    /// <summary>
    /// Reads the assetbundle table row keyed by GlobalData.AssetBunldeId through
    /// StaticData.GetData. It can therefore only run after the CSV data has loaded, which is why it
    /// is called from LoadCsvOK rather than from init.
    /// </summary>
    private static void SetAssetBundleRule()
    {
        var loginObj = StaticData.GetData<AssetbundleObj>(GlobalData.AssetBunldeId);

        // Copies the row's four packing settings onto AssetBundleManager's static fields.
        AssetBundleManager.InitLoadPacker = loginObj.init_load;
        AssetBundleManager.NoDestroyPacker = loginObj.no_destroy;
        AssetBundleManager.GcDestroyPacker = loginObj.gc_destroy;
        AssetBundleManager.GcDestroyPackerPath = loginObj.gc_path;

        // ToList builds a new list, so the RemoveAt calls in LoadAssetBundle leave InitLoadPacker
        // itself untouched.
        _assetbundleList = AssetBundleManager.InitLoadPacker.ToList();

        // Example: 4 bundles give _allNum 7. _loadNum is 2 at this point, so it rises to 6, and
        // the OneLoadOver that follows in LoadCsvOK brings it to 5.
        _allNum = _assetbundleList.Count  + 3;
        _loadNum += _assetbundleList.Count;
        SuperDebug.Log("SetAssetBundleRule"); 
    }

    /// <summary>
    /// Loads bundles strictly one after another. Each call takes the first remaining name, and the
    /// completion lambda in LoadOneAssetBundle calls back here for the next. When the queue is
    /// empty, including when the table lists no bundles, control moves on to the text CSV stage
    /// with LoadTextOk as its callback.
    /// </summary>
    private static void LoadAssetBundle()
    {
        if (_assetbundleList.Count > 0)
        {
            SuperDebug.Log("LoadAssetBundle 1");

            // Names are taken from the front, so bundles load in the order InitLoadPacker lists
            // them.
            string _abname = _assetbundleList[0];
            _assetbundleList.RemoveAt(0);   
             LoadOneAssetBundle(_abname);
        }
        else
        {
            SuperDebug.Log("LoadAssetBundle 2");
            StartLoadTextCsv(LoadTextOk);
        }
    }

    /// <summary>
    /// First completion, reached from AssetManager.Init. It reports 0.2 and consumes one unit.
    /// _allNum is still 0 and the flag is false, so no extra progress is computed. It then starts
    /// the CSV load with LoadCsvOK as the callback.
    /// </summary>
    private static void LoadAbOk()
    {
        SuperDebug.Log("LoadAbOk+++++++++++++");
        SetUpdateText(0.2f);        
        OneLoadOver(false);
        StartLoadCsv(LoadCsvOK);
    }

    /// <summary>
    /// Runs after the CSV tables load and reports 0.35. SetAssetBundleRule must come before
    /// LoadAssetBundle, because it fills the queue that LoadAssetBundle reads and adds the bundle
    /// units to the counters.
    /// </summary>
    private static void LoadCsvOK()
    {
        SuperDebug.Log("LoadCsvOK+++++++++++++");
        SetUpdateText(0.35f);
        SetAssetBundleRule();        
        OneLoadOver(false);
        LoadAssetBundle();
    }

    /// <summary>
    /// Last step of the chain. It reports 0.9 and consumes the final unit, so its OneLoadOver
    /// brings _loadNum to 0 and fires the completion callback.
    /// </summary>
    private static void LoadTextOk()
    {        
        SetUpdateText(0.9f);        
        OneLoadOver(false);
    }

    /// <summary>
    /// Requests one bundle from AssetBundleManager. The lambda ignores the AssetBundle it receives;
    /// only its arrival matters. It logs the captured name, counts the unit with bundle progress
    /// enabled, and continues the queue.
    /// </summary>
    private static void LoadOneAssetBundle(string abname)
    {
        Action<AssetBundle> _callBack = (a) =>
        {
            SuperDebug.Log(abname);
            OneLoadOver(true);
            LoadAssetBundle();
        };
        AssetBundleManager.Instance.Load(abname, _callBack);
    }

    /// <summary>
    /// Sends the raw fraction to _plan and a truncated whole percentage to _setText. For example,
    /// 0.4375 becomes 43.
    /// </summary>
    private static void SetUpdateText(float value)
    {        
        _plan(value);

        var plan = (int)(value * 100);

        _setText(UpdateManager.LOADING_UPDATE, plan);
    }

    /// <summary>
    /// Shared completion counter for every stage. Only bundle completions pass true, and only they
    /// move the bar between the fixed marks set by the stage callbacks.
    /// </summary>
    private static void OneLoadOver(bool count)
    {
        _loadNum--;

        if (_allNum > 0)
        {
            if (count)
            {
                // Maps completed bundles onto 0.35 to 0.7. Here _allNum - _loadNum - 2 is the
                // number of bundles done, and _allNum - 3 is the bundle total. With 4 bundles
                // (_allNum 7), the first completion leaves _loadNum 4, giving 1/4*0.35+0.35 =
                // 0.4375. The last completion leaves 1, giving 4/4*0.35+0.35 = 0.7. With no
                // bundles this line is never reached, so its divisor of zero never comes into
                // play.
                SetUpdateText(((_allNum - (float) _loadNum - 2)/(_allNum - 3))*0.35f + 0.35f);
            }
        }

        // Logs how many units remain after each completion.
        SuperDebug.Log("初始化时加载回来了一个资源  还剩下:" + _loadNum);

        // The test is for exact equality, so the callback fires only on the decrement that lands
        // on 0.
        if (_loadNum == 0)
        {
            SuperDebug.Log("所有资源初始化完成  开始连接服务器!!");
            _loadOkCallBack();
        }
    }

    /// <summary>
    /// Starts the table load and passes LoadCsv.Init to StaticData.LoadCsvDataFromFile alongside
    /// the completion callback. In this chain the callback is LoadCsvOK.
    /// </summary>
    private static void StartLoadCsv(Action _callBack)
    {
        SuperDebug.Log("StartLoadCsv++++++++++++++++");
        StaticData.LoadCsvDataFromFile(_callBack,LoadCsv.Init);
    }

    /// <summary>
    /// Starts the text data load through TextCsv. In this chain the callback is LoadTextOk.
    /// </summary>
    private static void StartLoadTextCsv(Action _callBack)
    {
        TextCsv.LoadTextDataFromFile(_callBack);
    }

    /// <summary>
    /// Registers each table type with its file name through StaticData.Load&lt;T&gt;. The names are
    /// passed exactly as written, including mixed-case ones such as FortuneCat and HeroSpringBone.
    /// The list includes AssetbundleObj, the table that SetAssetBundleRule reads.
    /// </summary>
    public static void LoadAllCsv()
    {
        StaticData.Load<AchievementObj>("achievement");
        StaticData.Load<Activity2048CommonObj>("activity_2048_common");
        StaticData.Load<Activity2048ZackObj>("activity_2048_zack");
        StaticData.Load<ActivityArrowObj>("activity_arrow");
        StaticData.Load<ActivityArrowLevelObj>("activity_arrow_level");
        StaticData.Load<ActivityArrowMonsterObj>("activity_arrow_monster");
        StaticData.Load<ActivityBuyArrowObj>("activity_buy_arrow");
        StaticData.Load<ActivitySeashoreCommonObj>("activity_seashore_common");
        StaticData.Load<ActivitySeashoreDifficultyObj>("activity_seashore_difficulty");
        StaticData.Load<ActivitySeashoreEventObj>("activity_seashore_event");
        StaticData.Load<ActivitySeashoreMapObj>("activity_seashore_map");
        StaticData.Load<ActivitySignObj>("activity_sign");
        StaticData.Load<ActivityTargetObj>("activity_target");
        StaticData.Load<ActivityTargetAwardObj>("activity_target_award");
        StaticData.Load<AlbumObj>("album");
        StaticData.Load<AlbumCommonObj>("album_common");
        StaticData.Load<AlbumListObj>("album_list");
        StaticData.Load<AlbumQualityObj>("album_quality");
        StaticData.Load<AptitudeObj>("aptitude");
        StaticData.Load<AreaObj>("area");
        StaticData.Load<AssetbundleObj>("assetbundle");
        StaticData.Load<AttributeTypeConfigObj>("attribute_type_config");
        StaticData.Load<AvgObj>("avg");
        StaticData.Load<AvgLoadingObj>("avg_loading");
        StaticData.Load<AvgQteObj>("avg_qte");
        StaticData.Load<BattleObj>("battle");
        StaticData.Load<BuffObj>("buff");
        StaticData.Load<BuyGoldObj>("buy_gold");
        StaticData.Load<BuyPowerObj>("buy_power");
        StaticData.Load<BuyPveTimeObj>("buy_pve_time");
        StaticData.Load<BuyTowerBoxObj>("buy_tower_box");
        StaticData.Load<ChampionBoxObj>("champion_box");
        StaticData.Load<ChampionBoxCommonObj>("champion_box_common");
        StaticData.Load<ChatModelObj>("chat_model");
        StaticData.Load<CloneAwardObj>("clone_award");
        StaticData.Load<CloneCustomObj>("clone_custom");
        StaticData.Load<ClonePoolObj>("clone_pool");
        StaticData.Load<CommonObj>("common");
        StaticData.Load<ComposeObj>("compose");
        StaticData.Load<ConditionObj>("condition");
        StaticData.Load<CorpsStudyObj>("corps_study");
        StaticData.Load<CorpsStudyConsumeObj>("corps_study_consume");
        StaticData.Load<CorpsStudyStageObj>("corps_study_stage");
        StaticData.Load<CounterObj>("counter");
        StaticData.Load<CustomeChapterObj>("custome_chapter");
        StaticData.Load<CustomeLevelObj>("custome_level");
        StaticData.Load<CustomeRegionObj>("custome_region");
        StaticData.Load<DailyDriftObj>("daily_drift");
        StaticData.Load<DailyDriftAwardObj>("daily_drift_award");
        StaticData.Load<DailyDriftNewGroupObj>("daily_drift_new_group");
        StaticData.Load<DailyExpLevelObj>("daily_exp_level");
        StaticData.Load<DailyGoldLevelObj>("daily_gold_level");
        StaticData.Load<DailyLevelListObj>("daily_level_list");
        StaticData.Load<DailyPoolItemObj>("daily_pool_item");
        StaticData.Load<DailyPoolLevelObj>("daily_pool_level");
        StaticData.Load<DailyPoolRankingAwardObj>("daily_pool_ranking_award");
        StaticData.Load<DailyPoorCommonObj>("daily_poor_common");
        StaticData.Load<DailyPoorRandomEventObj>("daily_poor_random_event");
        StaticData.Load<DailyShowObj>("daily_show");
        StaticData.Load<DailyTargetObj>("daily_target");
        StaticData.Load<DailyTaskObj>("daily_task");
        StaticData.Load<DailyTaskActiveObj>("daily_task_active");
        StaticData.Load<DailyTaskUnlockObj>("daily_task_unlock");
        StaticData.Load<DailyVirtualBattleObj>("daily_virtual_battle");
        StaticData.Load<DailyWelfareObj>("daily_welfare");
        StaticData.Load<DailyWomanLevelObj>("daily_woman_level");
        StaticData.Load<DefaultItemObj>("default_item");
        StaticData.Load<DefaultUserObj>("default_user");


        StaticData.Load<DropGroupObj>("drop_group");
        StaticData.Load<DropTypeObj>("drop_type");
        StaticData.Load<DropType01Obj>("drop_type_01");
        StaticData.Load<DropUserLevelObj>("drop_user_level");
        StaticData.Load<DwaBasicObj>("dwa_basic");
        StaticData.Load<DwaBattlePatternObj>("dwa_battle_pattern");
        StaticData.Load<DwaBetObj>("dwa_bet");
        StaticData.Load<DwaRewardRankObj>("dwa_reward_rank");
        StaticData.Load<DwaRewardRoundObj>("dwa_reward_round");
        StaticData.Load<DwaRobotObj>("dwa_robot");
        StaticData.Load<DwaTimeObj>("dwa_time");
        StaticData.Load<DynamicCombatrankAwardObj>("dynamic_combatrank_award");
        StaticData.Load<DynamicCombatAwardObj>("dynamic_combat_award");
        StaticData.Load<DynamicEverydaytargetAwardObj>("dynamic_everydaytarget_award");
        StaticData.Load<DynamicFortuneCatObj>("dynamic_fortune_cat");
        StaticData.Load<DynamicOnlineAwardObj>("dynamic_online_award");
        StaticData.Load<EffectObj>("effect");
        StaticData.Load<EmojiObj>("emoji");
        StaticData.Load<EquipmentObj>("equipment");
        StaticData.Load<EquipmentExpObj>("equipment_exp");
        StaticData.Load<EquipmentLvObj>("equipment_lv");
        StaticData.Load<EquipmentQualityObj>("equipment_quality");
        StaticData.Load<EquipmentStarObj>("equipment_star");
        StaticData.Load<EquipmentSuitValueObj>("equipment_suit_value");
        StaticData.Load<FightingLevelObj>("fighting_level");
        StaticData.Load<FortuneCatObj>("FortuneCat");
        StaticData.Load<FriendObj>("friend");
        StaticData.Load<GeneObj>("gene");
        StaticData.Load<GeneEffectObj>("gene_effect");
        StaticData.Load<GiftsObj>("gifts");
        StaticData.Load<GmAccountObj>("gm_account");
        StaticData.Load<GmToolObj>("gm_tool");
        StaticData.Load<GoldCultivateObj>("gold_cultivate");
        StaticData.Load<GuideObj>("guide");
        StaticData.Load<GuideActivityObj>("guide_activity");
        StaticData.Load<GuideBattleObj>("guide_battle");
        StaticData.Load<HeroObj>("hero");
        StaticData.Load<HeroSpringBoneObj>("HeroSpringBone");
        StaticData.Load<HeroCameraObj>("hero_camera");
        StaticData.Load<HeroFashionObj>("hero_fashion");
        StaticData.Load<HeroFateObj>("hero_fate");
        StaticData.Load<HeroFateLevelExpObj>("hero_fate_level_exp");
        StaticData.Load<HeroFirstlyQualityObj>("hero_firstly_quality");
        StaticData.Load<HeroFirstlySpeakObj>("hero_firstly_speak");
        StaticData.Load<HeroFirstlyTeamObj>("hero_firstly_team");
        StaticData.Load<HeroLevelExpObj>("hero_level_exp");
        StaticData.Load<HeroStarObj>("hero_star");
        StaticData.Load<HurtCheckObj>("hurt_check");
        StaticData.Load<ItemObj>("item");
        StaticData.Load<LoadingResouceObj>("loading_resouce");
        StaticData.Load<LoadingSelectionObj>("loading_selection");
        StaticData.Load<MailObj>("mail");
        StaticData.Load<MailModelObj>("mail_model");
        StaticData.Load<MainRightNoticeObj>("main_rightNotice");
        StaticData.Load<MainSceneObj>("main_scene");
        StaticData.Load<MainScenePasswayObj>("main_scene_passway");
        StaticData.Load<MakeNameIllegalObj>("make_name_illegal");
        StaticData.Load<MakeNameListObj>("make_name_list");
        StaticData.Load<MiscObj>("misc");
        StaticData.Load<ModelObj>("model");
        StaticData.Load<ModelActiveObj>("model_active");
        StaticData.Load<MonsterObj>("monster");
        StaticData.Load<MonthCardObj>("month_card");
        StaticData.Load<MonthCardForeignObj>("month_card_foreign");
        StaticData.Load<NationalWelfareObj>("national_welfare");
        StaticData.Load<NoviceGoalObj>("novice_goal");
        StaticData.Load<OperateActivityObj>("operate_activity");
        StaticData.Load<PayMoneyObj>("pay_money");
        StaticData.Load<PictureGuideObj>("picture_guide");
        StaticData.Load<PlayerLevelExpObj>("player_level_exp");
        StaticData.Load<PushMessageObj>("push_message");
        StaticData.Load<PvpChallengeTimesObj>("pvp_challenge_times");
        StaticData.Load<PvpRankingSentenceObj>("pvp_ranking_sentence");
        StaticData.Load<PvpRankingTitleObj>("pvp_ranking_title");
        StaticData.Load<PvpRefreshTimesObj>("pvp_refresh_times");
        StaticData.Load<PvpRewardIntegralObj>("pvp_reward_integral");
        StaticData.Load<PvpRewardListObj>("pvp_reward_list");
        StaticData.Load<PvpRewardRankObj>("pvp_reward_rank");
        StaticData.Load<QualityFameBigObj>("quality_fame_big");
        StaticData.Load<QualityFameSmallObj>("quality_fame_small");
        StaticData.Load<QuestionObj>("question");
        StaticData.Load<QuestionTimeObj>("question_time");
        StaticData.Load<RanklistObj>("ranklist");
        StaticData.Load<RebornObj>("reborn");
        StaticData.Load<RebotNameListObj>("rebot_name_list");
        StaticData.Load<RecruitFighterObj>("recruit_fighter");
        StaticData.Load<ResouseTypeObserveObj>("resouse_type_observe");
        StaticData.Load<RollBoxObj>("roll_box");
        StaticData.Load<RollBoxSmallObj>("roll_box_small");
        StaticData.Load<RollBoxSmallDropObj>("roll_box_small_drop");
        StaticData.Load<RollCardObj>("roll_card");
        StaticData.Load<RollCardSmallObj>("roll_card_small");
        StaticData.Load<RollCardSmallDropObj>("roll_card_small_drop");
        StaticData.Load<RollCardSpecialObj>("roll_card_special");
        StaticData.Load<RollCardUiObj>("roll_card_ui");
        StaticData.Load<RoomCommonObj>("room_common");
        StaticData.Load<RoomMonsterObj>("room_monster");
        StaticData.Load<RoomRewardObj>("room_reward");
        StaticData.Load<RoomSettlementObj>("room_settlement");
        StaticData.Load<RoomVitalityObj>("room_vitality");
        StaticData.Load<RoomWayObj>("room_way");
        StaticData.Load<SaleCostObj>("sale_cost");
        StaticData.Load<SceneObj>("scene");
        StaticData.Load<ServerNameObj>("server_name");
        StaticData.Load<ShopBasicRuleObj>("shop_basic_rule");
        StaticData.Load<ShopConfigObj>("shop_config");
        StaticData.Load<ShopGroupObj>("shop_group");
        StaticData.Load<ShopGroupTypeObj>("shop_group_type");
        StaticData.Load<ShopUserLevelObj>("shop_user_level");
        StaticData.Load<SignObj>("sign");
        StaticData.Load<SignCumulativeObj>("sign_cumulative");
        StaticData.Load<SkillObj>("skill");
        StaticData.Load<SkillDoubleObj>("skill_double");
        StaticData.Load<SkillExpObj>("skill_exp");
        StaticData.Load<SkillModelObj>("skill_model");
        StaticData.Load<SkillModelPositionObj>("skill_model_position");
        StaticData.Load<SocietyBadgeObj>("society_badge");
        StaticData.Load<SocietyBattleBuffObj>("society_battle_buff");
        StaticData.Load<SocietyBattleCurrencyObj>("society_battle_currency");
        StaticData.Load<SocietyBattleRewardRankObj>("society_battle_reward_rank");
        StaticData.Load<SocietyBossCommonObj>("society_boss_common");
        StaticData.Load<SocietyBossLevelObj>("society_boss_level");
        StaticData.Load<SocietyBossRewardListObj>("society_boss_reward_list");
        StaticData.Load<SocietyContributeObj>("society_contribute");
        StaticData.Load<SocietyDailyContributeObj>("society_daily_contribute");
        StaticData.Load<SocietyLevelObj>("society_level");
        StaticData.Load<SocietyLogMessageObj>("society_log_message");
        StaticData.Load<SocietyLotteryConsumeObj>("society_lottery_consume");
        StaticData.Load<SocietyLotteryOptionObj>("society_lottery_option");
        StaticData.Load<SocietyLotteryProbabilityObj>("society_lottery_probability");
        StaticData.Load<SocietyLotteryRewardObj>("society_lottery_reward");
        StaticData.Load<SocietyRecruitCostObj>("society_recruit_cost");
        StaticData.Load<SocietyRedenvelopesObj>("society_redenvelopes");
        StaticData.Load<SocietySkillObj>("society_skill");
        StaticData.Load<SocietyTrainObj>("society_train");
        StaticData.Load<SocietyTreasureAreaObj>("society_treasure_area");
        StaticData.Load<SocietyTreasureAreaPatrolObj>("society_treasure_area_patrol");
        StaticData.Load<SocietyTreasureAreaPatrolDropObj>("society_treasure_area_patrol_drop");
        StaticData.Load<SocietyTreasureAreaPatrolDropLogObj>("society_treasure_area_patrol_drop_log");
        StaticData.Load<SocietyUnclockObj>("society_unclock");
        StaticData.Load<SoundObj>("sound");
        StaticData.Load<StarstaskBuytimeObj>("starstask_buytime");
        StaticData.Load<StarstaskCommonObj>("starstask_common");
        StaticData.Load<StarstaskMatchAwardObj>("starstask_match_award");
        StaticData.Load<StarstaskMaxnumObj>("starstask_maxnum");
        StaticData.Load<StarstaskRefreshObj>("starstask_refresh");
        StaticData.Load<StarstaskRefreshConsumeObj>("starstask_refresh_consume");
        StaticData.Load<StarstaskTaskObj>("starstask_task");
        StaticData.Load<StarstaskTaskMatchObj>("starstask_task_match");
        StaticData.Load<StarstaskTotalObj>("starstask_total");
        StaticData.Load<StarstoneObj>("starstone");
        StaticData.Load<StarstoneBObj>("starstone_b");
        StaticData.Load<StarstoneBatchObj>("starstone_batch");
        StaticData.Load<StarstoneExpObj>("starstone_exp");
        StaticData.Load<StarstoneFataObj>("starstone_fata");
        StaticData.Load<StarstoneFilterObj>("starstone_filter");
        StaticData.Load<StarstoneLvObj>("starstone_lv");
        StaticData.Load<StarstoneSeatObj>("starstone_seat");
        StaticData.Load<StarstoneValueBonusObj>("starstone_value_bonus");
        StaticData.Load<StarstoneValueMainObj>("starstone_value_main");
        StaticData.Load<StrongerHeroObj>("stronger_hero");
        StaticData.Load<StrongerLineupObj>("stronger_lineup");
        StaticData.Load<SuperAwardObj>("super_award");
        StaticData.Load<SystemAdvertisementObj>("system_advertisement");
        StaticData.Load<SystemInterfaceJumpObj>("system_interface_jump");
        StaticData.Load<SystemStateObj>("system_state");
        StaticData.Load<SystemUnlockObj>("system_unlock");
        StaticData.Load<TeamCareerObj>("team_career");
        StaticData.Load<TeamCareerConditionObj>("team_career_condition");
        StaticData.Load<TeamCareerSoltConditionObj>("team_career_solt_condition");
        StaticData.Load<TeamTalentDevelopObj>("team_talent_develop");
        StaticData.Load<TestObj>("test");
        StaticData.Load<TestBakObj>("test_bak");
        StaticData.Load<TimeGiftEngiryObj>("time_gift_engiry");
        StaticData.Load<TitleObj>("title");
        StaticData.Load<TodayNoticeObj>("today_notice");
        StaticData.Load<TowerObj>("tower");
        StaticData.Load<TowerBuffGroupObj>("tower_buff_group");
        StaticData.Load<TowerNormalMonsterObj>("tower_normal_monster");
        StaticData.Load<TowerRebotGroupObj>("tower_rebot_group");
        StaticData.Load<TowerRewardListObj>("tower_reward_list");
        StaticData.Load<TowerRewardRankObj>("tower_reward_rank");
        StaticData.Load<TowerSpecialMonsterObj>("tower_special_monster");
        StaticData.Load<TowerUserLevelObj>("tower_user_level");
        StaticData.Load<UserHeadObj>("user_head");
        StaticData.Load<VideoObj>("video");
        StaticData.Load<VipObj>("vip");
        StaticData.Load<VipCounterObj>("vip_counter");
        StaticData.Load<WorkdayWelfareObj>("workday_welfare");
        StaticData.Load<WorkdayWelfareActivityObj>("workday_welfare_activity");
        StaticData.Load<WorldbossObj>("worldboss");
        StaticData.Load<WorldbossCdObj>("worldboss_cd");
        StaticData.Load<WorldbossDamageRankObj>("worldboss_damage_rank");
        StaticData.Load<WorldbossHpCoefficientObj>("worldboss_hp_coefficient");
        StaticData.Load<WorldbossMonsterObj>("worldboss_monster");
        StaticData.Load<WorldbossNewspaperObj>("worldboss_newspaper");
        StaticData.Load<WorldbossPersonalDamageAwardObj>("worldboss_personal_damage_award");
        StaticData.Load<WorldbossPersonalDamageAwardBaseObj>("worldboss_personal_damage_award_base");
        StaticData.Load<XjObj>("xj");



        // Called once, after every table above has been registered.
        StaticData.BuildAllCsv();
    }

    /// <summary>
    /// Calls TextCsv.LoadTextCsv directly, with no callback and no change to the load counters or
    /// progress.
    /// </summary>
    private static void LoadTextCsv()
    {
        TextCsv.LoadTextCsv();
    }
}
