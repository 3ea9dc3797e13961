/*
 * Fills one guild skill slot from a UIGuildSkillData. It looks up the skill's static
 * SocietySkillObj row and sets the lock state, name, level, icon, an unlock or next-level
 * condition, and a description built from skill_value. The same-type list in
 * StaticConfig.dict_Skill is read in order, so the entry after the current skill supplies the
 * condition text for the next step.
 */
using System.Collections.Generic;
using game.common;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildSTRC
{
    public class WidgetSingleGuildSkill:Assets.Scripts.lib.superList.SuperListCell
    {
        [UIChild("Image_gj_icon")]
        Image m_skillIcon;

        [UIChild("Text_gj_lock_description")]
        Text m_textOpenCondition;
        //背景图片
        [UIChild("Image_icon")]
        GameObject Image_icon;

        [UIChild("Text_gj_lv")]
        Text m_textSkillLv;

        [UIChild("Text_gj_description")]
        Text m_textSkillDescribtion;

        [UIChild("Text_gj_title")]
        Text m_textSkillName;

        [UIChild("Image_gj_lock")]
        GameObject m_lock;

        List<string> _iconList = new List<string>
            {
                "icon_gjgh", "icon_fygh", "icon_smgh", "icon_cfgh"
            };

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }

        public override bool SetData(object _data)
        {
            var val = _data as UIGuildSkillData;
            if (val == null) {
                GuildDebug.LogError("公会技能数据为空  " + _data);
            }

            var skillObj = StaticData.GetData<SocietySkillObj>(val.SkillId);

            m_lock.SetActive(!val.HasOpen);
            GuildCommonUse.GetSkillName((EGuildSkillType)skillObj.skill_type, m_textSkillName);
            m_textSkillLv.text = TextCsv.Load("UI_ArenaTheirRanks_4") + skillObj.skill_level;
            // skill_type is used 1-based here, so types 1 to 4 pick the four _iconList entries in
            // order.
            TextureUtil.SetImageWithPng(Image_icon, _iconList[skillObj.skill_type - 1], GameUIPath.Common);

            //技能开放条件
            if (val.HasOpen) {
                var sameTypeData =
                    StaticConfig.dict_Skill[(EGuildSkillType)skillObj.skill_type];
                // If the skill ID isn't found in its type list, the index stays 0, so the
                // condition of the second entry is shown.
                int thisDataIdIndex = 0;
                for (int i = 0; i < sameTypeData.Count; i++)
                {
                    if (sameTypeData[i].ID == skillObj.ID)
                    {
                        thisDataIdIndex = i;
                        break;
                    }
                }
                // For the last entry of the type list there is no following entry, so the fixed
                // text SingleGuildSkillText1 is shown in place of a next-level condition.
                if (thisDataIdIndex == sameTypeData.Count - 1)
                {
                    this.m_textOpenCondition.text = GuildTextConst.SingleGuildSkillText1;
                }
                else
                {
                    var nextSkillObj = sameTypeData[thisDataIdIndex + 1];
                    this.m_textOpenCondition.text = string.Format(GuildTextConst.SingleGuildSkillText2, nextSkillObj.unlock_condition);
                }
            }
            else
            {

                m_textOpenCondition.text = string.Format(GuildTextConst.SingleGuildSkillText3, skillObj.unlock_condition);
            }

            // When skill_value[0] is 49, the description takes one number, skill_value[2] divided
            // by 10, so 25 becomes 2.5. Otherwise skill_value[0] is read as an attribute type, and
            // the percentage bonus (index 1) and the flat bonus (index 2) are each appended only
            // when positive.
            if ((int)skillObj.skill_value[0] == 49) {
                //转换为百分比
                float shibenjie = (skillObj.skill_value[2] * 1f) / 10f;
                m_textSkillDescribtion.text = TextCsv.Load(skillObj.skill_desc, shibenjie);
            }
            else {
                var str = TextCsv.Load(skillObj.skill_desc,
                    GameTextConst.GetRoleAttributeTypeName((game.common.AttributeType)(int)skillObj.skill_value[0]));
                if ((int)skillObj.skill_value[1] > 0) {
                    str += "<color=#4fec43FF> + " + skillObj.skill_value[1] + "%</color>";
                }

                if ((int)skillObj.skill_value[2] > 0) {
                    str += "<color=#4fec43FF> + " + skillObj.skill_value[2] + "</color>";
                }

                m_textSkillDescribtion.text = str;
            }


            return base.SetData(_data);
        }
        
    }
}
