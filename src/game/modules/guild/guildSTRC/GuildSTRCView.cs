/*
 * Shows the guild's experience bar and a fixed list of four guild skill slots. Open, and every
 * GUILD_CONTRIBUTE_CHANGE event on the event bus, both lead to RefreshUI. RefreshUI rebuilds the
 * slot data from GuildManager and the static level table and hands it to the super list, whose
 * cells draw each entry. Child fields are bound by InitAllChildren in Awake, so they are usable
 * from then on.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildSTRC
{
    public class GuildSTRCView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("super_list")]
        Assets.Scripts.lib.superList.SuperList m_superlist;

        [UIChild("Plane_guilg_exp")]
        Slider m_sliderExp;

        [UIChild("this")]
        UIGuildData m_uiGuildData;

        [UIChild("Panel_gj")]
        GameObject m_cellModel;

        List<EGuildSkillType> skillType = new List<EGuildSkillType>();

  

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("GUILD_CONTRIBUTE_CHANGE", onGuildExpChange);
        }

        private void Start()
        {
            m_cellModel.gameObject.SetActive(false);
        }

        /// <summary>
        /// The order of skillType sets the display order of the slots. The list is cleared first so
        /// that repeated refreshes don't append the same types again.
        /// </summary>
        void RefreshUI() {
            this.skillType.Clear();
            skillType.Add(EGuildSkillType.Attack_Halo);
            skillType.Add(EGuildSkillType.Deffence_Halo);
            skillType.Add(EGuildSkillType.Hp_Halo);
            skillType.Add(EGuildSkillType.Treasure_Halo);

            m_uiGuildData.SetInfo(GuildManager.Instance);

            var levelObj = StaticData.GetData<SocietyLevelObj>(GuildManager.Instance.Level);
            // Turns the guild's total experience into progress within the current level. For
            // example, exp_now 1000, exp_all 3000 and Exp 2500 give 1000 - 500 = 500, so the
            // slider shows 0.5. The 1.0f factor keeps the division in floating point.
            int currentExp = levelObj.exp_now - (levelObj.exp_all - GuildManager.Instance.Exp);
            m_sliderExp.value = 1.0f*currentExp / levelObj.exp_now;

            var skillList = GuildManager.Instance.GuildSkillList;
            var arg = new List<UIGuildSkillData>();
            for (int i = 0, length = skillType.Count; i < length; i++)
            {
                int index = -1;
                for (int j = 0; j < skillList.Count; j++)
                {
                    if (skillList[j].type == (int)skillType[i])
                    {
                        index = j;
                        break;
                    }
                }
                var skillData = new UIGuildSkillData();
                if (index != -1)
                {
                    skillData.SkillId = skillList[index].id;
                    skillData.HasOpen = true;
                }
                else
                {
                    // A type the guild hasn't opened yet shows its first-level entry, whose ID is
                    // built as type * 10000 + 1, so a type value of 3 gives 30001.
                    skillData.SkillId = ((int)skillType[i]) * 10000 + 1;
                    skillData.HasOpen = false;
                }

                arg.Add(skillData);
            }
            m_superlist.SetData(arg);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            RefreshUI();
        }

        private void onGuildExpChange(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            // The bus may still call this after the view has been destroyed.
            if (this == null) return;
            RefreshUI();
        }
    }

    public class UIGuildSkillData
    {
        public int SkillId { get; set; }

        public bool HasOpen { get; set; }
    }
}
