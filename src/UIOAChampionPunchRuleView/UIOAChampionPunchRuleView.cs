/*
 * A rules panel whose only behaviour, once Awake has looked up its children, is to go back when
 * the close button is clicked.
 */
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;

namespace UIOAChampionPunchRuleView
{
    public class UIOAChampionPunchRuleView : ViewBase
    {
        [UIChild("btn_close")]
        private Button m_CloseBtn;

        private void Awake()
        {
            this.InitAllChildren();
            
            m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);
        }

        private void OnCloseBtnClicked()
        {
            Back();
        }
        
    }
}
