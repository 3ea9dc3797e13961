/*
 * Fills one description row from either a gene effect or a buff. InitAllChildren binds the UIChild
 * fields in Awake. Each SetData overload stores its input and redraws through its own refresh
 * method, which fills the name, description, icon and group label. The gene path builds the
 * description from the gene_son array according to its first element, while the buff path uses
 * BuffTool and the buff's skill tree type. Setting one kind of data does not clear the other.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using MsgPb;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.modules.Skill;
using Assets.Scripts;
using game.common.tools;
using game.common.ui;

namespace game.modules.hero
{
    public class GeneItemView : MonoBehaviour
    {
        [UIChild("Image_gene_icon")]
        public Image imgGeneIcon;

        [UIChild("Text_miaoshu")]
        public Text txtMiaoShu;

        [UIChild("Text_title_name")]
        public Text txtName;

        [UIChild("Text_title_list")]
        public Text txtList;

        GeneObj Data;
        GeneEffectObj DataEffect;
        BuffObj BuffData;

        void Awake()
        {
            this.InitAllChildren();
        }


        public void SetData(GeneObj data, GeneEffectObj dataEffect)
        {

            Data = data;
            DataEffect = dataEffect;
            Refresh();

        }

        public void SetData(BuffObj data)
        {

            BuffData = data;
            RefreshBuff();
        }

        public void RefreshBuff()
        {
            // Does nothing until a buff has been set.
            if (BuffData != null)
            {
                txtName.text = TextCsv.Load(BuffData.buff_name);

                txtMiaoShu.text = BuffTool.GetBuffDesc(BuffData.ID);

                // Native size is applied in the load callback so that it matches the sprite that
                // was just set.
                TextureUtil.SetImageWithPng(imgGeneIcon.gameObject, BuffData.buff_icon, GameUIPath.SkillBollIcon, () =>
                {
                    imgGeneIcon.SetNativeSize();
                });
                // The label is the skill tree name for the buff's skill_tree_type. A null or empty
                // name is shown as an empty string.
                string s =  UICommonString.GetSkillTreeName((SkillTreeType)BuffData.skill_tree_type);

             
                if (!string.IsNullOrEmpty(s))
                {
                    txtList.text = s;
                }
                else
                {
                    txtList.text = string.Empty;
                }
            }


        }

        public void Refresh()
        {
            if (Data != null && DataEffect != null)
            {
                string mstr = string.Empty;

                // The first element of gene_son picks the layout of the format arguments. Any
                // value outside the listed cases leaves the description empty.
                switch ((int)DataEffect.gene_son[0])
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 11:
                        {

                            // Cases 1 to 7 pass gene_son[1] unchanged, while case 11 multiplies it
                            // by 100, so a stored 3 is shown as 300.
                            mstr = TextCsv.Load(DataEffect.gene_son_desc, DataEffect.gene_son[0] == 11 ? DataEffect.gene_son[1] * 100 : DataEffect.gene_son[1]); ;

                        }
                        break;
                    case 8:
                        {

                            // Case 8 passes four arguments. The first is one of two localized
                            // texts, chosen by whether gene_son[1] is 1. Next come the career_ and
                            // attribute_ texts named by gene_son[2] and gene_son[3]. Last is
                            // gene_son[4], or gene_son[5] when gene_son[4] is 0.
                            mstr = TextCsv.Load(DataEffect.gene_son_desc, DataEffect.gene_son[1] == 1 ? TextCsv.Load("Localize_Text_Tool_649") : TextCsv.Load("Localize_Text_Manual_Replace_187"),
                                        TextCsv.Load("career_" + DataEffect.gene_son[2])
                                    , TextCsv.Load("attribute_" + DataEffect.gene_son[3]),
                                      DataEffect.gene_son[4] != 0 ? DataEffect.gene_son[4] : DataEffect.gene_son[5]); ;

                        }
                        break;
                    case 9:
                    case 10:
                        {

                            // Cases 9 and 10 pass the attribute_ text named by gene_son[1], then
                            // gene_son[2], or gene_son[3] when gene_son[2] is 0.
                            mstr = TextCsv.Load(DataEffect.gene_son_desc, TextCsv.Load("attribute_" + DataEffect.gene_son[1]),
                                      DataEffect.gene_son[2] != 0 ? DataEffect.gene_son[2] : DataEffect.gene_son[3]); ;

                        }
                        break;

                }

                txtName.text = TextCsv.Load(DataEffect.gene_son_name);

                txtMiaoShu.text = mstr;
                TextureUtil.SetImageWithPng(imgGeneIcon.gameObject, DataEffect.gene_icon, GameUIPath.Gene, () =>
                {
                    imgGeneIcon.SetNativeSize();
                });
                // The group label is the localized gene_big_name of the parent gene.
                string s = TextCsv.Load(Data.gene_big_name);
                if (!string.IsNullOrEmpty(s))
                {
                    txtList.text = s;
                }
                else
                {
                    txtList.text = string.Empty;
                }

            }

        }
    }
}
