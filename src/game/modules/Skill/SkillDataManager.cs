/*
 * Keeps the skill-training state and helpers for heroes, reached through a lazily created
 * singleton. EnterSkillView gathers every prefab the skill screen needs and opens that screen
 * behind the loading view. The red-dot section walks each hero's three skill trees, using static
 * tree config and the hero's learned buff data. For each hero id it caches whether any node can be
 * unlocked or levelled now, and in which tree. InitSkillRedDotData or
 * InitHeroSkillRedDotDataByHeroId must fill that cache before SkillCanLevelUpByHeroId or
 * GetSkillTreeHasRedDotByHeroId read it. The server-push handlers wired by RegisterServerPush
 * write incoming buff, skill, point and reset messages into HeroData and raise events.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info;
using game.common.info.data;
using game.common.ui;
using game.data;
using game.modules.loading;
using MsgPb;
using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;

namespace game.modules.Skill
{
    public class SkillDataManager
    {
        private static SkillDataManager _instance;
        public static SkillDataManager Instance
        {
            // Created on first access; every caller shares this one instance and therefore the
            // red-dot cache below.
            get { return _instance ?? (_instance = new SkillDataManager()); }
        }
        /// <summary>
        /// Effect names used by the skill screen; all four match the file names of effect prefabs
        /// preloaded in EnterSkillView.
        /// </summary>
        public const string skillSliderEffectName = "eff_ui_line3";
        public const string iconEffect = "eff_ui_line4";
        public const string bollLevelUp = "eff_ui_bollRoot_upgrade";
        public const string skillExpEffectName = "eff_ui_line5";
        public SkillAttributeCurData skillAttributeCurData;

        /// <summary>
        /// Red-dot cache keyed by hero id, holding one GetHeroSkillCanLevelUp result per hero;
        /// readers index it directly, so a hero must be added by one of the Init methods first or
        /// the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, SkillTreeRedDot> _heroSkillDic = new Dictionary<int, SkillTreeRedDot>();
        public Dictionary<int, SkillTreeRedDot> HeroSkillDic { get { return _heroSkillDic; } }
        /// <summary>
        /// Event name raised once after InitSkillRedDotData has refreshed all heroes.
        /// </summary>
        public const string SKILL_REDDOT_UPDATE = "SKILL_REDDOT_UPDATE";

        /// <summary>
        /// Builds the asset list for the skill screen, then opens the loading view with it; the
        /// skill panel id and its model are handed over in the same UILoadingModel.
        /// </summary>
        public void EnterSkillView(PanelModelBase modelData)
        {
            var paths = new List<string>();
            paths.Add("Assets/Prefabs/map/ui_skill_01.prefab");
            paths.Add("Assets/Prefabs/map/SkillConnectLine.prefab");
            paths.Add("Assets/Prefabs/Effect/ui/eff_ui_line3.prefab");
            paths.Add("Assets/Prefabs/Effect/ui/eff_ui_line4.prefab");
            paths.Add("Assets/Prefabs/Effect/ui/eff_ui_bollRoot_upgrade.prefab");
            paths.Add("Assets/Prefabs/Effect/ui/eff_ui_line5.prefab");
            paths.Add("Assets/Prefabs/Effect/ui/eff_ui_skill_beijing.prefab");

            // Adds the node-colour assets of every hero's three trees, so the screen is preloaded
            // whichever hero is shown; Contains keeps each path once, e.g. two nodes sharing a
            // colour add its assets a single time.
            var heros = HeroDataManager.Instance.HeroDataList;
            for (int k = 0; k < heros.Count; k++)
            {
                var h = heros[k].heroObj.ID;
                // Tree types 1 to 3 are walked here with fixed bounds, the same numbering the
                // other loops derive from the enum's name count.
                for (int j = 1; j <= 3; j++)
                {
                    int treeId = SkillTrainData.GetTreeId(h, (SkillTreeType)j);
                    SkillModelObj heroModelObj = StaticData.GetData<SkillModelObj>(treeId);
                    for (int i = 0; i < heroModelObj.point_colour.Length; i++)
                    {
                        var colorid = heroModelObj.point_colour[i];
                        var bollColor = SkillTrainData.GetBollColor(colorid);
                        for (int index = 0; index < bollColor.Length; index++)
                        {
                            if (!paths.Contains(bollColor[index]))
                            {
                                paths.Add(bollColor[index]);
                            }
                        }
                    }
                }
            }
            //异步加载开始
            UILoadingModel uiModel = new UILoadingModel();
            uiModel.LoadPathAndName = paths;
            uiModel.openPanelVO = ModuleVoAssemble.TrianSkill;
            uiModel.openPanelModel = modelData;

            // heroId is set only when modelData is a SkillTrainModel; any other model leaves it at
            // its default.
            SkillTrainModel model = modelData as SkillTrainModel;
            if (model != null) uiModel.heroId = model.heroId;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.uiLoadingView, uiModel);
        }

        //计算已升级部分消耗的全部金币
        public int GetAllNeedMaterialByHeroId(HeroData heroData)
        {
            int allPoint = 0;
            int allGold = 0;
            // The tree loop casts 1..N to SkillTreeType, where N is the number of enum names, so
            // it relies on the members being numbered consecutively from 1.
            int treeCount = Enum.GetNames(typeof(SkillTreeType)).Length;
            for (int i = 1; i <= treeCount; ++i)
            {
                int treeId = SkillTrainData.GetTreeId(heroData.ID, (SkillTreeType)i);
                SkillModelObj heroModelObj = StaticData.GetData<SkillModelObj>(treeId);
                //先找到label 节点下的，再判断buff等级
                for (int j = 0; j < heroModelObj.point_group.Length; ++j)
                {
                    // Each point_group entry is a '%'-separated record: field 0 the node (boll)
                    // id, field 1 the node type, field 2 the buff id and, as
                    // GetHeroSkillCanLevelUp reads it, field 3 the level cap; int.Parse throws on
                    // a malformed field.
                    string[] group = heroModelObj.point_group[j].Split('%');
                    if (int.Parse(group[1]) == (int)SkillNodeType.SkillNode)
                    {
                        int buffId = int.Parse(group[2]);
                        BuffObj buffObj = StaticData.GetData<BuffObj>(buffId);
                        BuffData buffData = null;
                        // Tree 1 reads big-skill buffs, tree 2 small-skill buffs, and tree 3 looks
                        // in talent buffs first, then halo buffs; a buff never learned leaves
                        // buffData null and adds nothing.
                        if (i == 1)
                            heroData.skillBigData.BuffDataDic.TryGetValue(buffId, out buffData);
                        else if (i == 2)
                            heroData.skillLittleData.BuffDataDic.TryGetValue(buffId, out buffData);
                        else if (i == 3)
                        {
                            if (!heroData.talentBuffDataDic.TryGetValue(buffId, out buffData))
                                heroData.haloBuffDataDic.TryGetValue(buffId, out buffData);
                        }

                        if (buffData != null)
                        {
                            // Adds the cost of every level already reached, e.g. a level 3 buff
                            // adds its first three cost entries; only the gold total is returned.
                            allGold += GetBuffLevelGold(buffObj, buffData.level);
                            allPoint += GetBuffLevelPoint(buffObj, buffData.level);
                        }
                    }
                }
            }
            return allGold;
        }

        //计算当前buff 需要的总金币
        private int GetBuffLevelGold(BuffObj buffObj, int buffLevel)
        {
            int todayGold = 0;
            //计算金币
            for (int make = 0; make < buffObj.level_up_need_coin.Length; ++make)
            {
                // Entries before index buffLevel are summed, each holding its amount in field 1
                // after splitting on '%'; e.g. amounts 100, 200, 300 with buffLevel 2 give 300,
                // and a level beyond the table sums the whole table.
                if (make < buffLevel)
                    todayGold += Convert.ToInt32(buffObj.level_up_need_coin[make].Split('%')[1]);
            }

            return todayGold;
        }

        //计算当前buff 需要的总技能点
        private int GetBuffLevelPoint(BuffObj buffObj, int buffLevel)
        {
            // Same walk as GetBuffLevelGold but over plain integers, e.g. consumes 1, 2, 4 with
            // buffLevel 2 give 3.
            int todayGold = 0;
            //计算技能点
            for (int make = 0; make < buffObj.buff_lv_consume.Length; ++make)
            {
                // Sums the skill point cost of every level already reached.
                if (make < buffLevel)
                    todayGold += buffObj.buff_lv_consume[make];
            }

            return todayGold;
        }

        #region 红点处理
        //刚进入游戏时，和玩家升级后要调用，因为可能解锁大支线
        public void InitSkillRedDotData()
        {

            // Refreshes the cache entry of every hero in HeroDataList; entries for heroes no
            // longer in the list stay in the cache.
            for (int j = 0; j < HeroDataManager.Instance.HeroDataList.Count; ++j)
            {
                var heroId = HeroDataManager.Instance.HeroDataList[j].ID;
                InitHeroSkillRedDotDataByHeroId(heroId);//一个英雄数据发生改变的时候调用

            }

            // Raised once after the loop rather than per hero, so listeners redraw one time;
            // InitHeroSkillRedDotDataByHeroId on its own raises nothing.
            EventBus.Instance.Dispatch(SKILL_REDDOT_UPDATE);
        }

        ///一个英雄数据发生改变的时候调用
        public void InitHeroSkillRedDotDataByHeroId(int heroId)
        {
            // Replaces or inserts the hero's entry; GetHeroSkillCanLevelUp reads
            // HeroDataDic[heroId], so the hero must already be loaded there.
            if (_heroSkillDic.ContainsKey(heroId))
            {
                _heroSkillDic[heroId] = GetHeroSkillCanLevelUp(heroId);                
            }
            else
            {
                _heroSkillDic.Add(heroId,GetHeroSkillCanLevelUp(heroId));
            }
        }

        //硬数据满足条件，并且解锁了功能
        public bool SkillCanLevelUpByHeroId(int heroId)
        {
            // The unlock check runs before the cache lookup; the result is true only when the
            // skill function is unlocked and the cached entry says some tree can advance.
            string text = string.Empty;
            bool isUnlock = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncSkill, out text);
            if (!_heroSkillDic[heroId].allTree)
            {
                return false;
            }
            return isUnlock;
        }

        public int GetSkillTreeHasRedDotByHeroId(int heroId)
        {
            // Returns the tree number from 1 to 3 found first by GetHeroSkillCanLevelUp, or -1
            // when none can advance.
            return _heroSkillDic[heroId].treeCanLevelUpFirst;
        }

        /// <summary>
        /// Scans trees in order 1, 2, 3 and returns at the first node that can move, so the
        /// reported tree is the lowest-numbered one with a candidate. The big-skill tree has no
        /// function gate here, while small-skill and talent trees are skipped while locked. An
        /// unlearned node counts when its level-0 unlock conditions hold, with no cost check; a
        /// learned node below its cap counts when items, skill points and gold all suffice.
        /// </summary>
        public SkillTreeRedDot GetHeroSkillCanLevelUp(int heroId)
        {
            SkillTreeRedDot data = new SkillTreeRedDot();
            HeroData heroData = HeroDataManager.Instance.HeroDataDic[heroId];
            int treeCount = Enum.GetNames(typeof(SkillTreeType)).Length;


            for (int i = 1; i <= treeCount; ++i)
            {
                SkillTreeType type = (SkillTreeType)i;
                // 1 大技能树  2 小技能树 3 天赋树
                //功能解锁
                EFuncUnlockType funcUnlockType = EFuncUnlockType.FuncTeam;
                if (type == SkillTreeType.SmallSkill)
                {
                    //小技能功能解锁
                    funcUnlockType = EFuncUnlockType.SkillSmallSkill;
                    string textSmallSkill = string.Empty;
                    bool isUnlockSmall = UserManager.Instance.CheckFuncUnlock(funcUnlockType, out textSmallSkill);
                    if (!isUnlockSmall)
                    {
                        continue;
                    }
                }
                else if (type == SkillTreeType.Talent)
                {
                    //天赋功能解锁
                    funcUnlockType = EFuncUnlockType.SkillTalent;
                    string textTalent = string.Empty;
                    bool isUnlockTalent = UserManager.Instance.CheckFuncUnlock(funcUnlockType, out textTalent);
                    if (!isUnlockTalent)
                    {
                        continue;
                    }        
                }

                int treeId = SkillTrainData.GetTreeId(heroId, (SkillTreeType)i);
                SkillModelObj heroModelObj = StaticData.GetData<SkillModelObj>(treeId);
                //先找到label 节点下的，再判断buff等级
                for (int j = 0; j < heroModelObj.point_group.Length; ++j)
                {
                    // Same '%' record layout as in GetAllNeedMaterialByHeroId; father_point is
                    // read at the same index j, so it must run parallel to point_group.
                    string[] group = heroModelObj.point_group[j].Split('%');
                    if (int.Parse(group[1]) == (int)SkillNodeType.SkillNode)
                    {
                        BuffData buffData = null;
                        if (i == 1)
                            heroData.skillBigData.BuffDataDic.TryGetValue(int.Parse(group[2]), out buffData);
                        else if (i == 2)
                            heroData.skillLittleData.BuffDataDic.TryGetValue(int.Parse(group[2]), out buffData);
                        else if (i == 3)
                        {
                            if (!heroData.talentBuffDataDic.TryGetValue(int.Parse(group[2]), out buffData))
                                heroData.haloBuffDataDic.TryGetValue(int.Parse(group[2]), out buffData);
                        }
                       

                        // No buff data means the node is not learned yet; its parent node id is
                        // turned into the parent's buff id so a HeroFather condition can check the
                        // parent's level.
                        if (buffData == null)
                        {
                            int parentBollId = int.Parse(heroModelObj.father_point[j]);
                            int parentBuffId = GetBuffIdByBollId(parentBollId, heroId, (SkillTreeType)i);

                            int buffId = int.Parse(group[2]);
                            // Level 0 selects the conditions for the first unlock.
                            int lv = 0;
                            if (SkillBollConditionIsEnough(buffId, lv, heroId, parentBuffId, (SkillTreeType)i))
                            {
                                data.allTree = true;
                                data.treeCanLevelUpFirst = i;
                                return data;
                            }
                        }
                        else
                        {
                            // Field 3 acts as the node's level cap; a node at or above it is
                            // skipped, e.g. cap 5 and level 5 moves on to the next node.
                            if (buffData.level >= int.Parse(group[3]))
                                continue;
                            // Costs are looked up by the buff's config id at its current level;
                            // all three checks run before the combined test.
                            bool isEnoghItem = SkillBollItemIsEnough(buffData.buffObj.ID, buffData.level);
                            bool isEnoghPoint = SkillPointIsEnough(buffData.buffObj.ID, heroId, buffData.level);
                            bool isEnoghGold = SkillGoldIsEnough(buffData.buffObj.ID, buffData.level);
                            if (isEnoghItem && isEnoghPoint && isEnoghGold)
                            {
                                data.allTree = true;
                                data.treeCanLevelUpFirst = i;
                                return data;
                            }
                        }
                    }
                }
                
            }
            // -1 marks that no node in any unlocked tree is ready.
            data.allTree = false;
            data.treeCanLevelUpFirst = -1;
            return data;
        }

        /// <summary>
        /// Linear search for the node whose field 0 equals parentBollId, returning its buff id;
        /// with no match it returns 0, and a HeroFather check then finds no parent data unless a
        /// buff has id 0, so it sees level 0.
        /// </summary>
        public int GetBuffIdByBollId(int parentBollId, int heroId, SkillTreeType type)
        {
            int treeId = SkillTrainData.GetTreeId(heroId, type);
            SkillModelObj heroModelObj = StaticData.GetData<SkillModelObj>(treeId);
            for (int j = 0; j < heroModelObj.point_group.Length; ++j)
            {
                string[] group = heroModelObj.point_group[j].Split('%');
                if (int.Parse(group[0]) == parentBollId)
                {
                    return int.Parse(group[2]);
                }
            }
            return 0;

        }
        //这个技能的某一级前提条件满足
        public bool SkillBollConditionIsEnough(int buffId, int lv, int heroId, int parentBuffId, SkillTreeType type)
        {
            // Every condition for this buff level is ANDed; &= evaluates them all without stopping
            // early, and an empty condition list yields true.
            bool isEnough = true;
            var needData = SkillTrainData.GetLvUnlockData(buffId, lv);
            for (int i = 0; i < needData.Count; i++)
            {
                isEnough &= GetUnLockData(needData[i], heroId, parentBuffId, type);
            }

            return isEnough;
        }
        //包含父节点的判断逻辑
        public bool GetUnLockData(UnLockData unLockData, int heroId, int parentBuffId, SkillTreeType type)
        {
            bool ret = false;
            // A condition type not listed leaves ret false and fails the level. HeroFather treats
            // an unlearned parent as level 0, e.g. needNum 1 with no parent data fails.
            switch (unLockData.type)
            {
                case TreeBollUnLockType.PlayerLevel:
                    ret = UserManager.Instance.UserInfo.level >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroStar:
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].Star >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroQuality:
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].GetQuality() >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroLevel:
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].Level >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.EquipLevel:
                    ret = SkillTrainData.GetHerdExclusiveEquip(heroId).Star >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroFather:
                    HeroData temp = HeroDataManager.Instance.HeroDataDic[heroId];

                    BuffData fatherBuffData = null;
                    if (type == SkillTreeType.BigSkill)
                        temp.skillBigData.BuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    else if (type == SkillTreeType.SmallSkill)
                        temp.skillLittleData.BuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    else if (type == SkillTreeType.Talent)
                    {
                        if (!temp.talentBuffDataDic.TryGetValue(parentBuffId, out fatherBuffData))
                            temp.haloBuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    }

                    int fatherLev = fatherBuffData != null ? fatherBuffData.level : 0;

                    ret = fatherLev >= unLockData.needNum;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Same AND over conditions as SkillBollConditionIsEnough, but through GetUnLockDataNow.
        /// </summary>
        public bool SkillBollConditionIsEnoughNow(int buffId, int lv, int heroId, int parentBuffId, SkillTreeType type)
        {
            bool isEnough = true;
            var needData = SkillTrainData.GetLvUnlockData(buffId, lv);
            for (int i = 0; i < needData.Count; i++)
            {
                isEnough &= GetUnLockDataNow(needData[i], heroId, parentBuffId, type);
            }

            return isEnough;
        }
        //点亮一个球达到二级高等级时候所要求的条件
        public bool SkillBollConditionIsEnoughStarNow(int buffId, int lv, int heroId, int parentBuffId, SkillTreeType type)
        {
            // Same AND over conditions, routed through GetUnLockDataStarNow.
            bool isEnough = true;
            var needData = SkillTrainData.GetLvUnlockData(buffId, lv);
            for (int i = 0; i < needData.Count; i++)
            {
                isEnough &= GetUnLockDataStarNow(needData[i], heroId, parentBuffId, type);
            }

            return isEnough;
        }
        //包含父节点的判断逻辑
        public bool GetUnLockDataNow(UnLockData unLockData, int heroId, int parentBuffId, SkillTreeType type)
        {
            bool ret = false;
            switch (unLockData.type)
            {
                case TreeBollUnLockType.PlayerLevel:
                    ret = UserManager.Instance.UserInfo.level >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroStar:
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].Star >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroQuality:
                    // Unlike GetUnLockData, quality must equal needNum exactly, e.g. needNum 3
                    // fails for quality 4; the other types keep the same tests.
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].GetQuality() == unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroLevel:
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].Level >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.EquipLevel:
                    ret = SkillTrainData.GetHerdExclusiveEquip(heroId).Star >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroFather:
                    HeroData temp = HeroDataManager.Instance.HeroDataDic[heroId];

                    BuffData fatherBuffData = null;
                    if (type == SkillTreeType.BigSkill)
                        temp.skillBigData.BuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    else if (type == SkillTreeType.SmallSkill)
                        temp.skillLittleData.BuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    else if (type == SkillTreeType.Talent)
                    {
                        if (!temp.talentBuffDataDic.TryGetValue(parentBuffId, out fatherBuffData))
                            temp.haloBuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    }

                    int fatherLev = fatherBuffData != null ? fatherBuffData.level : 0;

                    ret = fatherLev >= unLockData.needNum;
                    break;
            }
            return ret;
        }

        //点亮一个球达到二级高等级时候所要求的条件
        public bool GetUnLockDataStarNow(UnLockData unLockData, int heroId, int parentBuffId, SkillTreeType type)
        {
            bool ret = false;
            switch (unLockData.type)
            {
                case TreeBollUnLockType.PlayerLevel:
                    ret = UserManager.Instance.UserInfo.level >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroStar:
                    // Star must equal needNum exactly here, e.g. needNum 3 with a 4-star hero
                    // fails where GetUnLockData passes; every other type keeps its >= test.
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].Star == unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroQuality:
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].GetQuality() >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroLevel:
                    ret = HeroDataManager.Instance.HeroDataDic[heroId].Level >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.EquipLevel:
                    ret = SkillTrainData.GetHerdExclusiveEquip(heroId).Star >= unLockData.needNum;
                    break;
                case TreeBollUnLockType.HeroFather:
                    HeroData temp = HeroDataManager.Instance.HeroDataDic[heroId];

                    BuffData fatherBuffData = null;
                    if (type == SkillTreeType.BigSkill)
                        temp.skillBigData.BuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    else if (type == SkillTreeType.SmallSkill)
                        temp.skillLittleData.BuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    else if (type == SkillTreeType.Talent)
                    {
                        if (!temp.talentBuffDataDic.TryGetValue(parentBuffId, out fatherBuffData))
                            temp.haloBuffDataDic.TryGetValue(parentBuffId, out fatherBuffData);
                    }

                    int fatherLev = fatherBuffData != null ? fatherBuffData.level : 0;

                    ret = fatherLev >= unLockData.needNum;
                    break;
            }
           

            return ret;
        }

        public bool SkillBollItemIsEnough(int buffId, int lv)
        {
            // Each required item is looked up in the bag by template id and its count compared
            // with the need; all must hold, and a level needing no items yields true.
            bool isEnough = true;
            List<ItemData> items = SkillTrainData.GetLvNeedItemData(buffId, lv);
            for (int i = 0; i < items.Count; i++)
            {
                ItemData bagItem = BagManager.Instance.GetItemDataByTid(items[i].itemid);
                isEnough &= bagItem.num >= items[i].num;
            }

            return isEnough;
        }

        //技能小球需要的技能点判断
        public bool SkillPointIsEnough(int buffId, int heroId, int lv)
        {
            HeroData temp = HeroDataManager.Instance.HeroDataDic[heroId];
            // Compares the hero's own skill point pool, which SkillPointUpdate keeps current, with
            // the cost for this buff at level lv.
            int needPoint = SkillTrainData.GetNeedSkillPoint(buffId, lv);
            bool isEnough = temp.heroInfoAll.hero.skillpt >= needPoint;
            return isEnough;
        }

        //技能小球需要的金币判断
        public bool SkillGoldIsEnough(int buffId, int lv)
        {
            // Compares account gold with the gold SkillTrainData gives for this buff at level lv;
            // equal amounts count as enough.
            if (UserManager.Instance.UserInfo.gold >= SkillTrainData.GetNeedGold(buffId, lv))
                return true;
            else
                return false;
        }
        #endregion

        #region 消息处理 
        /// <summary>
        /// Binds each of the four server commands to one handler below; each handler updates
        /// HeroData in place.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.RET_SYN_SKILLTREE, BuffLevelUp);
            NetService.Instance().RegisterFeedback(Command.RET_SYN_SKILLCHG, SkillLevelUp);
            NetService.Instance().RegisterFeedback(Command.RET_HERO_SKILL_CHG, SkillPointUpdate);
            NetService.Instance().RegisterFeedback(Command.RET_SKILL_RESET, SkillPointReset);
        }

        //buff升级接口回调
        private void BuffLevelUp(byte[] msg)
        {
            herobuff temp = null;
            RetSkillTreeSync retdata = ProtobufHelper.DeSerialize<RetSkillTreeSync>(msg);
            int treeId = retdata.treeid;
            // The last decimal digit of treeid gives the tree type, e.g. 1012 % 10 = 2 selects
            // SmallSkill; a digit outside 1 to 3 hits default and changes no list.
            int type = treeId % 10;
            HeroData heroData = HeroDataManager.Instance.HeroDataDic[retdata.heroid];
            switch ((SkillTreeType)type)
            {
                case SkillTreeType.BigSkill:
                    // Updates the tree's protobuf buff list: an existing entry gets the new level,
                    // otherwise a new entry is appended.
                    temp = heroData.heroInfoAll.bsbuff.bufflist.Find(x => x.buffid == retdata.objid);
                    if (temp != null)
                    {
                        temp.lv = retdata.lv;
                    }
                    else
                    {
                        herobuff t = new herobuff();
                        t.lv = retdata.lv;
                        t.buffid = retdata.objid;
                        heroData.heroInfoAll.bsbuff.bufflist.Add(t);
                    }
                    break;
                case SkillTreeType.SmallSkill:
                    temp = heroData.heroInfoAll.smbuff.bufflist.Find(x => x.buffid == retdata.objid);
                    if (temp != null)
                    {
                        temp.lv = retdata.lv;
                    }
                    else
                    {
                        herobuff t = new herobuff();
                        t.lv = retdata.lv;
                        t.buffid = retdata.objid;
                        heroData.heroInfoAll.smbuff.bufflist.Add(t);
                    }
                    break;
                case SkillTreeType.Talent:
                    temp = heroData.heroInfoAll.tfbuff.bufflist.Find(x => x.buffid == retdata.objid);
                    if (temp != null)
                    {
                        temp.lv = retdata.lv;
                    }
                    else
                    {
                        herobuff t = new herobuff();
                        t.lv = retdata.lv;
                        t.buffid = retdata.objid;
                        heroData.heroInfoAll.tfbuff.bufflist.Add(t);
                    }
                    break;
                default:
                    break;
            }
            HeroData data = HeroDataManager.Instance.HeroDataDic[retdata.heroid];
            // temp is still null when the buff was just appended or the type was unknown, so
            // needAdd marks a first-time buff for UpdateHeroSkillBuffData; a fresh herobuff
            // carrying the pushed id and level is built for that case.
            bool needAdd = temp == null;
            if (temp != null)
            {
                temp.lv = retdata.lv;
            }
            else
            {
                temp = new herobuff();
                temp.lv = retdata.lv;
                temp.buffid = retdata.objid;
            }

            //技能树修改引起刷新
            data.UpdateHeroSkillBuffData((SkillTreeType)type, temp, needAdd);

            // Listeners receive the decoded RetSkillTreeSync as the event's single data element.
            SimpleEvent EState = new SimpleEvent("UpdateBollBuff");
            EState.data = new object[1];
            EState.data[0] = retdata;
            EventBus.Instance.Dispatch(EState);
        }

        //技能本身等级刷新
        private void SkillLevelUp(byte[] msg)
        {
            RetSkillSync retdata = ProtobufHelper.DeSerialize<RetSkillSync>(msg);
            HeroData heroData = HeroDataManager.Instance.HeroDataDic[retdata.heroid];
            // The skill must already be in the hero's skill list; Find returns null otherwise and
            // the next line throws.
            var heroTemp = heroData.heroInfoAll.skill.skillist.Find(x => x.skillid == retdata.skill.skillid);
            heroTemp.level = retdata.skill.level;
            heroTemp.exp = retdata.skill.exp;
            // Level and exp go into the protobuf entry first, then UpdateHeroSkillData receives
            // it, and UpdateBollSkill carries the decoded message.
            heroData.UpdateHeroSkillData(heroTemp);

            SimpleEvent EState = new SimpleEvent("UpdateBollSkill");
            EState.data = new object[1];
            EState.data[0] = retdata;
            EventBus.Instance.Dispatch(EState);
        }

        //技能点更新
        private void SkillPointUpdate(byte[] msg)
        {
            HeroSkptChg retdata = ProtobufHelper.DeSerialize<HeroSkptChg>(msg);
            // The pushed value replaces the hero's skill points outright rather than adding to
            // them.
            HeroDataManager.Instance.HeroDataDic[retdata.typeID].heroInfoAll.hero.skillpt = retdata.skillpt;
        }

        //技能重置
        private void SkillPointReset(byte[] msg)
        {
            RetSkillReset retdata = ProtobufHelper.DeSerialize<RetSkillReset>(msg);
            HeroData heroData = HeroDataManager.Instance.HeroDataDic[retdata.typeID];
            // The derived buff dictionaries are emptied and the protobuf lists replaced by the
            // server's before InitHeroSkillData runs, so it rebuilds from the reset data alone;
            // FightPowerChange follows.
            heroData.skillBigData.BuffDataDic.Clear();
            heroData.skillLittleData.BuffDataDic.Clear();
            heroData.haloBuffDataDic.Clear();
            heroData.talentBuffDataDic.Clear();
            heroData.heroInfoAll.bsbuff = retdata.bsbuff;
            heroData.heroInfoAll.smbuff = retdata.smbuff;
            heroData.heroInfoAll.tfbuff = retdata.tfbuff;
            heroData.heroInfoAll.skill = retdata.skill;

            heroData.InitHeroSkillData();
            EventBus.Instance.Dispatch("FightPowerChange");
        }
        #endregion
    }
}
