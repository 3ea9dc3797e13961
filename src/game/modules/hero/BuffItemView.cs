/*
 * Shows one buff. SetData stores a BuffObj and calls Refresh, which fills in the name text, the
 * description from BuffTool and the icon. It also writes the skill tree name vertically, one
 * character per line.
 */
using UnityEngine;
using game.common;
using UnityEngine.UI;
using System.Text;
using game.common.ui;
using game.common.tools;

namespace game.modules.hero
{
    public class BuffItemView : MonoBehaviour
    {
        [UIChild("Image_gene_icon")]
        public Image imgGeneIcon;

        [UIChild("Text_miaoshu")]
        public Text txtMiaoShu;

        [UIChild("Text_title_name")]
        public Text txtName;

        [UIChild("Text_title_list")]
        public Text txtList;

        void Awake()
        {
            this.InitAllChildren();
        }

        BuffObj Data;
        public void SetData(BuffObj data)
        {
            Data = data;
            Refresh();
        }

        public void Refresh()
        {
            // With null data nothing is rewritten, so the texts from the previous buff remain.
            if (Data != null)
            {
                txtName.text = TextCsv.Load(Data.buff_name);
                txtMiaoShu.text = BuffTool.GetBuffDesc(Data.ID);
                // The icon loads through a callback; the image is resized to its native size only
                // after loading finishes.
                TextureUtil.SetImageWithPng(imgGeneIcon.gameObject, Data.buff_icon, GameUIPath.SkillBollIcon, () =>
                    {
                        imgGeneIcon.SetNativeSize();
                    }
                );
                string list = UICommonString.GetSkillTreeName((Skill.SkillTreeType)Data.skill_tree_type);
                // Puts a newline between characters, so "ABC" becomes "A\nB\nC". An empty or null
                // tree name leaves txtList unchanged.
                if (!string.IsNullOrEmpty(list))
                {
                    StringBuilder strB = new StringBuilder();
                    strB.Append(list[0]);
                    for (int i = 1; i < list.Length;i++)
                    {
                        strB.Append('\n').Append(list[i]);
                    }
                    txtList.text = strB.ToString();
                }
            }
        }
    }
}
