/*
 * Rule popup whose Awake binds the close button to Back and fills the title and body once from
 * LadderManager, so the text shows the rule values held when the view wakes.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;

namespace game.modules.ladder.ui
{
    public class UIDWARulePopUp : ViewBase
    {
        [UIChild("btn_close")]
        public Button mBtnbtn_close;

        [UIChild("Text_title")]
        public Text mTxtTitle;

        [UIChild("Text_content")]
        public Text mTxtContent;

        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(mBtnbtn_close.gameObject).onClick += (o) => { Back(); };

            mTxtTitle.text = LadderManager.Instance.GetRuleTitle();
            mTxtContent.text = LadderManager.Instance.GetRuleDesc();
        }
    }
}
