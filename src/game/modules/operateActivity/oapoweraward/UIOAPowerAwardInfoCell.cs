/*
 * Fills one skill entry of the reward info panel from a '%'-separated string. Part 0 is the icon
 * name, loaded from the skill icon path; parts 1 and 2 are text keys for the skill name and its
 * description.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace game.modules.operateactivity.oapoweraward
{
    public class UIOAPowerAwardInfoCell : MonoBehaviour
    {
        [UIChild("Image_skill")]
        private GameObject m_SkillImgObj = null;

        [UIChild("Image_skill")]
        private Image m_SkillImg = null;

        [UIChild("Text_skill_name")]
        private Text m_SkillText = null;

        [UIChild("Text_skill_content")]
        private Text m_SkillContent = null;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public void SetData(string infoStr)
        {
            // Needs at least three parts. Example: "icon%nameKey%descKey" gives the three fields
            // in that order.
            string[] info = infoStr.Split('%');
            TextureUtil.SetImageWithPng(this.m_SkillImgObj, info[0], GameUIPath.SkillBollIcon, null);
            this.m_SkillText.text = TextCsv.Load(info[1]);
            this.m_SkillContent.text = TextCsv.Load(info[2]);
        }
    }
}
