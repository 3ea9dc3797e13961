/*
 * Shows a confirm/cancel dialog driven by a BattlePauseModel and lets the player switch the battle
 * info mode between Clean and Dirty. Open fills the labels and button layout from the model, then
 * reads the saved mode from PlayerPrefs and draws it. Update counts down the optional confirm and
 * cancel delays in real time. While the model marks a battle pause, it also holds Time.timeScale
 * at 0 once SpriteFactory.Dic is empty. The button handlers only show a tip while their delay is
 * still positive. Close saves the mode only if it differs from the one read at Open.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.common;
using Assets.Scripts.lib.textureFactory;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.progresscontroller.pause
{
    public class BattlePauseView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("btn_cancel")]
        private GameObject btn_cancel;
        [UIChild("Text_cancel")]
        private Text Text_cancel;
        [UIChild("btn_confirm")]
        private GameObject btn_confirm;
        [UIChild("Text_confirm")]
        private Text Text_confirm;
        [UIChild("Text_tips")]
        private Text Text_tips;

        [UIChild("Background_left")]
        private GameObject Background_left;
        [UIChild("Checkmark_left")]
        private GameObject Checkmark_left;
        [UIChild("Background_right")]
        private GameObject Background_right;
        [UIChild("Checkmark_right")]
        private GameObject Checkmark_right;

        [UIChild("Panel_left_image_slected")]
        private GameObject Panel_left_image_slected;
        [UIChild("Panel_left_image_unslected")]
        private GameObject Panel_left_image_unslected;

        [UIChild("Panel_right_image_slected")]
        private GameObject Panel_right_image_slected;
        [UIChild("Panel_right_image_unslected")]
        private GameObject Panel_right_image_unslected;

        [UIChild("Btn_close")]
        private GameObject btn_close;
        [UIChild("Image_left_unselect")]
        private GameObject Image_left_unselect;
        [UIChild("Image_right_unselect")]
        private GameObject Image_right_unselect;

        /// <summary>
        /// Set by Open; Update and every click handler dereference it, so the panel has to be
        /// opened before they run.
        /// </summary>
        BattlePauseModel _battlePauseModel;

        /// <summary>
        /// Captured once in Awake so that Open can restore the two-button layout after a one-button
        /// layout has moved the confirm button to x = 0.
        /// </summary>
        Vector3 m_DefaultConfirmBtnLocalPos;

        float _waitTime;

        /// <summary>
        /// Real-time stamps of the previous countdown step. realtimeSinceStartup keeps advancing
        /// while Time.timeScale is 0, so the countdowns still run during the pause this view
        /// enforces.
        /// </summary>
        float _preCancelRealTime;
        float _preConfirmRealTime;

        CommonObj _commonObj;
        bool _isShowCancelTime;
        bool _isShowConfirmTime;
        private bool _battlePauseModeHasChange;

        /// <summary>
        /// The mode read from PlayerPrefs at Open and the mode chosen now; Close compares the two
        /// to decide whether anything is written.
        /// </summary>
        private BattleInfoMode _originBattleInfoMode;
        private BattleInfoMode _currentBattleInfoMode;        

        public BattlePauseView()
        {

        }

        /// <summary>
        /// Children are bound before the click handlers are wired. On each side, both the checkbox
        /// background and the unselected image switch the mode: left to Clean, right to Dirty.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(btn_cancel).onClick = clickCancelBtn;
            UIEventListener.Get(btn_confirm).onClick = clickConfirmBtn;

            UIEventListener.Get(btn_close).onClick = closePanel;

            UIEventListener.Get(Background_left).onClick = changeCleanMode;
            UIEventListener.Get(Background_right).onClick = changeDirtyMode;

            UIEventListener.Get(Image_left_unselect).onClick = changeCleanMode;
            UIEventListener.Get(Image_right_unselect).onClick = changeDirtyMode;

            m_DefaultConfirmBtnLocalPos = btn_confirm.transform.localPosition;

        }

        private void Start()
        {

        }

        public override void Close()
        {   
            // Stores the choice under the battle_info_mode key and also assigns it to
            // BattleManager.battleInfoMode. Nothing is written when the player ends on the mode
            // they started with.
            if (_originBattleInfoMode != _currentBattleInfoMode)
            {
                PlayerPrefs.SetInt("battle_info_mode", (int)_currentBattleInfoMode);
                PlayerPrefs.Save();

                BattleManager.Instance.battleInfoMode = _currentBattleInfoMode;
            }
        }

        private void LateUpdate()
        {
            
        }

        private void Update()
        {
            if (_isShowCancelTime)
            {
                // Each frame, the real time elapsed since the previous step is subtracted from the
                // model's delay and the ceiling is shown. For example, 3.0 with 0.4 s elapsed
                // becomes 2.6 and still reads 3s. The label is written before the subtraction, so
                // it shows the value from the start of the frame.
                if (_battlePauseModel.cancelDelayTime > 0)
                {
                    Text_cancel.text = Mathf.Ceil(_battlePauseModel.cancelDelayTime) + "s";

                    _battlePauseModel.cancelDelayTime -= Time.realtimeSinceStartup - _preCancelRealTime;

                    _preCancelRealTime = Time.realtimeSinceStartup;
                }
                else
                {
                    // Once the delay reaches zero or below, the countdown stops and the localized
                    // label returns. The click handler checks the same field, so the button starts
                    // acting from this point.
                    _isShowCancelTime = false;
                    Text_cancel.text = TextCsv.Load(_battlePauseModel.cancelBtnTextId);
                }
            }            

            if (_isShowConfirmTime)
            {
                if (_battlePauseModel.confirmDelayTime > 0)
                {
                    Text_confirm.text = Mathf.Ceil(_battlePauseModel.confirmDelayTime) + "s";

                    _battlePauseModel.confirmDelayTime -= Time.realtimeSinceStartup - _preConfirmRealTime;

                    _preConfirmRealTime = Time.realtimeSinceStartup;
                }
                else
                {
                    _isShowConfirmTime = false;
                    Text_confirm.text = TextCsv.Load(_battlePauseModel.confirmBtnTextId);
                }
            }

            // During a battle pause the game clock is forced to 0 on every frame, but only while
            // SpriteFactory.Dic has no entries; until then, time keeps running.
            if (_battlePauseModel.IsBattlePause)
            {
                if (SpriteFactory.Dic.Count <= 0)
                {
                    if (Time.timeScale > 0)
                    {                        Time.timeScale = 0;
                    }
                }
            }

        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);

            // The cast uses as, so a model of another type leaves the field null.
            this._battlePauseModel = model as BattlePauseModel;

            _battlePauseModeHasChange = false;

            // A countdown starts only for a positive delay. The first label truncates the value
            // with an int cast, and the stamp taken here is the base for the first Update step.
            if (_battlePauseModel.cancelDelayTime > 0 )
            {
                _isShowCancelTime = true;
                Text_cancel.text = (int)_battlePauseModel.cancelDelayTime + "s";
                _preCancelRealTime = Time.realtimeSinceStartup;
            }
            if (_battlePauseModel.confirmDelayTime > 0)
            {
                _isShowConfirmTime = true;
                Text_confirm.text = (int)_battlePauseModel.confirmDelayTime + "s";
                _preConfirmRealTime = Time.realtimeSinceStartup;
            }
            
            // A non-empty confirm text id overwrites the countdown label just set; while the delay
            // is positive, Update writes the countdown text again on its next frame.
            if (!string.IsNullOrEmpty(_battlePauseModel.confirmBtnTextId))
            {
                Text_confirm.text = TextCsv.Load(_battlePauseModel.confirmBtnTextId);
            }

            Text_tips.text = _battlePauseModel.content;

            // A null id hides the cancel button and centres the confirm button at its default
            // height. Any other value restores the two-button layout. An empty string leaves the
            // cancel label as it is, such as the countdown text set above.
            if (_battlePauseModel.cancelBtnTextId == null)
            {
                btn_cancel.SetActive(false);
                btn_confirm.transform.localPosition = new Vector3(0, m_DefaultConfirmBtnLocalPos.y, 0);
            }
            else
            {
                btn_cancel.SetActive(true);
                btn_confirm.transform.localPosition = m_DefaultConfirmBtnLocalPos;
                if (_battlePauseModel.cancelBtnTextId != string.Empty)
                {
                    Text_cancel.text = TextCsv.Load(_battlePauseModel.cancelBtnTextId);
                }
            }

            // When the pref is missing, the stored integer 1 is cast to BattleInfoMode.
            BattleInfoMode mode = (BattleInfoMode)PlayerPrefs.GetInt("battle_info_mode", 1);
            _originBattleInfoMode = mode;

            SetBattlePauseMode(mode);
        }

        void changeCleanMode(GameObject go)
        {
            SetBattlePauseMode(BattleInfoMode.Clean);
        }

        void changeDirtyMode(GameObject go)
        {
            SetBattlePauseMode(BattleInfoMode.Dirty);
        }

        void SetBattlePauseMode(BattleInfoMode battlePauseMode)
        {
            // Returns early when the mode is unchanged, so the visuals only toggle on a real
            // switch. Clean shows the left selection images and checkmark; any other value shows
            // the right ones.
            if (_currentBattleInfoMode == battlePauseMode)
                return;

            _currentBattleInfoMode = battlePauseMode;

            if (battlePauseMode == BattleInfoMode.Clean)
            {
                Panel_left_image_slected.SetActive(true);
                Panel_left_image_unslected.SetActive(false);

                Panel_right_image_slected.SetActive(false);
                Panel_right_image_unslected.SetActive(true);

                Checkmark_left.SetActive(true);
                Checkmark_right.SetActive(false);
            }
            else
            {
                Panel_left_image_slected.SetActive(false);
                Panel_left_image_unslected.SetActive(true);

                Panel_right_image_slected.SetActive(true);
                Panel_right_image_unslected.SetActive(false);

                Checkmark_left.SetActive(false);
                Checkmark_right.SetActive(true);
            }
        }

        private void clickConfirmBtn(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // While the confirm delay is positive, a click only shows the tip. A tip containing
            // {0} receives the remaining seconds rounded up, so 1.2 s left shows 2.
            if (_battlePauseModel.confirmDelayTime > 0)
            {
                if (_battlePauseModel.confirmDelayTip.Contains("{0}"))
                {
                    AlertPup.Instance().Alert(string.Format(_battlePauseModel.confirmDelayTip, Mathf.Ceil(_battlePauseModel.confirmDelayTime)));
                }
                else
                {
                    AlertPup.Instance().Alert(_battlePauseModel.confirmDelayTip);
                }
                
            }

            else
            {
                // Closing on confirm is optional per model, and when it happens it comes before
                // the callback.
                if (_battlePauseModel.clickConfirmClosePanel)
                {
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePauseView);
                }

                if (_battlePauseModel.confirmCallBack != null)
                {
                    _battlePauseModel.confirmCallBack();
                }
            }

        }

        private void clickCancelBtn(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // Uses the same delay gate as confirm, but once the delay has expired, cancel always
            // closes the panel before invoking its callback.
            if (_battlePauseModel.cancelDelayTime > 0)
            {
                if (_battlePauseModel.cancelDelayTip.Contains("{0}"))
                {
                    AlertPup.Instance().Alert(string.Format(_battlePauseModel.cancelDelayTip, Mathf.Ceil(_battlePauseModel.cancelDelayTime)));
                }
                else
                {
                    AlertPup.Instance().Alert(_battlePauseModel.cancelDelayTip);
                }

            }
            else
            {
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePauseView);

                if (_battlePauseModel.cancelCallBack != null)
                {
                    _battlePauseModel.cancelCallBack();
                }
            }

        }

        /// <summary>
        /// click close button..
        /// </summary>
        /// <param name="go"></param>
        private void closePanel(GameObject go)
        {
            // Unlike cancel, the close button has no delay gate, and it runs its callback before
            // the panel closes.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // do close callback
            if (_battlePauseModel.closeCallBack != null)
            {
                _battlePauseModel.closeCallBack();
            }

            // close this panel..
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePauseView);
        }

        private void SetImgNativeSize(GameObject obj)
        {
            // Objects without an Image component are left untouched; otherwise the Image is
            // resized to its sprite's native size.
            Image img = obj.GetComponent<Image>();
            if (img != null)
            {
                img.SetNativeSize();
            }

        }
    }
}
