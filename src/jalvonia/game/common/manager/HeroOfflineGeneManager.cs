using AssemblyCSharp;
using System.Collections.Generic;
using game.common;
using game.data;
using MsgPb;

namespace jalvonia.game.common.manager
{
    /// <summary>
    /// Gene bonuses of heroes that are not the player's own (the team members of a TeamCustoms
    /// battle), read from the gene lists the server sent with them, one list per owner. It works
    /// as HeroGeneManager does for the player's heroes; the server only sends genes that are
    /// unlocked, so a big gene counts when it is in main_genelist and a sub-gene when it has a
    /// level.
    /// </summary>
    public class HeroOfflineGeneManager
    {
        private static HeroOfflineGeneManager _instance;

        private Dictionary<ulong, herogenelist> _geneDic = new Dictionary<ulong, herogenelist>();

        public static HeroOfflineGeneManager Instance
        {
            get { return _instance ?? (_instance = new HeroOfflineGeneManager()); }
        }

        /// <summary>
        /// Gene lists keyed by owner (user id); replaces the previous set.
        /// </summary>
        public void SetData(Dictionary<ulong, herogenelist> geneDic)
        {
            _geneDic = geneDic ?? new Dictionary<ulong, herogenelist>();
        }

        private List<GeneEffectObj> GetGeneEffectObjs(ulong userid, int heroId, GeneEffectType geneEffectType)
        {
            var list = new List<GeneEffectObj>();
            herogenelist gene;
            if (!_geneDic.TryGetValue(userid, out gene) || gene.hero_id != heroId || !StaticData.IsIDExists<HeroObj>(heroId))
            {
                return list;
            }
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
            for (int i = 0; i < heroObj.gene_type.Length; i++)
            {
                if (!gene.main_genelist.Contains(heroObj.gene_type[i]))
                {
                    continue;
                }
                GeneObj geneObj = StaticData.GetData<GeneObj>(heroObj.gene_type[i]);
                for (int j = 0; j < geneObj.gene_son.Length; j++)
                {
                    int lv = GetImprintingLevel(gene, geneObj.gene_son[j]);
                    if (lv > 0)
                    {
                        GeneEffectObj geneEffectObj = StaticData.GetData<GeneEffectObj>(geneObj.gene_son[j] * 100 + lv);
                        if ((int)geneEffectObj.gene_son[0] == (int)geneEffectType)
                        {
                            list.Add(geneEffectObj);
                        }
                    }
                }
            }
            return list;
        }

        private static int GetImprintingLevel(herogenelist gene, int id)
        {
            for (int i = 0; i < gene.imprint.Count; i++)
            {
                if (gene.imprint[i].id == id)
                {
                    return gene.imprint[i].level;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sum of gene_son[1] of the hero's active sub-genes of the type.
        /// </summary>
        public double GetGeneEffectByType(ulong userid, int heroId, GeneEffectType geneEffectType)
        {
            double num = 0;
            List<GeneEffectObj> list = GetGeneEffectObjs(userid, heroId, geneEffectType);
            for (int i = 0; i < list.Count; i++)
            {
                num += list[i].gene_son[1];
            }
            return num;
        }

        /// <summary>
        /// [fixed, percent] totals of the hero's attribute genes for the attribute.
        /// </summary>
        public double[] GetAttributeAddAll(ulong userid, int heroId, AttributeType attributeType)
        {
            double[] result = new double[2];
            List<GeneEffectObj> list = GetGeneEffectObjs(userid, heroId, GeneEffectType.Attribute);
            for (int i = 0; i < list.Count; i++)
            {
                if ((int)list[i].gene_son[1] == (int)attributeType)
                {
                    result[0] += list[i].gene_son[2];
                    result[1] += list[i].gene_son[3];
                }
            }
            return result;
        }

        /// <summary>
        /// The career-suppress bonuses of an attack between two roles, as
        /// HeroGeneManager.CaculateSuppressAddAttribute gives them for the player's heroes.
        /// </summary>
        public void CaculateSuppressAddAttribute(int source, int targetSource)
        {
            BaseRoleData attackBaseRoleDate = BattleRoleDataManager.Instance.getRoleData(source);
            BaseRoleData beAttackBaseRoleDate = BattleRoleDataManager.Instance.getRoleData(targetSource);
            double[] vs;
            Dictionary<int, double[]> atkVs = new Dictionary<int, double[]>();
            Dictionary<int, double[]> targetVs = new Dictionary<int, double[]>();
            if (attackBaseRoleDate.source < 6)
            {
                List<GeneEffectObj> list = GetGeneEffectObjs(attackBaseRoleDate.userid, attackBaseRoleDate.ID, GeneEffectType.careerSuppress);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].gene_son[1] == 1 && list[i].gene_son[2] == beAttackBaseRoleDate.Career)
                    {
                        vs = atkVs.ContainsKey((int)list[i].gene_son[3]) ? atkVs[(int)list[i].gene_son[3]] : (atkVs[(int)list[i].gene_son[3]] = new double[2]);
                        vs[0] += list[i].gene_son[4];
                        vs[1] += list[i].gene_son[5];
                        attackBaseRoleDate.geneAddAttributeTemporyDic[(int)list[i].gene_son[3]] = vs;
                    }
                }
            }
            if (beAttackBaseRoleDate.source < 6)
            {
                List<GeneEffectObj> list = GetGeneEffectObjs(beAttackBaseRoleDate.userid, beAttackBaseRoleDate.ID, GeneEffectType.careerSuppress);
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

        public void ClearSuppressAddAttribute(int source, int targetSource)
        {
            BattleRoleDataManager.Instance.getRoleData(source).ClearSuppressAddAttributeGene();
            BattleRoleDataManager.Instance.getRoleData(targetSource).ClearSuppressAddAttributeGene();
        }
    }
}
