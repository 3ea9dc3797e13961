/*
 * Shows the guild ranking-reward tab of the tournament award window. On the first OpenView(true)
 * it clones the hidden reward-row template once for each entry of TournamentManager's guild reward
 * list and fills in the rule text; later opens only show the tab. OpenView(false) hides the tab
 * and scrolls back to the top. The button closes the award alert and opens the ranking on the
 * guild tab.
 */
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.battle.tournament.view;
using MsgPb;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.Tournament.element 
{
    public class UITournamentAwardGuildView : MonoBehaviour 
    {
        [UIChildAttribute("Image_rule_pmjl_bg")]
        private GameObject Image_rule_pmjl_bg = null;
        [UIChildAttribute("Panel_rule_pmjl")]
        private LayoutElement Panel_rule_pmjl = null;
        [UIChildAttribute("Panel_rule_pmjl_item")]
        private UITournamentRuleAwardItem Panel_rule_pmjl_item = null;
        [UIChildAttribute("Panel_rule_zdgz")]
        private LayoutElement Panel_rule_zdgz = null;
        [UIChildAttribute("Text_rule_zdgz")]
        private Text Text_rule_zdgz = null;
        [UIChildAttribute("ScrollView_grjl")]
        private ScrollRect ScrollView_grjl = null;
        [UIChildAttribute("btn_ghpm")]
        private GameObject btn_ghpm = null;

        /// <summary>
        /// Guards InitStaticData so that reopening the tab does not add a second set of cloned
        /// rows.
        /// </summary>
        private bool _isFirst = true;

        public UITournamentAwardGuildView() 
        {
        }

        void Awake() {
            this.InitAllChildren();
            // The template row stays hidden, so only its clones are shown.
            this.Panel_rule_pmjl_item.gameObject.SetActive(false);

            UIEventListener.Get(this.btn_ghpm).onClick = this.ClickHandler;
        }
        private void ClickHandler(GameObject obj) 
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentAward);
            TournamentManager.Instance.OpenRanking(AwardTab.Guild);
        }

        public void OpenView(bool value) 
        {
            gameObject.SetActive(value);
            if(!value)
            {
                Close();
                return;
            }
            InitView();
        }
        public void Close()
        {
            // A value of 1 is the top of a vertical ScrollRect, so the next open starts at the
            // top.
            this.ScrollView_grjl.verticalNormalizedPosition = 1f;
        }
        private void InitView() 
        {
            if(_isFirst)
            {
                InitStaticData();
            }
            _isFirst = false;
        }
        
        private void InitStaticData()
        {
            for (int i = 0; i < TournamentManager.Instance.GetGuildReward().Count; i++)
            {
                var go = Instantiate(Panel_rule_pmjl_item.gameObject);
                go.SetActive(true);
                go.GetComponent<UITournamentRuleAwardItem>().SetData(TournamentManager.Instance.GetGuildReward()[i]);
                // With worldPositionStays false, the clone keeps its local layout values under the
                // new parent.
                go.transform.SetParent(this.Image_rule_pmjl_bg.transform, false);
            }
            Text_rule_zdgz.text = TextCsv.Load("rule_room4");

            // The layout is rebuilt now so the content sizes are computed. The sizes are read one
            // frame later and padded by 50 and 120 to set the heights of the two sections.
            LayoutRebuilder.ForceRebuildLayoutImmediate(Image_rule_pmjl_bg.transform as RectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(Text_rule_zdgz.transform as RectTransform);
            SuperTween.Instance.NextFrameCall(() =>
            {
                this.Panel_rule_pmjl.preferredHeight = 50 + Image_rule_pmjl_bg.GetComponent<RectTransform>().sizeDelta.y;
                this.Panel_rule_zdgz.preferredHeight = 120 + Text_rule_zdgz.GetComponent<RectTransform>().sizeDelta.y;
            });


        }


    }
}
