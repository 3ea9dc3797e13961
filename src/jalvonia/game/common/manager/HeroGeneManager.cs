/*
 * Keeps each owned hero's gene state in step with server pushes and answers gene unlock, upgrade
 * and bonus queries. Genes have two levels: a big gene (GeneObj) needs its conditions met and its
 * id in main_genelist, and its child small genes hold levels in the hero's imprint list. Effect
 * rows are looked up in GeneEffectObj by small-gene id * 100 + level. Attribute bonuses are cached
 * per hero in _cachaData, rebuilt by UpdateHeroAttributeData after each push, and dropped on the
 * GENE_LOCK_CHANGE event so the next read rebuilds them. Career-suppression bonuses are written
 * into battle role data per attacker–target pair and cleared by ClearSuppressAddAttribute;
 * RegisterServerPush and InitEvent must be called for the cache to follow changes.
 */
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;
using jalvonia.game.common.network;
using game.data;
using game.modules.battle;
using game.modules.firststart;
using MsgPb;
using System;
using System.Collections.Generic;
using game.common;

namespace jalvonia.game.common.manager
{
    public class HeroGeneManager
    {
        /// <summary>
        /// Event whose first data element is the hero id whose cached attributes are dropped.
        /// </summary>
        public const string GENE_LOCK_CHANGE = "gene_lock_change";

        private static HeroGeneManager _instance;

        /// <summary>
        /// Maps hero id to attribute type to a two-element array holding the summed gene_son[2] and
        /// gene_son[3] values of that hero's attribute effects.
        /// </summary>
        private Dictionary<int, Dictionary<int, double[]>> _cachaData = new Dictionary<int, Dictionary<int, double[]>>();

        /// <summary>
        /// Shared zero pair returned whenever no bonus applies. Every caller gets this same array,
        /// so writing into it would change all later empty results.
        /// </summary>
        private double[] noneDouble = new double[2];

        public HeroGeneManager()
        {

        }

