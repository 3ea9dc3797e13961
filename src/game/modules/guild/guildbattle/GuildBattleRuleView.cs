/*
 * Shows the guild battle rules popup. On wake it binds the close button and the background to the
 * same close handler and fills the rule text from the text table. It then builds one reward row
 * per rank entry by cloning a template row. Nothing is rebuilt afterwards, so the rows stay as
 * loaded at wake.
 */
using game.common;
using game.common.ui.events;
using game.modules.guild.guildbosslevel;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;

namespace game.modules.guild.guildbattle
{
    public class GuildBattleRuleView : ViewBase
    {
        [UIChild("img_bg")]
        private GameObject m_imgBg;

        [UIChild("Text_basic_single")]
        private Text m_textContent;

        [UIChild("Panel_rank")]
        private Transform m_transRank;

        [UIChild("btn_close")]
        private GameObject m_btnBack;

        [UIChild("Panel_ranking_single")]
        private BossRuleSingleAward m_singleModel;

        public GuildBattleRuleView()
        {
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnBack).onClick = new System.Action<GameObject>(this.OnBtnBackClicked);
            // Tapping the background outside the content also closes the popup.
            UIEventListener.Get(m_imgBg).onClick = new System.Action<GameObject>(this.OnBtnBackClicked);

            m_textContent.text = TextCsv.Load("UI_society_ballte_rule");
            var rankAwardList = StaticData.GetList<SocietyBattleRewardRankObj>();
            for (int i = 0; i < rankAwardList.Count; i++)
            {
                var obj = GameObject.Instantiate<BossRuleSingleAward>(m_singleModel);
                // SetParent keeps world position by default, so scale and local position are reset
                // to put each clone at the rank panel's origin.
                obj.transform.SetParent(m_transRank);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                obj.SetData(rankAwardList[i]);
            }
            // The template is hidden only after the loop, because clones copy its active state
            // when they are instantiated.
            m_singleModel.gameObject.SetActive(false);
        }

        private void OnBtnBackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }
    }
}
