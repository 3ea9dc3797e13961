/*
 * Guide popup for the shop. On Open it loads the "UI_guide_shop1" text and records the current
 * server time through ShopTool as the time the guide was viewed. A click on the empty panel closes
 * the alert.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.timer;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;


namespace game.modules.Shop
{
    public class ShopGreenDotGuideView : ViewBase
    {
        [UIChild("Text_content")]
        private Text m_textContent;
        [UIChild("Panel_empty")]
        private GameObject m_empty;
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            PointerClickComponent.Get(m_empty).OnClick = OnClickClose;
        }

        private void OnClickClose(GameObject obj)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.ShopGreenGuideView);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_textContent.text = TextCsv.Load("UI_guide_shop1");
            // The time is written on every Open, not only the first one.
            ShopTool.SetLookedGreenGuideTime(ServerTime.Instance.GetTime());
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
