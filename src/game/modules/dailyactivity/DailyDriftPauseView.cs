/*
 * Pause dialog for the drift run. Open sets Time.timeScale to 0, freezing time-scaled updates
 * until a button is pressed. Both the exit and continue paths restore GlobalData.GameTimeScale,
 * show the touch effect again and close the alert. Only the exit button then calls the confrim
 * action the opener put in the model.
 */
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.DailyActivity
{
    public class DailyDriftPauseView : ViewBase
    {
        [UIChildAttribute("btn_tcyx")]
        private GameObject btn_tcyx;
        [UIChildAttribute("btn_jxyx")]
        private GameObject btn_jxyx;
        [UIChildAttribute("Text_caption")]
        private Text Text_caption;
        [UIChildAttribute("btn_close")]
        private GameObject btn_close;
        
        private DailyDriftPauseViewModel _pauseViewModel;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(btn_tcyx).onClick       = this.OnConfrimClick;
            UIEventListener.Get(btn_jxyx).onClick      = this.OnCancelClick;
            UIEventListener.Get(btn_close).onClick = this.OnCancelClick;
        }

        void OnConfrimClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Time.timeScale = GlobalData.GameTimeScale;
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.DailyDriftPause);
            TouchEffectController.Instance.ShowTouchEffect();
            // Called last, after time is restored and the dialog is closed.
            _pauseViewModel.confrim();
        }

        void OnCancelClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Time.timeScale = GlobalData.GameTimeScale;
            TouchEffectController.Instance.ShowTouchEffect();
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.DailyDriftPause);
             
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The model has to be a DailyDriftPauseViewModel for the exit button to reach its
            // callback.
            _pauseViewModel = model as DailyDriftPauseViewModel;

            Time.timeScale = 0;
        }
    }
    public class DailyDriftPauseViewModel : PanelModelBase
    {
        /// <summary>
        /// Set by whoever opens the pause dialog; invoked only from the exit button.
        /// </summary>
        public System.Action confrim;
    }
}
