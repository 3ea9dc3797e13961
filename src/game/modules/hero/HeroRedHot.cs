/*
 * Decides, from StaticData config rows, the player's bag and the user and hero managers, whether a
 * hero-development action is available now. Results are booleans that the class's comments call
 * red dots, plus one count and one index. Aggregate checks such as GetHero, GetAllHero and
 * CheckHeroCultivate call the narrower per-feature checks in a fixed order and return at the first
 * true, so an earlier check hides later ones. Many checks first test a function-unlock flag, then
 * compare configured costs in gold, items, fragments or experience with what the player holds. The
 * class has no fields, so every call reads current manager state.
 */
using System.Collections.Generic;
using UnityEngine;
using MsgPb;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using game.common.info.data;
using game.common.info;
using game.data;
using game.modules.Skill;
using AssemblyCSharp;
using game.modules.equip;

namespace game.modules.hero
{
    /// <summary>
    /// All members are static and no state is kept between calls, so results can change whenever
    /// the bag, the user info or a hero's data changes.
    /// </summary>
    public class HeroRedHot
    {
        /// <summary>
        /// Returns true when any of the hero's gene groups offers an action. Two gates come first,
        /// both keyed by "Panel_grade_zh": the user level must reach system_show_lv of that unlock
        /// row, and the key must pass CheckFuncUnlock. Then each id in heroObj.gene_type is
        /// resolved to a GeneObj and handed to GetHeroBigGene. The first hit ends the scan, and an
        /// empty gene_type array yields false.
        /// </summary>
        public static bool GetHeroGene(HeroData heroData)
        {
            if (heroData == null)
            {
                return false;
            }
            // Both gates must pass; failing either returns false before any gene row is read.
            SystemUnlockObj lr_open_info = StaticData.GetData<SystemUnlockObj>((int)HeroCommon.TagboardUnlock["Panel_grade_zh"]);
            if (UserManager.Instance.UserInfo.level < lr_open_info.system_show_lv)
            {
                return false;
            }
            if (!UserManager.Instance.CheckFuncUnlock(HeroCommon.TagboardUnlock["Panel_grade_zh"]))
            {
                return false;
            }
            for (int i = 0; i < heroData.heroObj.gene_type.Length; i++)
            {
                GeneObj gene = StaticData.GetData<GeneObj>(heroData.heroObj.gene_type[i]);
                if (GetHeroBigGene(gene, heroData))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A big gene counts when CheckBigGeneLock returns exactly 1. Any other value falls through
        /// to the child ids in gene_son, each tested with GetHeroSmallGene, and the first child
        /// that qualifies returns true. An empty gene_son with a non-1 lock result gives false.
        /// </summary>
        public static bool GetHeroBigGene(GeneObj geneObj, HeroData heroData)
        {
            if (heroData == null)
            {
                return false;
            }
            if (HeroGeneManager.Instance.CheckBigGeneLock(geneObj, heroData)==1)
            {
          
                return true;
            }

            for (int i = 0; i < geneObj.gene_son.Length; i++)
            {
                if (GetHeroSmallGene(geneObj.gene_son[i], heroData))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetHeroSmallGene(int id, HeroData heroData)
        {
            if (heroData == null)
            {
                return false;
            }

            // A small gene counts when CheckSmallGeneLock returns exactly 1 or CheckSmallGeneLevel
            // is true; through the short-circuit ||, the level check runs only when the lock
            // result was not 1.
            if (HeroGeneManager.Instance.CheckSmallGeneLock(id, heroData)==1 || HeroGeneManager.Instance.CheckSmallGeneLevel(id, heroData))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 星运
        /// </summary>
        /// <returns></returns>
        public static bool GetXingYun(HeroData heroData)
        {
            // Gated on the FuncXingYun unlock; when it is locked, neither the stock threshold nor
            // the per-hero slot check below runs.
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncXingYun))
            {
                return false;
            }
            // Common config row 1 holds starstone_storage_prompt. Once StarStoneCount(0) reaches
            // it, the result is true whatever the hero: threshold 50 with 50 stones held gives
            // true. Below the threshold, the answer falls back to GetStarStone for this hero.
            CommonObj cObj = StaticData.GetData<CommonObj>(1);
            int starstoneCount = BagManager.Instance.StarStoneCount(0);
            if (starstoneCount >= cObj.starstone_storage_prompt)
            {
                return true;
            }
            return GetStarStone(heroData);
        }

        /// <summary>
        /// 获取所有可冲破的武将
        /// </summary>
        /// <returns></returns>
        public static bool GetAllFirstly()
        {
            // Walks every break-through team row and every hero id it lists, stopping at the first
            // pair that GetFirstly(int, HeroFirstlyTeamObj) accepts; a hero listed in several rows
            // is tested once per row.
            List<HeroFirstlyTeamObj> allList = StaticData.GetList<HeroFirstlyTeamObj>();
            foreach (HeroFirstlyTeamObj heroFirstlyTeamObj in allList)
            {
                foreach (int heroID in heroFirstlyTeamObj.hero_id)
                {
                    if (GetFirstly(heroID, heroFirstlyTeamObj))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取武将能否冲破
        /// </summary>
        /// <param name="heroid">武将ID</param>
        /// <param name="hft"></param>
        /// <returns></returns>
        public static bool GetFirstly(int heroid, HeroFirstlyTeamObj hft)
        {
            // The checks run in a fixed order. The hero must be owned, and team rows with ID above
            // 100 are skipped unless IsFirstlyTeamClone is set. A hero at maximum quality and
            // quality step is rejected. A full experience bar accepts without looking at items,
            // and otherwise a single break item with a count above zero accepts. For example, a
            // row with ID 101 is rejected whenever the clone flag is off, whatever items the hero
            // has.
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(heroid);
            if (heroData == null)
            {
                return false;
            }
            if (!FirstActionValueManager.Instance.IsFirstlyTeamClone && hft.ID > 100)
            {
                return false;
            }

            //品质和品质大阶已满
            if (FirstActionValueManager.Instance.IsQualityAndQualityLvMax(heroData.heroInfoAll.hero.fquality, heroData.heroInfoAll.hero.flevel))
            {
                return false;
            }

            //经验是否已经满了
            if (FirstActionValueManager.Instance.IsQualityLvMax(heroData.heroInfoAll.hero.fquality, heroData.heroInfoAll.hero.flevel, heroData.heroInfoAll.hero.fvalue))
            {
                // Full experience is enough on its own; the row's items are not consulted.
                return true;
            }

            //突破道具够不够
            foreach (int item in hft.item_id)
            {
                // Only num > 0 is tested, so one unit of any listed item is enough; no required
                // quantity is compared.
                if (BagManager.Instance.GetItemDataByTid(item).num > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the first team row that lists heroid and under which the hero can break through,
        /// and returns it in teamObj; teamObj stays null when the result is false. The inner break
        /// stops scanning a row once the id is found there and the search moves on to the next row,
        /// so a hero listed in several rows is tested against each until one accepts.
        /// </summary>
        public static bool GetFirstly(int heroid, out HeroFirstlyTeamObj teamObj)
        {
            teamObj = null;
            List<HeroFirstlyTeamObj> allList = StaticData.GetList<HeroFirstlyTeamObj>();
            for (int i = 0; i < allList.Count; i++)
            {
                HeroFirstlyTeamObj td = allList[i];
                for (int j = 0; j < td.hero_id.Length; j++)
                {
                    if (td.hero_id[j] == heroid)
                    {
                        bool canBreak = GetFirstly(heroid, allList[i]);
                        if (canBreak)
                        {
                            teamObj = allList[i];
                            return true;
                        }
                        break;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns talent_big - 1 of the first talent row, in table order, that GetTeam accepts, or
        /// -1 when none does. For example, a first hit with talent_big 3 yields 2, turning the
        /// 1-based config value into a 0-based one.
        /// </summary>
        public static int GetTeamIndex()
        {
            int idx = -1;
            List<TeamTalentDevelopObj> allList = StaticData.GetList<TeamTalentDevelopObj>();
            foreach (TeamTalentDevelopObj td in allList)
            {
                if (GetTeam(td))
                {
                    idx = td.talent_big - 1;
                    break;
                }
            }
            return idx;
        }
        /// <summary>
        /// 获取阵法修炼
        /// </summary>
        /// <returns></returns>
        public static bool GetAllTeam()
        {
            // Same scan as GetTeamIndex, but it only reports whether any row qualifies.
            List<TeamTalentDevelopObj> allList = StaticData.GetList<TeamTalentDevelopObj>();
            foreach (TeamTalentDevelopObj td in allList)
            {
                if (GetTeam(td))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取阵法天赋能否升级
        /// </summary>
        /// <param name="teamObj"></param>
        /// <returns></returns>
        public static bool GetTeam(TeamTalentDevelopObj teamObj)
        {

            // A talent row qualifies when three unlock conditions hold, the talent is not at level
            // 10, and the player can pay both costs of the next step. condition1 treats 0 as no
            // player-level requirement. condition2 reads unlock_condition2 as another talent's id
            // and the level that talent must reach. condition3 reads unlock_condition3 as a
            // selector, 1 for state1 and 2 for state2, and a required value; any other selector
            // leaves preLv at 0.
            bool star = false;
            // This talent's current level from TrainManager; level 10 is excluded from the cost
            // check below.
            int lv = TrainManager.Instance.GetLvByTal(teamObj.ID);
            int upLv = 0;
            if (teamObj.unlock_condition2.Length > 0)
            {
                // Index 0 is the prerequisite talent id; its level is compared with index 1 in
                // condition2.
                upLv = TrainManager.Instance.GetLvByTal(teamObj.unlock_condition2[0]);
            }

            bool condition1 = teamObj.unlock_condition1 == 0?true: (UserManager.Instance.UserInfo.level >= teamObj.unlock_condition1);
            bool condition2 = teamObj.unlock_condition2 == null || teamObj.unlock_condition2.Length == 0 ? true :upLv >= teamObj.unlock_condition2[1];
            int preLv = 0;
            if (teamObj.unlock_condition3.Length>0)
            {
                switch (teamObj.unlock_condition3[0])
                {
                    case 1:
                        // The selector picks which TlInfo progress value must reach
                        // unlock_condition3[1].
                        preLv = TrainManager.Instance.TlInfo.state1;
                        break;
                    case 2:
                        preLv = TrainManager.Instance.TlInfo.state2;
                        break;
                }
            }
            bool condition3 = teamObj.unlock_condition3 == null || teamObj.unlock_condition3.Length == 0 ? true : preLv >= teamObj.unlock_condition3[1];

            // The cost arrays hold four steps: levels 0 to 2 use index 0, 3 to 5 use index 1, 6 to
            // 8 use index 2, and 9 uses index 3. For example, at level 4 the row needs
            // coin_expend[1] gold and talent_point_expend[1] talent points, which must not exceed
            // UserInfo.gold and UserInfo.tlpt.
            if (condition1 && condition2 && condition3 && lv != 10)
            {
                int idx = 0;
                if (lv < 3)
                {
                    idx = 0;
                }
                else if (lv >= 3 && lv < 6)
                {
                    idx = 1;
                }
                else if (lv >= 6 && lv < 9)
                {
                    idx = 2;
                }
                else if (lv == 9)
                {
                    idx = 3;
                }
                // Both comparisons use <=, so a cost equal to the held amount counts as
                // affordable.
                star = teamObj.coin_expend[idx] <= UserManager.Instance.UserInfo.gold
                     && teamObj.talent_point_expend[idx] <= UserManager.Instance.UserInfo.tlpt; 
            }

            return star;
        }

        /// <summary>
        /// 红点 武将培养
        /// </summary>
        public static bool CheckHeroCultivate()
        {
            // First pass covers only heroes in the PVE lineup. For each hero, skill upgrade,
            // equipment and GetHero are tried in that order, and the first true returns.
            List<HeroData> heroList = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();
            for (int i = 0; i < heroList.Count; i++)
            {
                HeroData heroData = heroList[i];
                if (SkillDataManager.Instance.SkillCanLevelUpByHeroId(heroData.ID))
                {
                    return true;
                }

                if (EquipRedDot.CheckHeroEquipRedHot(heroData.ID, true))
                {
                    return true;
                }

                if (GetHero(heroData))
                {
                    return true;
                }
            }

            // Second pass covers every configured hero not removed by RemoveShieldedHero. Owned
            // heroes are skipped here, and an unowned one sets the result when enough fragments
            // exist to compose it.
            List<HeroObj> allList = StaticData.GetList<HeroObj>();
            RemoveShieldedHero(ref allList);
            for (int j = 0; j < allList.Count; j++)
            {
                HeroData fighter = HeroDataManager.Instance.getHeroDataByConfigId(allList[j].ID);
                // 玩家未拥有此fighter的数据，判断是否可合成hero
                if (fighter == null)
                {
                    if (GetHeroCompound(allList[j].ID))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取所有英雄红点
        /// </summary>
        /// <returns></returns>
        public static bool GetAllHero()
        {
            // Unlike CheckHeroCultivate, this considers every configured, unshielded hero rather
            // than only the lineup, and it does not check equipment. Unowned heroes are tested for
            // composition; owned ones are tested with GetHero and then for skill upgrades.
            List<HeroObj> allList = StaticData.GetList<HeroObj>();
            RemoveShieldedHero(ref allList);
            foreach (HeroObj mHero in allList)
            {
                HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(mHero.ID);
                //合成
                if (heroData == null)
                {
                    if (GetHeroCompound(mHero.ID))
                    {
                        return true;
                    }
                }
                else
                {
                    //英雄
                    if (GetHero(heroData))
                    {
                        return true;
                    }
                    //技能
                    if (SkillDataManager.Instance.SkillCanLevelUpByHeroId(heroData.ID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Per-hero variant that checks equipment first, then GetHero, then skills. heroData must
        /// not be null, since its ID is read at once.
        /// </summary>
        public static bool GetHeroAll(HeroData heroData)
        {
            if(EquipRedDot.CheckHeroEquipRedHot(heroData.ID, true))
            {
                return true;
            }

            if (GetHero(heroData))
            {
                return true;
            }
            //技能
            if (SkillDataManager.Instance.SkillCanLevelUpByHeroId(heroData.ID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same chain as GetHero minus the level-up check: star, gene, base attributes, then star
        /// stone, returning at the first true. Gated on FuncCharacterCultivate, so a locked
        /// function returns false without reading the hero.
        /// </summary>
        public static bool GetStrengthRedDot(HeroData heroData)
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncCharacterCultivate))
            {
                return false;
            }

            bool isOpen = false;

            //红星升阶
            isOpen = GetHeroStar(heroData);
            if (isOpen)
            {
                return isOpen;
            }

            //英勇天赋
            isOpen = GetHeroGene(heroData);
            if (isOpen)
            {
                return isOpen;
            }

            //基础属性
            isOpen = GetHeroQuality(heroData);
            if (isOpen)
            {
                return isOpen;
            }

            //同一武将添加星运
            isOpen = GetStarStone(heroData);
            if (isOpen)
            {
                return isOpen;
            }
          

            return isOpen;
        }


        /// <summary>
        /// Order is level-up, star, gene, base attributes, then star stone, and earlier checks
        /// short-circuit the later ones. Every earlier true has already returned, so the final
        /// return always yields the star stone result.
        /// </summary>
        public static bool GetHero(HeroData heroData)
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncCharacterCultivate))
            {
                return false;
            }
            
            bool isOpen = false;

            //升级
            isOpen = GetHeroLevel(heroData);
            if (isOpen)
            {
                return isOpen;
            }

            //红星升阶
            isOpen = GetHeroStar(heroData);
            if (isOpen)
            {
                return isOpen;
            }

            //英勇天赋
            isOpen = GetHeroGene(heroData);
            if (isOpen)
            {
                return isOpen;
            }

            //基础属性
            isOpen = GetHeroQuality(heroData);
            if (isOpen)
            {
                return isOpen;
            }

            //同一武将添加星运
            isOpen = GetStarStone(heroData);
            if (isOpen)
            {
                return isOpen;
            }
            return isOpen;
        }
        /// <summary>
        /// 同一武将添加星运
        /// </summary>
        /// <param name="heroData"></param>
        /// <returns></returns>
        public static bool GetStarStone(HeroData heroData)
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncXingYun))
            {
                return false;
            }

            // A configured seat counts only when its own system_id passes as an unlock flag and
            // the hero has nothing in it. For such a seat, every item in the stone bag is offered
            // to CanEquipStone with the seat ID. A null or empty message means the stone fits, and
            // the first fit returns true.
            var stoneSeatList = StaticData.GetList<StarstoneSeatObj>();
            var mItemsList = BagManager.Instance.GetItemListByBagType(BagManager.Instance.StonePackID);

            // If either the seat table or the bag list is null, the result is false.
            if (stoneSeatList != null && mItemsList != null)
            {
                for (int i = 0; i < stoneSeatList.Count; i++)
                {
                    var stoneSeatObj = stoneSeatList[i];
                    var slotOpenResult = UserManager.Instance.CheckFuncUnlock((EFuncUnlockType)stoneSeatObj.system_id);
                    var slotOccupied = heroData.StoneSlotOccupied(stoneSeatObj);
                    if (slotOpenResult && !slotOccupied)
                    {
                        for (int j = 0; j < mItemsList.Count; j++)
                        {
                            // Each bag entry is cast to ItemStarStoneData to reach its ItemStone.
                            var itemStarStoneData = mItemsList[j] as ItemStarStoneData;
                            var msg = heroData.CanEquipStone(itemStarStoneData.ItemStone, stoneSeatObj.ID);
                            if (string.IsNullOrEmpty(msg))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Counts open, empty seats for which some not-yet-counted bag stone fits, so each stone is
        /// used for at most one seat. Example: two open empty seats and stones A and B that both
        /// fit. Seat one takes A, seat two skips A as already listed and takes B, giving 2; with
        /// only A in the bag the result is 1.
        /// </summary>
        public static int GetStarStoneCount(HeroData heroData)
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncXingYun))
            {
                return 0;
            }

            int iradcount = 0;
            // Tracks stones already assigned so that one stone is not counted for two seats.
            List<Itemstone> starList = new List<Itemstone>();
            var stoneSeatList = StaticData.GetList<StarstoneSeatObj>();
            var mItemsList = BagManager.Instance.GetItemListByBagType(BagManager.Instance.StonePackID);

            if (stoneSeatList != null && mItemsList != null)
            {
                for (int i = 0; i < stoneSeatList.Count; i++)
                {
                    var stoneSeatObj = stoneSeatList[i];
                    var slotOpenResult = UserManager.Instance.CheckFuncUnlock((EFuncUnlockType)stoneSeatObj.system_id);
                    var slotOccupied = heroData.StoneSlotOccupied(stoneSeatObj);
                    if (slotOpenResult && !slotOccupied)
                    {
                        for (int j = 0; j < mItemsList.Count; j++)
                        {
                            var itemStarStoneData = mItemsList[j] as ItemStarStoneData;
                            var msg = heroData.CanEquipStone(itemStarStoneData.ItemStone, stoneSeatObj.ID);
                            if (string.IsNullOrEmpty(msg) && !starList.Contains(itemStarStoneData.ItemStone))
                            {
                                starList.Add(itemStarStoneData.ItemStone);
                                iradcount++;
                                // Stop at the first fitting stone, so a seat adds at most one to
                                // the count.
                                break;
                            }
                        }
                    }
                }
            }

            return iradcount;
        }

        /// <summary>
        /// 基础属性
        /// </summary>
        /// <returns></returns>
        public static bool GetHeroQuality(HeroData heroData)
        {
            //优先武勇
            bool isTop = false;

            //武勇
            isTop = GetHeroSmallQuality(heroData, QualityEnum.Strength);
            // The five attributes are tried in order: strength, wisdom, agility, balance,
            // dexterous. A ready small step on any of them ends the check with true.
            if (isTop)
            {
                return isTop;
            }

            //智略
            isTop = GetHeroSmallQuality(heroData, QualityEnum.Wisdom);
            if (isTop)
            {
                return isTop;
            }

            //统御
            isTop = GetHeroSmallQuality(heroData, QualityEnum.Agility);
            if (isTop)
            {
                return isTop;
            }

            //政务
            isTop = GetHeroSmallQuality(heroData, QualityEnum.Balance);
            if (isTop)
            {
                return isTop;
            }

            //急速
            isTop = GetHeroSmallQuality(heroData, QualityEnum.Dexterous);
            if (isTop)
            {
                return isTop;
            }

            // When no small step is ready, the big step is considered. Every attribute level must
            // be either above quality or not above zero. For example, with quality 2 and levels 3,
            // 3, 3, 0, 3 the nesting reaches the last test and canUp is true; a single level of 1
            // or 2 keeps it false.
            bool canUp = false;

            if (heroData.heroInfoAll.hero.strLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.strLevel <= 0)
            {
                if (heroData.heroInfoAll.hero.inteLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.inteLevel <= 0)
                {
                    if (heroData.heroInfoAll.hero.agiLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.agiLevel <= 0)
                    {
                        if (heroData.heroInfoAll.hero.balanLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.balanLevel <= 0)
                        {
                            canUp = heroData.heroInfoAll.hero.sensLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.sensLevel <= 0;
                        }
                    }
                }
            }
            isTop = canUp;

            if (isTop)
            {
                // The next big step's row is found through GetQualityId(quality + 1). When that
                // row exists and its level is above the hero's level, the result is false; a
                // missing row does not block the true.
                QualityFameBigObj nextObj = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId(heroData.heroInfoAll.hero.quality + 1));
                if (nextObj != null && nextObj.level > heroData.heroInfoAll.hero.level)
                {
                    return false;
                }
                return isTop;
            }
            else
            {
                return isTop;
               
            }
        }

        /// <summary>
        /// 判断该武将是否有大阶红点表现
        /// </summary>
        /// <param name="heroData"></param>
        /// <returns></returns>
        public static bool GetHeroBigQuality(HeroData heroData)
        {
            // Same all-attributes test as the second half of GetHeroQuality, but without the
            // hero-level check against the next big step.
            bool canUp = false;

            if (heroData.heroInfoAll.hero.strLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.strLevel <= 0)
            {
                if (heroData.heroInfoAll.hero.inteLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.inteLevel <= 0)
                {
                    if (heroData.heroInfoAll.hero.agiLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.agiLevel <= 0)
                    {
                        if (heroData.heroInfoAll.hero.balanLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.balanLevel <= 0)
                        {
                            canUp = heroData.heroInfoAll.hero.sensLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.sensLevel <= 0;
                        }
                    }
                }
            }

            return canUp;
        }

        /// <summary>
        /// 判断该武将的属性是否有小阶红点表现
        /// </summary>
        /// <param name="heroData"></param>
        /// <param name="qualityType"></param>
        /// <returns></returns>
        public static bool GetHeroSmallQuality(HeroData heroData, QualityEnum qualityType)
        {
            // Each case follows the same steps for one attribute. A level of 0 or below means the
            // attribute is not open and returns false. The current row comes from the hero's
            // attribute id, and a row marked lv_max returns false. The next row is read at
            // currObj.ID + 1, the hero's Level must reach its need_lv, and the player's gold must
            // cover consume_gold.
            bool bon = true;


            switch (qualityType)
            {
                //武
                case QualityEnum.Strength:
                    if (heroData.heroInfoAll.hero.strLevel > 0)
                    {
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetStrengthId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        // Relies on the rows of one attribute being stored at consecutive IDs.
                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //金币去不足
                        if (nextObj.consume_gold > UserManager.Instance.UserInfo.gold)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        bon = (heroData.heroInfoAll.hero.strLevel <= heroData.heroInfoAll.hero.quality);

                        if (bon)
                        {
                            // Every item in consume_item_use must be held in at least the mapped
                            // quantity, and one shortfall sets false. Example: needing 5 of an
                            // item while holding 3 makes the result false. An empty map leaves the
                            // result true.
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Wisdom:
                    // Same steps as the strength case, using inteLevel and GetWisdomId.
                    if (heroData.heroInfoAll.hero.inteLevel > 0)
                    {
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetWisdomId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //金币去不足
                        if (nextObj.consume_gold > UserManager.Instance.UserInfo.gold)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        bon = (heroData.heroInfoAll.hero.inteLevel <= heroData.heroInfoAll.hero.quality);

                        if (bon)
                        {
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                      
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Agility:
                    // Same steps as the strength case, using agiLevel and GetAgilityId.
                    if (heroData.heroInfoAll.hero.agiLevel > 0)
                    {
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetAgilityId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nexttObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nexttObj.need_lv)
                        {
                            return false;
                        }

                        //金币去不足
                        if (nexttObj.consume_gold > UserManager.Instance.UserInfo.gold)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        bon = (heroData.heroInfoAll.hero.agiLevel <= heroData.heroInfoAll.hero.quality);

                        if (bon)
                        {
                            var itor = nexttObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Balance:
                    // Same steps as the strength case, using balanLevel and GetBalanceId.
                    if (heroData.heroInfoAll.hero.balanLevel > 0)
                    {
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetBalanceId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //金币去不足
                        if (nextObj.consume_gold > UserManager.Instance.UserInfo.gold)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        bon = (heroData.heroInfoAll.hero.balanLevel <= heroData.heroInfoAll.hero.quality);


                        if (bon)
                        {
                            
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Dexterous:
                    // Same steps as the strength case, using sensLevel and GetDexterousId.
                    if (heroData.heroInfoAll.hero.sensLevel > 0)
                    {
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetDexterousId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //金币去不足
                        if (nextObj.consume_gold > UserManager.Instance.UserInfo.gold)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        bon = (heroData.heroInfoAll.hero.sensLevel <= heroData.heroInfoAll.hero.quality);

                        if (bon)
                        {
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Any enum value outside the five handled attributes yields false.
                default:
                    {
                        bon = false;
                        return bon;
                    }
            }
            return bon;
        }
        /// <summary>
        /// 判断该武将的属性是否有小阶红点表现(等级足够但材料不足时)
        /// </summary>
        /// <param name="heroData"></param>
        /// <param name="qualityType"></param>
        /// <returns></returns>
        public static bool GetHeroSmallQualityUpArrow(HeroData heroData, QualityEnum qualityType)
        {
            // Flags an attribute whose small step is blocked only by materials. The same level and
            // lv_max gates as GetHeroSmallQuality apply, but gold is not checked, an attribute
            // level above quality returns false, and the result is the negation of material
            // sufficiency. For example, with need_lv met and 3 of 5 required items held the result
            // is true; with all items held, or an empty cost map, it is false.
            bool bon = true;

            switch (qualityType)
            {
                //武
                case QualityEnum.Strength:
                    if (heroData.heroInfoAll.hero.strLevel > 0)
                    {
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetStrengthId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        if (heroData.heroInfoAll.hero.strLevel > heroData.heroInfoAll.hero.quality)
                        {
                            return false;
                        }


                        // This is always true here, since the greater-than case has already
                        // returned, so the material loop always runs.
                        bon = (heroData.heroInfoAll.hero.strLevel <= heroData.heroInfoAll.hero.quality);
                        if (bon)
                        {
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                        // The negation turns all materials held into false and any material short
                        // into true.
                        bon = !bon;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Wisdom:
                    if (heroData.heroInfoAll.hero.inteLevel > 0)
                    {
                        // Same steps as the strength case, using inteLevel and GetWisdomId.
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetWisdomId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        if (heroData.heroInfoAll.hero.inteLevel > heroData.heroInfoAll.hero.quality)
                        {
                            return false;
                        }

                        bon = (heroData.heroInfoAll.hero.inteLevel <= heroData.heroInfoAll.hero.quality);
                        if (bon)
                        {
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                        bon = !bon;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Agility:
                    if (heroData.heroInfoAll.hero.agiLevel > 0)
                    {
                        // Same steps as the strength case, using agiLevel and GetAgilityId.
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetAgilityId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        if (heroData.heroInfoAll.hero.agiLevel > heroData.heroInfoAll.hero.quality)
                        {
                            return false;
                        }

                        bon = (heroData.heroInfoAll.hero.agiLevel <= heroData.heroInfoAll.hero.quality);
                        if (bon)
                        {
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                        bon = !bon;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Balance:
                    if (heroData.heroInfoAll.hero.balanLevel > 0)
                    {
                        // Same steps as the strength case, using balanLevel and GetBalanceId.
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetBalanceId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        if (heroData.heroInfoAll.hero.balanLevel > heroData.heroInfoAll.hero.quality)
                        {
                            return false;
                        }

                        bon = (heroData.heroInfoAll.hero.balanLevel <= heroData.heroInfoAll.hero.quality);
                        if (bon)
                        {
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                        bon = !bon;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case QualityEnum.Dexterous:
                    if (heroData.heroInfoAll.hero.sensLevel > 0)
                    {
                        // Same steps as the strength case, using sensLevel and GetDexterousId.
                        QualityFameSmallObj currObj = StaticData.GetData<QualityFameSmallObj>(heroData.GetDexterousId());
                        //满级
                        if (currObj.lv_max)
                        {
                            return false;
                        }

                        QualityFameSmallObj nextObj = StaticData.GetData<QualityFameSmallObj>(currObj.ID + 1);

                        //达到等级
                        if (heroData.Level < nextObj.need_lv)
                        {
                            return false;
                        }

                        //强化后的等级大于武将等级则不需要检测是否有足够的材料，消耗材料根据当前显示属性等级配置
                        if (heroData.heroInfoAll.hero.sensLevel > heroData.heroInfoAll.hero.quality)
                        {
                            return false;
                        }

                        bon = (heroData.heroInfoAll.hero.sensLevel <= heroData.heroInfoAll.hero.quality);
                        if (bon)
                        {
                            var itor = nextObj.consume_item_use.GetEnumerator();
                            while (itor.MoveNext())
                            {
                                var keyValuePair = itor.Current;
                                ItemData item = BagManager.Instance.GetItemDataByTid(keyValuePair.Key);
                                ItemData itemdata = new ItemData(keyValuePair.Key, item.num);
                                itemdata.needNum = keyValuePair.Value;
                                if (item.num < keyValuePair.Value)
                                {
                                    bon = false;
                                    break;
                                }
                            }
                        }
                        bon = !bon;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                default:
                    {
                        bon = false;
                        return bon;
                    }
            }
            return bon;
        }

        /// <summary>
        /// 英雄红星升阶红点
        /// </summary>
        /// <returns></returns>
        public static bool GetAllHeroStar()
        {
            // Scans every owned hero in HeroDataDic and stops at the first whose star can be
            // raised.
            foreach (HeroData heroData in HeroDataManager.Instance.HeroDataDic.Values)
            {
                if (GetHeroStar(heroData))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 特定英雄红星升阶红点提示
        /// </summary>
        /// <returns></returns>
        public static bool GetHeroStar(HeroData heroData)
        {
            // Gated like GetHeroGene, but on the "Panel_grade_xj" key: the user level must reach
            // the unlock row's system_show_lv, and the key must pass CheckFuncUnlock. The unlock
            // row is read before heroData is tested for null.
            SystemUnlockObj lr_open_info = StaticData.GetData<SystemUnlockObj>((int)HeroCommon.TagboardUnlock["Panel_grade_xj"]);
            if (UserManager.Instance.UserInfo.level < lr_open_info.system_show_lv)
            {
                return false;
            }

            if (!UserManager.Instance.CheckFuncUnlock(HeroCommon.TagboardUnlock["Panel_grade_xj"]))
            {
                return false;
            }
            
            // A null hero, or one at star 7 or higher, returns false; the star table is read only
            // below 7.
            if(heroData == null || heroData.heroInfoAll.hero.star >= 7)
            {
                return false;
            }

            // The row from GetStarId gives the fragment and gold costs, and both held amounts must
            // reach them. For example, addstar_fragment 20 with 20 fragments held and enough gold
            // gives true.
            HeroStarObj hsObj = StaticData.GetData<HeroStarObj>(heroData.GetStarId());
            int count = BagManager.Instance.GetItemDataByTid(heroData.heroObj.fragment_id).num;
            if (count >= hsObj.addstar_fragment)
            {
                if (UserManager.Instance.UserInfo.gold >= hsObj.addstar_money)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 英雄可升级红点
        /// </summary>
        /// <returns></returns>
        public static bool GetAllHeroLevel()
        {
            // Scans every owned hero and stops at the first that GetHeroLevel accepts.
            foreach (HeroData heroData in HeroDataManager.Instance.HeroDataDic.Values)
            {
                //升级
                if (GetHeroLevel(heroData))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gated on FuncUpgradeLevel, and a hero already at or above the user's level returns
        /// false. Otherwise the experience of every item in HeroCommon.ExpTid is summed as count
        /// times use_result, in long arithmetic so large stacks cannot overflow int. That sum is
        /// compared with what remains of the current level: exp_all from the level row minus the
        /// hero's exp. Example: 3 items of 500 and 2 of 1000 give 3500; with exp_all 4000 and exp
        /// 600, the 3400 still needed is covered, so true.
        /// </summary>
        public static bool GetHeroLevel(HeroData heroData)
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncUpgradeLevel))
            {
                return false;
            }

            // Equal levels also return false.
            if (UserManager.Instance.UserInfo.level <= heroData.heroInfoAll.hero.level)
            {
                return false;
            }

            long allExp = 0;
            //计算背包里有的经验道具
            foreach (int id in HeroCommon.ExpTid)
            {
                ItemData item1 = BagManager.Instance.GetItemDataByTid(id);
                allExp += (long)item1.num * (long)item1.itemObj.use_result;
            }
            // 获取该等级需要经验
            HeroLevelExpObj hleObj = StaticData.GetData<HeroLevelExpObj>(heroData.GetLevelId());
            //经验道具足够升一级时提示
            if (allExp >= hleObj.exp_all - (int)(heroData.heroInfoAll.hero.exp))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取所有可合成的英雄
        /// </summary>
        /// <returns></returns>
        public static bool GetAllHeroCompound()
        {
            // Only unshielded heroes are scanned, and ownership is not checked, so an owned hero
            // with enough fragments also makes this true.
            List<HeroObj> allList = StaticData.GetList<HeroObj>();
            RemoveShieldedHero(ref allList);
            foreach (HeroObj mHero in allList)
            {
                if (GetHeroCompound(mHero.ID))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取英雄可合成
        /// </summary>
        /// <param name="heroid">英雄ID</param>
        /// <returns></returns>
        public static bool GetHeroCompound(int heroid)
        {
            // Compares the held fragment count with fragment_compound from the hero's config row;
            // holding exactly the required number, such as 30 of 30, is enough.
            HeroObj hObj = StaticData.GetData<HeroObj>(heroid);
            ItemData fragment = BagManager.Instance.GetItemDataByTid(hObj.fragment_id);
            return fragment.num >= hObj.fragment_compound;
        }

        /// <summary>
        /// Removes from the given list every hero whose ID appears in hero_show_off of common row
        /// 1, editing the list in place.
        /// </summary>
        public static void RemoveShieldedHero(ref List<HeroObj> list)
        {
            // The test is by reference plus a count below the HeroObj dictionary's count; any
            // other list instance is always filtered.
            if (list == StaticData.GetList<HeroObj>() && list.Count < StaticData.GetDic<HeroObj>().Count)
            {
                //列表已被移除过，无需再检测
                return;
            }
            CommonObj common = StaticData.GetData<CommonObj>(1);
            // Walking backwards keeps the indexes of unvisited entries valid when RemoveAt shifts
            // later elements down.
            for (int i = list.Count - 1; i > -1; i--)
            {
                int hid = list[i].ID;
                for (int j = 0; j < common.hero_show_off.Length; j++)
                {
                    if (common.hero_show_off[j] == hid)
                    {
                        list.RemoveAt(i);
                        // Stop at the first match, since the entry at i has already been removed.
                        break;
                    }
                }
            }
        }
    }
}
