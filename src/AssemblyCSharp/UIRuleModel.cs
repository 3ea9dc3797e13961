/*
 * Holds a rule popup's title, rule text and font size, and notifies subscribers when ClosePanel
 * runs.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;
namespace AssemblyCSharp
{
    public class UIRuleModel : PanelModelBase
    {
        public string title = TextCsv.Load("UI_rule_tips_1");

        public string ruleStr;
        public int contentFontSize = 28;

        public event DOnRulePanelClose OnRulePanelClose;
        public delegate void DOnRulePanelClose(UIRuleModel self);

        public void ClosePanel()
        {
            // With no subscriber, closing does nothing.
            if (OnRulePanelClose != null) OnRulePanelClose(this);
        }
    }


}
