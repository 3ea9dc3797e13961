/*
 * A confirmation dialog that runs the model's confirm or cancel callback and closes itself. It
 * also closes when the CloseTipsView event arrives, and it listens for that event only between
 * Open and Back or Close.
 */
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.eventBus;

namespace game.modules.operateactivity.oachampionpunch
{
    public class UIOAChampionPunchTipsView : ViewBase
    {

        [UIChild("Btn_confirm")]
        private Button m_ConfirmBtn;
        [UIChild("Btn_cancel")]
        private Button m_CancelBtn;

        private OAChampionPunchTipsModel m_Model;

        private void Awake()
        {
            this.InitAllChildren();
            
            m_ConfirmBtn.onClick.AddListener(OnConfirmBtnClicked);
            m_CancelBtn.onClick.AddListener(OnCancelBtnClicked);
        }

        public override void Open(PanelModelBase model)
        {
            EventBus.Instance.Add<SimpleEvent>(UIOAChampionPunchEvent.CloseTipsView, OnReceiveCloseView);
            m_Model = model as OAChampionPunchTipsModel;
            base.Open(model);
        }

        public override void Back()
        {
            // Both Back and Close unsubscribe, so the handler added in Open is removed whichever
            // way the view is closed.
            EventBus.Instance.Remove<SimpleEvent>(UIOAChampionPunchEvent.CloseTipsView, OnReceiveCloseView);
            base.Back();
        }

        public override void Close()
        {
            EventBus.Instance.Remove<SimpleEvent>(UIOAChampionPunchEvent.CloseTipsView, OnReceiveCloseView);
            base.Close();
        }

        private void OnConfirmBtnClicked()
        {
            // The view closes only when ConfirmCallback returns false; a true result leaves the
            // dialog open.
            if (!m_Model.ConfirmCallback())
            {
                Back();
            }
        }

        private void OnCancelBtnClicked()
        {
            // Cancel always closes the view, after its callback has run.
            m_Model.CancelCallback();
            Back();
        }

        private void OnReceiveCloseView(SimpleEvent se)
        {
            Back();
        }
    }
}
