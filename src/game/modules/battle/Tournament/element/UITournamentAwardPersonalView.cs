/*
 * Shows the personal ranking-reward tab of the tournament award window, built the same way as the
 * guild tab. On the first OpenView(true) it clones the hidden row template under
 * Image_rule_pmjl_bg, once for each entry of TournamentManager's personal reward list, and loads
 * the rule text; later opens only show the tab. OpenView(false) hides the tab and returns the
 * scroll to the top. The button closes the award alert and opens the ranking on the personal tab.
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
    public class UITournamentAwardPersonalView : MonoBehaviour 
    {
        [UIChildAttribute("Image_rule_pmjl_bg")]
        private GameObject Image_rule_pmjl_bg = null;
        [UIChildAttribute("Panel_rule_pmjl")]
        private LayoutElement Panel_rule_pmjl = null;
        [UIChildAttribute("Panel_rule_pmjl_item")]
        private UITournamentRuleAwardItem Panel_rule_pmjl_item = null;
        [UIChildAttribute("Panel_rule_zdgz")]
        private LayoutElement Panel_rule_zdgz = null;
        [UIChildAttribute("ScrollView_grjl")]
        private ScrollRect ScrollView_grjl = null;
        [UIChildAttribute("Text_rule_zdgz")]
        private Text Text_rule_zdgz = null;
        [UIChildAttribute("btn_grpm")]
        private GameObject btn_grpm = null;

        /// <summary>
        /// Set to false after the first build, so the reward rows are cloned only once per view
        /// instance.
        /// </summary>
        private bool _isFirst = true;

        public UITournamentAwardPersonalView() 
        {
        }

        void Awake() {
            this.InitAllChildren();
            // The template stays hidden; only its clones are shown.
            this.Panel_rule_pmjl_item.gameObject.SetActive(false);

            UIEventListener.Get(this.btn_grpm).onClick = this.ClickHandler;
        }
        private void ClickHandler(GameObject obj) 
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentAward);
            TournamentManager.Instance.OpenRanking(AwardTab.Personal);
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
            // A value of 1 puts a vertical ScrollRect at its top, so the next open starts there.
            ScrollView_grjl.verticalNormalizedPosition = 1f;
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

            // In list order, each clone is activated, filled with its reward entry and attached
            // without keeping its world position.
            for (int i = 0; i < TournamentManager.Instance.GetPersonalReward().Count; i++)
            {
                var go = Instantiate(Panel_rule_pmjl_item.gameObject);
                go.SetActive(true);
                go.GetComponent<UITournamentRuleAwardItem>().SetData(TournamentManager.Instance.GetPersonalReward()[i]);
                go.transform.SetParent(this.Image_rule_pmjl_bg.transform, false);
            }
            Text_rule_zdgz.text = TextCsv.Load("rule_room3");



            // Forcing the rebuild computes both sizes now. The next frame's callback reads them
            // and sets the section heights with 50 and 120 added; for example, a list 300 high
            // gives a section 350 high.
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
