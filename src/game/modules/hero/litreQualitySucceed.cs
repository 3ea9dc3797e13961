/*
 * Result popup shown after a hero's quality upgrade. Open compares each stored pre-upgrade value
 * with the hero's current one to fill the old, new and gain labels, draws the hero at the old
 * quality on the left and the new one on the right, and then checks for newly unlocked content.
 * That check runs as a chain: gene effects first, then buffs, each optional popup opening after
 * PopUpDelay seconds while CanClose blocks the confirm click. Closing restarts the guide when it
 * is at one of the listed steps.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.data;
using game.modules.Skill;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Assets.Scripts.utils;
using utils;
namespace game.modules.hero
{
    public class LitreQualitySucceed:ViewBase
    {
        private Text Text_top_zdl_num1;

        private Text Text_top_zdl_num2;

        private Text Text_top_zdl_zj;

        private Text Text_top_xsz_num1;

        private Text Text_top_xsz_num2;

        private Text Text_top_xsz_zj;

        private GameObject Image_top_skill;

        private Text Text_top_skill_name;

        private Text Text_top_skill_explain;

        private GameObject Image_click;
        
        [UIChild("Text_top_gjl_num1")]
        public Text txtgjl1;
        [UIChild("Text_top_gjl_num2")]
        public Text txtgjl2;
        [UIChild("Text_top_gjl_num_zj")]
        public Text txtgjl_zj;

        [UIChild("Text_top_fyl_num1")]
        public Text txtfyl1;
        [UIChild("Text_top_fyl_num2")]
        public Text txtfyl2;
        [UIChild("Text_top_fyl_num_zj")]
        public Text txtfyl_zj;

        [UIChild("Text_top_smz_num1")]
        public Text txtsmz1;
        [UIChild("Text_top_smz_num2")]
        public Text txtsmz2;
        [UIChild("Text_top_smz_num_zj")]
        public Text txtsmz_zj;

        [UIChild("Text_top_jnd_num1")]
        public Text txtjnd1;
        [UIChild("Text_top_jnd_num2")]
        public Text txtjnd2;
        [UIChild("Text_top_jnd_num_zj")]
        public Text txtjnd_zj;

        QualityHeadItem leftItem;

        QualityHeadItem rightItem;

        LitreQualitySucceedModel lqsModel;
        /// <summary>
        /// False only while a delayed unlock popup is pending, so the confirm click cannot close
        /// this view before that popup opens.
        /// </summary>
        private bool CanClose;
        /// <summary>
        /// Seconds waited before each unlock popup. The waits run one after another, so with the
        /// default 1.0 a gene popup opens after 1 second and a buff popup after 2.
        /// </summary>
        public float PopUpDelay = 1.0f;
        private void Awake() 
        {
            this.InitAllChildren();

            Text_top_zdl_num1 = PublicTools.FindChild(gameObject, "Text_top_zdl_num1").GetComponent<Text>();

            Text_top_zdl_num2 = PublicTools.FindChild(gameObject, "Text_top_zdl_num2").GetComponent<Text>();

            Text_top_zdl_zj = PublicTools.FindChild(gameObject, "Text_top_zdl_num_zj").GetComponent<Text>();

            Text_top_xsz_num1 = PublicTools.FindChild(gameObject, "Text_top_xsz_num1").GetComponent<Text>();

            Text_top_xsz_num2 = PublicTools.FindChild(gameObject, "Text_top_xsz_num2").GetComponent<Text>();

            Text_top_xsz_zj = PublicTools.FindChild(gameObject, "Text_top_xsz_num_zj").GetComponent<Text>();

            leftItem = new QualityHeadItem(PublicTools.FindChild(gameObject, "Panel_hero1"));

            rightItem = new QualityHeadItem(PublicTools.FindChild(gameObject, "Panel_hero2"));

            Image_click = PublicTools.FindChild(gameObject, "Image_click");

            UIEventListener.Get(Image_click).onClick = ConfrimHandler;
            CanClose = true;
        }

        void ConfrimHandler(GameObject obj)
        {
            if (!CanClose) return;
            SoundPlay.Instance.PlayEffectByID((int)SoundEnum.equip_buttonClick);
            DOAUIPanelManager.Instance.BackPanel();
        }


        /// <summary>
        /// Returns the gain as "+" followed by the difference, or an empty string when the value
        /// did not rise. For example, 120 to 150 gives "+30", and 150 to 120 gives an empty string.
        /// </summary>
        public string GetAttrDiff(double oldVal,double newVal)
        {
            double diff = newVal - oldVal;
            if (diff <= 0)
            {
                return string.Empty;
            }
            return "+" + diff.ToString();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            lqsModel = model as LitreQualitySucceedModel;

            Text_top_zdl_num1.text = lqsModel.OldAtk.ToString();

            // The first row pairs OldAtk with FightPower, so the gain shown here is only
            // meaningful if OldAtk holds the fight power from before the upgrade.
            Text_top_zdl_num2.text = lqsModel.heroData.FightPower.ToString();

            Text_top_zdl_zj.text = GetAttrDiff(lqsModel.OldAtk, lqsModel.heroData.FightPower);

            Text_top_xsz_num1.text = lqsModel.OldFirststrike.ToString();

            Text_top_xsz_num2.text = lqsModel.heroData.GetStaticAttributeShow(AttributeType.action_first).ToString(); ;

            Text_top_xsz_zj.text = GetAttrDiff(lqsModel.OldFirststrike, lqsModel.heroData.GetStaticAttributeShow(AttributeType.action_first));

            txtgjl1.text = lqsModel.Oldgongjili.ToString();

            txtgjl2.text = lqsModel.heroData.GetStaticAttributeShow(AttributeType.attack).ToString();

            txtgjl_zj.text = GetAttrDiff(lqsModel.Oldgongjili, lqsModel.heroData.GetStaticAttributeShow(AttributeType.attack));

            txtfyl1.text = lqsModel.Oldfangyuli.ToString();

            txtfyl2.text = lqsModel.heroData.GetStaticAttributeShow(AttributeType.defence).ToString();

            txtfyl_zj.text = GetAttrDiff(lqsModel.Oldfangyuli, lqsModel.heroData.GetStaticAttributeShow(AttributeType.defence));

            txtsmz1.text = lqsModel.Oldshengmingzhi.ToString();

            txtsmz2.text = lqsModel.heroData.GetStaticAttributeShow(AttributeType.hp).ToString();

            txtsmz_zj.text = GetAttrDiff(lqsModel.Oldshengmingzhi, lqsModel.heroData.GetStaticAttributeShow(AttributeType.hp));

            txtjnd1.text = lqsModel.Oldjinengdian.ToString();

            // Skill points come straight from the hero record rather than from the attribute
            // lookup used for the other rows.
            txtjnd2.text = lqsModel.heroData.heroInfoAll.hero.skillpt.ToString();

            txtjnd_zj.text = GetAttrDiff(lqsModel.Oldjinengdian, lqsModel.heroData.heroInfoAll.hero.skillpt);

            // The left side shows the quality id saved before the upgrade, the right side the
            // hero's current quality id.
            leftItem.Show(lqsModel.heroData,lqsModel.qualityid);

            rightItem.Show(lqsModel.heroData, lqsModel.heroData.GetQualityId());
            // Cleared before ShowGeneUnlock, which may set it to false again through its
            // coroutines.
            CanClose = true;
            ShowGeneUnlock();
        }

        public override void Close()
        {
            base.Close();
            // When the tutorial guide is running at one of these steps, a RestartGuide event is
            // sent to the guide object after this view closes.
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10220
                   || Guide.Instance.nowIndex == 11220
                   || Guide.Instance.nowIndex == 12220)
                {
                    SuperEvent sEvent = new SuperEvent("RestartGuide");
                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, sEvent);
                }
            }
        }
        /// <summary>
        /// Collects the gene effects that unlock at the hero's new state. For every gene id of the
        /// hero, each child id in gene_son maps to effect id child*100+1, so child 57 gives 5701. A
        /// gene is added once per qualifying effect, which keeps genes and geneEffects
        /// index-aligned and lets a gene repeat. With any match the gene popup path runs and calls
        /// ShowBuffUnlock afterwards; otherwise the buff check runs at once.
        /// </summary>
        void ShowGeneUnlock()
        {
            List<GeneObj> genes = new List<GeneObj>();
            List<GeneEffectObj> geneEffects = new List<GeneEffectObj>();
            foreach(int geneid in lqsModel.heroData.heroObj.gene_type)
            {
                GeneObj gene = StaticData.GetData<GeneObj>(geneid);
                if (gene != null)
                {
                    for (int i = 0; i < gene.gene_son.Length; i++)
                    {
                        GeneEffectObj geffect = StaticData.GetData<GeneEffectObj>(gene.gene_son[i] * 100 + 1);
                        if (geffect != null && unlocked(geffect))
                        {
                            genes.Add(gene);
                            geneEffects.Add(geffect);
                        }
                    }
                }
            }
            if (genes.Count != 0 && geneEffects.Count != 0)
            {
                StartCoroutine(ShowGeneUnlockCoroutine(genes, geneEffects));
            }
            else
            {
                ShowBuffUnlock();
            }
        }
        /// <summary>
        /// An effect counts as unlocked only when every condition matches exactly. Each entry is
        /// split on '%': type "1" must equal the hero's quality and type "2" must equal the user's
        /// level, so "1%5" passes only at quality 5. Other types are ignored, an empty list counts
        /// as unlocked, and a non-numeric value makes int.Parse throw.
        /// </summary>
        bool unlocked(GeneEffectObj g)
        {
            bool unlock = true;
            for (int i = 0; i < g.gene_condition.Length; i++)
            {
                string[] parm = g.gene_condition[i].Split(new char[]{'%'});
                if (parm[0] == "1" && int.Parse(parm[1]) != lqsModel.heroData.GetQuality())
                {
                    unlock = false;
                    break;
                }
                if (parm[0] == "2" && int.Parse(parm[1]) != UserManager.Instance.UserInfo.level)
                {
                    unlock = false;
                    break;
                }
            }
            return unlock;
        }
        /// <summary>
        /// Blocks closing for PopUpDelay seconds, then opens the gene unlock panel only if the gene
        /// feature is unlocked for the user. The buff check follows in either case.
        /// </summary>
        IEnumerator ShowGeneUnlockCoroutine(List<GeneObj> genes, List<GeneEffectObj> geneEffects)
        {
            CanClose = false;
            yield return Yielders.WaitForSeconds(PopUpDelay);
            CanClose = true;
            GeneUnlockDesc gene = new GeneUnlockDesc();
            gene.Buffs.AddRange(genes);
            gene.GeneEffects.AddRange(geneEffects);
            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGene))
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GeneUnlockInfo, new PanelModelBaseExtend(gene));
            }
            ShowBuffUnlock();
        }
        /// <summary>
        /// Picks the hero's own buffs, meaning those whose ID modulo 100 equals the hero's nameId
        /// and whose buff_belong is 1; ID 1203 matches nameId 3, for example. For each HeroQuality
        /// entry in a buff's level-0 unlock data, it resolves the parent point and that point's
        /// buff id, and lists the buff if the skill manager reports the condition as met now. A
        /// buff gains one list entry per qualifying entry.
        /// </summary>
        void ShowBuffUnlock()
        {
            List<BuffObj> buff = StaticData.GetList<BuffObj>();
            buff = buff.FindAll(delegate(BuffObj obj)
            {
                return obj.ID % 100 == lqsModel.heroData.heroObj.nameId && obj.buff_belong == 1;
            });
            List<BuffObj> unlockBuff = new List<BuffObj>();
            for (int i = 0; i < buff.Count; i++)
            {
                List<UnLockData> uLockData = SkillTrainData.GetLvUnlockData(buff[i].ID, 0);
                for (int j = 0; j < uLockData.Count; j++)
                {
                    if (uLockData[j].type == TreeBollUnLockType.HeroQuality)
                    {
                        int buffParentID = getBuffParent(buff[i].ID, lqsModel.heroData.ID, (SkillTreeType)buff[i].skill_tree_type);
                        int boll_buffID = SkillDataManager.Instance.GetBuffIdByBollId(buffParentID, lqsModel.heroData.ID, (SkillTreeType)buff[i].skill_tree_type);
                        if (SkillDataManager.Instance.SkillBollConditionIsEnoughNow(buff[i].ID, 0, lqsModel.heroData.ID, boll_buffID, (SkillTreeType)buff[i].skill_tree_type))
                        {
                            unlockBuff.Add(buff[i]);
                        }
                    }
                }
            }
            if (unlockBuff.Count > 0)
            {
                StartCoroutine(ShowBuffUnlockCoroutine(unlockBuff));
            }
        }

        /// <summary>
        /// Finds the parent point of buffID in the hero's skill tree of the given type. The first
        /// point_group entry whose third '%'-separated field equals buffID gives the index into
        /// father_point. Returns 0 when no entry matches.
        /// </summary>
        int getBuffParent(int buffID, int heroID, SkillTreeType skillTreeType)
        {
            int treeId = SkillTrainData.GetTreeId(heroID, skillTreeType);
            SkillModelObj smObj = StaticData.GetData<SkillModelObj>(treeId);
            for (int i = 0; i < smObj.point_group.Length; i++)
            {
                string[] p = smObj.point_group[i].Split(new char[] { '%' });
                if (int.Parse(p[2]) == buffID)
                    return int.Parse(smObj.father_point[i]);
            }

            return 0;
        }

        /// <summary>
        /// Uses the same delay and close blocking as the gene popup, then opens the buff unlock
        /// panel with an empty title.
        /// </summary>
        IEnumerator ShowBuffUnlockCoroutine(List<BuffObj> buffs)
        {
            CanClose = false;
            yield return Yielders.WaitForSeconds(PopUpDelay);
            CanClose = true;
            BuffUnlockDesc buff = new BuffUnlockDesc();
            buff.Buffs.AddRange(buffs);
            buff.Title = string.Empty;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BuffUnlockInfo, new PanelModelBaseExtend(buff));
        }

    }
}
