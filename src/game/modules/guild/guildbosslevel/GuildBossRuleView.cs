/*
 * Rules popup: Awake fills the text from the "rule_society_boss" entry and clones a single-row
 * template once per SocietyBossRewardListObj entry; the close button plays a sound effect and goes
 * back.
 */
namespace game.modules.guild.guildbosslevel
{
    using Assets.Scripts.lib.gameObjectFactory;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common.ui.events;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class GuildBossRuleView : ViewBase
    {
        [UIChild("Text_basic_single")]
        private Text m_textContent;
        [UIChild("Panel_rank")]
        private Transform m_transRank;
        [UIChild("btn_close")]
        private GameObject m_btnBack;
        [UIChild("Panel_ranking_single")]
        private BossRuleSingleAward m_singleModel;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnBack).onClick = new Action<GameObject>(this.OnBtnBackClicked);
            this.m_textContent.text = TextCsv.Load("rule_society_boss", new object[0]);
            // Reward entries 1 to 23 inclusive are built once in Awake, so the rows are not
            // rebuilt on later opens.
            for (int i = 1; i < 0x18; i++)
            {
                BossRuleSingleAward award = UnityEngine.Object.Instantiate<BossRuleSingleAward>(this.m_singleModel);
                award.transform.SetParent(this.m_transRank);
                award.transform.localScale = Vector3.one;
                award.transform.localPosition = Vector3.zero;
                award.SetData(StaticData.GetData<SocietyBossRewardListObj>(i));
            }
            // Hiding the template after cloning leaves only the copies in the list.
            this.m_singleModel.gameObject.SetActive(false);
        }

        private void OnBtnBackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x34);
            this.Back();
        }
    }
}