        public static HeroGeneManager Instance
        {
            get { return _instance ?? (_instance = new HeroGeneManager()); }
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_MAINGENE_SYNC, ChangeGeneMain);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_SUBGENE_SYNC, ChangeGeneSub);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_GENE_RESET, ResetGene);
        }

        public void InitEvent()
        {
            EventBus.Instance.Add(GENE_LOCK_CHANGE, GeneLockChange);
        }

        /// <summary>
        /// After removal, the next GetAttributeAddAll for this hero rebuilds the entry through
        /// UpdateHeroAttributeData.
        /// </summary>
        private void GeneLockChange(SimpleEvent se)
        {
            int id = (int)se.data[0];
            if (_cachaData.ContainsKey(id))
            {
                _cachaData.Remove(id);
            }
        }

        /// <summary>
        /// Replaces the hero's whole gene message with the server's, then recomputes the cached
        /// attributes.
        /// </summary>
        private void ResetGene(byte[] obj)
        {
            RetGeneReset retGeneReset = ProtobufHelper.DeSerialize<RetGeneReset>(obj);
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(retGeneReset.typeID);
            heroData.heroInfoAll.gene = retGeneReset.gene;
            UpdateHeroAttributeData(heroData.ID);
        }

        /// <summary>
        /// Appends the pushed main gene id, which can move big genes to lock state 2, then rebuilds
        /// the cache and announces a fight-power change.
        /// </summary>
        private void ChangeGeneMain(byte[] obj)
        {
            retMainGeneSync retMainGeneSync = ProtobufHelper.DeSerialize<retMainGeneSync>(obj);
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(retMainGeneSync.heroid);
            heroData.heroInfoAll.gene.main_genelist.Add(retMainGeneSync.main_geneid);
            UpdateHeroAttributeData(heroData.ID);
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        /// <summary>
        /// Finds the imprint with the pushed gene id, creating it if absent. The pushed level then
        /// replaces the stored level rather than adding to it.
        /// </summary>
        private void ChangeGeneSub(byte[] obj)
        {
            retSubGeneChg retSubGeneChg = ProtobufHelper.DeSerialize<retSubGeneChg>(obj);
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(retSubGeneChg.hero_id);
            heroimprint heroimprint = null;
            for (int i = 0; i < heroData.heroInfoAll.gene.imprint.Count; i++)
            {
                if (heroData.heroInfoAll.gene.imprint[i].id == retSubGeneChg.geneid)
                {
                    heroimprint = heroData.heroInfoAll.gene.imprint[i];
                    break;
                }
            }
            if (heroimprint == null)
            {
                heroimprint = new heroimprint();
                heroimprint.id = retSubGeneChg.geneid;
                heroData.heroInfoAll.gene.imprint.Add(heroimprint);
            }
            heroimprint.level = retSubGeneChg.lv;
            UpdateHeroAttributeData(heroData.ID);
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        /// <summary>
        /// True when the big gene's conditions are met and it is in main_genelist, and at least one
        /// child small gene can be upgraded right now. False when the hero has no gene data.
        /// </summary>
        public bool CheckBigGeneHasLevel(GeneObj geneObj, HeroData heroData)
        {
            if (heroData.heroInfoAll == null || heroData.heroInfoAll.gene == null || heroData.heroInfoAll.gene.imprint == null)
            {
                return false;
            }
            int index = heroData.heroInfoAll.gene.main_genelist.IndexOf(geneObj.ID);
            if (CheckBigGeneLock(geneObj, heroData) < 2)
            {
                return false;
            }
            if (index == -1)
            {
                return false;
            }
            for (int i = 0; i < geneObj.gene_son.Length; i++)
            {
                bool linghtUp = CheckSmallGeneLevel(geneObj.gene_son[i], heroData);
                if (linghtUp)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the small gene is unlocked with a level, is not at lv_max, and the player's
        /// gold and gene_pt cover the next level's gene_consume_num[1] and gene_point. Example:
        /// small gene 305 at level 3 reads row 30503 and then row 30504.
        /// </summary>
        public bool CheckSmallGeneLevel(int id, HeroData heroData)
        {
            int lv = heroData.GetImprintingLevel(id);
            if (CheckSmallGeneLock(id, heroData) < 2)
            {
                return false;
            }
            if (lv == -1)
            {
                return false;
            }
            GeneEffectObj nowGeneEffectObj = StaticData.GetData<GeneEffectObj>(id * 100 + lv);
            if (nowGeneEffectObj.lv_max)
            {
                return false;
            }
            GeneEffectObj nextGeneEffectObj = StaticData.GetData<GeneEffectObj>(id * 100 + lv + 1);
            if (UserManager.Instance.UserInfo.gold < nextGeneEffectObj.gene_consume_num[1])
            {
                return false;
            }
            if (UserManager.Instance.UserInfo.gene_pt < nextGeneEffectObj.gene_point)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Missing imprints count as level 0. Example: child levels 2, -1 and 4 give 6.
        /// </summary>
        public int GetBigGeneLevel(GeneObj geneObj, HeroData heroData)
        {
            int level = 0;
            for (int i = 0; i < geneObj.gene_son.Length; i++)
            {
                int lv = heroData.GetImprintingLevel(geneObj.gene_son[i]);
                level += lv != -1 ? lv : 0;
            }
            return level;
        }

        /// <summary>
        /// Returns 0 when a condition fails or gene data is missing, 1 when conditions pass but the
        /// id is not in main_genelist, and 2 when it is. Conditions read "type%value": type "1"
        /// needs hero quality &gt;= value and "2" needs player level &gt;= value; other types are
        /// skipped. Example: "2%30" at player level 25 gives 0.
        /// </summary>
        public int CheckBigGeneLock(GeneObj geneObj, HeroData heroData)
        {
            if (heroData.heroInfoAll == null || heroData.heroInfoAll.gene == null || heroData.heroInfoAll.gene.imprint == null)
            {
                return 0;
            }
            for (int i = 0; i < geneObj.gene_condition.Length; i++)
            {
                // A condition string without "%" would leave str with a single element.
                string[] str = geneObj.gene_condition[i].Split('%');
                if (str[0] == "1" && int.Parse(str[1].ToString()) > heroData.GetQuality())
                {
                    return 0;
                }
                if (str[0] == "2" && int.Parse(str[1].ToString()) > UserManager.Instance.UserInfo.level)
                {
                    return 0;
                }
            }
            int index = heroData.heroInfoAll.gene.main_genelist.IndexOf(geneObj.ID);
            if (index == -1)
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Reads the conditions from the level-1 row (id * 100 + 1) with the same rules as
        /// CheckBigGeneLock. Returns 1 when the hero has no imprint level (-1) and 2 otherwise.
        /// </summary>
        public int CheckSmallGeneLock(int id, HeroData heroData)
        {
            int lv = heroData.GetImprintingLevel(id);
            GeneEffectObj geneEffectObj = StaticData.GetData<GeneEffectObj>(id * 100 + 1);
            for (int i = 0; i < geneEffectObj.gene_condition.Length; i++)
            {
                string[] str = geneEffectObj.gene_condition[i].Split('%');
                if (str[0] == "1" && int.Parse(str[1].ToString()) > heroData.GetQuality())
                {
                    return 0;
                }
                if (str[0] == "2" && int.Parse(str[1].ToString()) > UserManager.Instance.UserInfo.level)
                {
                    return 0;
                }
            }
            if (lv == -1)
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Sums gene_son[1] over effect rows whose gene_son[0] equals the type. Only small genes
        /// with level &gt; 0 and lock state 2, under big genes with lock state 2, count. Returns 0
        /// in VirtualBattle or for an unknown hero. This value is computed fresh and never cached.
        /// </summary>
        public double GetGeneEffectByType(int heroId, GeneEffectType geneEffectType)
        {
            if (BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle)
            {
                return 0;
            }
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(heroId);
            double num = 0;
            if (heroData == null)
            {
                return num;
            }
            for (int i = 0; i < heroData.heroObj.gene_type.Length; i++)
            {
                GeneObj geneObj = StaticData.GetData<GeneObj>(heroData.heroObj.gene_type[i]);
                if (CheckBigGeneLock(geneObj, heroData) == 2)
                {
                    for (int j = 0; j < geneObj.gene_son.Length; j++)
                    {
                        int lv = heroData.GetImprintingLevel(geneObj.gene_son[j]);
                        if (lv > 0)
                        {
                            GeneEffectObj geneEffectObj = StaticData.GetData<GeneEffectObj>(geneObj.gene_son[j] * 100 + lv);
                            if (CheckSmallGeneLock(geneObj.gene_son[j], heroData) == 2 && (int)geneEffectObj.gene_son[0] == (int)geneEffectType)
                            {
                                num = num + geneEffectObj.gene_son[1];
                            }
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Returns noneDouble in VirtualBattle or TeamCustoms, for an unknown hero, or when no
        /// effect targets the type. The cache is built on the first request for a hero. The array
        /// returned is the cached one, so later rebuilds change it in place.
        /// </summary>
        public double[] GetAttributeAddAll(int heroId, AttributeType attributeType)
        {
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(heroId);
            if (BattleManager.Instance.battlePanelModel != null)
            {
                if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle ||
                    BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                {
                    return noneDouble;
                }
            }
            if (heroData == null)
            {
                return noneDouble;
            }
            if (!_cachaData.ContainsKey(heroId))
            {
                UpdateHeroAttributeData(heroId);
            }
            if (_cachaData[heroId].ContainsKey((int)attributeType))
            {
                return _cachaData[heroId][(int)attributeType];
            }
            return noneDouble;
        }

        /// <summary>
        /// Reuses existing arrays and zeroes them in place rather than replacing them, so arrays
        /// already handed out show the new totals. A type that no longer has an effect stays in the
        /// cache as [0,0].
        /// </summary>
        public void UpdateHeroAttributeData(int heroid)
        {
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(heroid);
            if (heroData == null)
            {
                return;
            }
            Dictionary<int, double[]> itemDic;
            if (_cachaData.ContainsKey(heroid))
            {
                itemDic = _cachaData[heroid];
            }
            else
            {
                itemDic = new Dictionary<int, double[]>();
                _cachaData.Add(heroid, itemDic);
            }
            foreach (double[] item in itemDic.Values)
            {
                item[0] = 0.0;
                item[1] = 0.0;
            }
            for (int i = 0; i < heroData.heroObj.gene_type.Length; i++)
            {
                GeneObj geneObj = StaticData.GetData<GeneObj>(heroData.heroObj.gene_type[i]);
                if (CheckBigGeneLock(geneObj, heroData) == 2)
                {
                    for (int j = 0; j < geneObj.gene_son.Length; j++)
                    {
                        int lv = heroData.GetImprintingLevel(geneObj.gene_son[j]);
                        if (lv > 0)
                        {
                            GeneEffectObj geneEffectObj = StaticData.GetData<GeneEffectObj>(geneObj.gene_son[j] * 100 + lv);
                            // Only rows of type Attribute count; gene_son[1] is the attribute key.
                            // Example: two rows for key 5, each with [10, 0.02] in gene_son[2..3],
                            // give [20, 0.04].
                            if (CheckSmallGeneLock(geneObj.gene_son[j], heroData) == 2 && (int)geneEffectObj.gene_son[0] == (int)GeneEffectType.Attribute)
                            {
                                int attributeType = (int)geneEffectObj.gene_son[1];
                                double[] fixedAndPercentValue;
                                if (itemDic.ContainsKey(attributeType))
                                {
                                    fixedAndPercentValue = itemDic[attributeType];
                                }
                                else
                                {
                                    fixedAndPercentValue = new double[] { 0.0, 0.0 };
                                    itemDic[attributeType] = fixedAndPercentValue;
                                }
                                fixedAndPercentValue[0] += geneEffectObj.gene_son[2];
                                fixedAndPercentValue[1] += geneEffectObj.gene_son[3];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing in demonstration mode or VirtualBattle, and only roles with source &lt; 6
        /// receive bonuses. The attacker takes careerSuppress rows with gene_son[1] == 1 and
        /// gene_son[2] equal to the target's career; the target takes rows with gene_son[1] == 2
        /// that match the attacker's career. gene_son[3] is the attribute key, and gene_son[4] and
        /// gene_son[5] are summed into that key's pair.
        /// </summary>
        public void CaculateSuppressAddAttribute(int source, int targetSource)
        {
            if (DemonstrationBattleManager.Instance.IsDemonstration)
            {
                return;
            }
            if (BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle)
            {
                return;
            }
            BaseRoleData attackBaseRoleDate = BattleRoleDataManager.Instance.getRoleData(source);
            BaseRoleData beAttackBaseRoleDate = BattleRoleDataManager.Instance.getRoleData(targetSource);

            // Each role gets its own total per attribute type.
            double[] vs;
            Dictionary<int, double[]> atkVs = new Dictionary<int, double[]>();
            Dictionary<int, double[]> targetVs = new Dictionary<int, double[]>();
            if (attackBaseRoleDate.source < 6)
            {
                List<GeneEffectObj> list = GetGeneEffectObjByHeroIdAndType(attackBaseRoleDate.ID, GeneEffectType.careerSuppress);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].gene_son[1] == 1 && list[i].gene_son[2] == beAttackBaseRoleDate.Career)
                    {
                        // Looks up the pair for this attribute key or creates it, so several
                        // matching rows add into one array.
                        vs = atkVs.ContainsKey((int)list[i].gene_son[3]) ? atkVs[(int)list[i].gene_son[3]] : (atkVs[(int)list[i].gene_son[3]] = new double[2]);
                        vs[0] += list[i].gene_son[4];
                        vs[1] += list[i].gene_son[5];
                        // Assigning by key overwrites that attribute's entry on the role, so a
                        // repeated call for the same pair replaces the totals rather than stacking
                        // them.
                        attackBaseRoleDate.geneAddAttributeTemporyDic[(int)list[i].gene_son[3]] = vs;
                    }
                }
            }
            if (beAttackBaseRoleDate.source < 6)
            {
                List<GeneEffectObj> list = GetGeneEffectObjByHeroIdAndType(beAttackBaseRoleDate.ID, GeneEffectType.careerSuppress);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].gene_son[1] == 2 && list[i].gene_son[2] == attackBaseRoleDate.Career)
                    {
                        vs = targetVs.ContainsKey((int)list[i].gene_son[3]) ? targetVs[(int)list[i].gene_son[3]] : (targetVs[(int)list[i].gene_son[3]] = new double[2]);
                        vs[0] += list[i].gene_son[4];
                        vs[1] += list[i].gene_son[5];
                        beAttackBaseRoleDate.geneAddAttributeTemporyDic[(int)list[i].gene_son[3]] = vs;
                    }
                }
            }
        }

        /// <summary>
        /// Calls ClearSuppressAddAttributeGene on both roles of the pair that
        /// CaculateSuppressAddAttribute wrote to.
        /// </summary>
        public void ClearSuppressAddAttribute(int source, int targetSource)
        {
            BaseRoleData attackBaseRoleDate = BattleRoleDataManager.Instance.getRoleData(source);
            BaseRoleData beAttackBaseRoleDate = BattleRoleDataManager.Instance.getRoleData(targetSource);
            attackBaseRoleDate.ClearSuppressAddAttributeGene();
            beAttackBaseRoleDate.ClearSuppressAddAttributeGene();
        }

        /// <summary>
        /// Collects the currently effective effect rows of one type, using the same lock and level
        /// filters as GetGeneEffectByType but returning the rows instead of a sum.
        /// </summary>
        public List<GeneEffectObj> GetGeneEffectObjByHeroIdAndType(int heroId, GeneEffectType geneEffectType)
        {
            List<GeneEffectObj> list = new List<GeneEffectObj>();
            HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(heroId);
            for (int i = 0; i < heroData.heroObj.gene_type.Length; i++)
            {
                GeneObj geneObj = StaticData.GetData<GeneObj>(heroData.heroObj.gene_type[i]);
                if (CheckBigGeneLock(geneObj, heroData) == 2)
                {
                    for (int j = 0; j < geneObj.gene_son.Length; j++)
                    {
                        int lv = heroData.GetImprintingLevel(geneObj.gene_son[j]);
                        if (lv > 0)
                        {
                            GeneEffectObj geneEffectObj = StaticData.GetData<GeneEffectObj>(geneObj.gene_son[j] * 100 + lv);
                            if (CheckSmallGeneLock(geneObj.gene_son[j], heroData) == 2 && (int)geneEffectObj.gene_son[0] == (int)geneEffectType)
                            {
                                list.Add(geneEffectObj);
                            }
                        }
                    }
                }
            }
            return list;
        }
    }
}
