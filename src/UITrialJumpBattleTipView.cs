/*
 * Shows the confirmation alert for jumping ahead in the trial. Open keeps the JumpModel and builds
 * the description text. The cancel, jump and close buttons each pass the toggle's state back to
 * the model and then close the alert.
 */
using System.Text;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;

public class UITrialJumpBattleTipView : ViewBase {
    [UIChild("Text_miaoshu")]
    private Text _desc;

    [UIChild("Toggle_tips")]
    private Toggle _toggleValue;

    [UIChild("Text_tips")]
    private Text _noTipText;

    [UIChild("btn_qx")]
    private GameObject _cancelBtn;

    [UIChild("btn_tg")]
    private GameObject _jumpBtn;

    [UIChild("btn_close")]
    private GameObject _closeBtn;

    /// <summary>
    /// This binds the same child as _toggleValue, so the listener and the state read by the buttons
    /// refer to one toggle.
    /// </summary>
    [UIChild("Toggle_tips")]
    private Toggle _toggleBg;

    private JumpModel _model;

    public UITrialJumpBattleTipView() {}
    
    void Awake() {
        this.InitAllChildren();
        UIEventListener.Get(_cancelBtn).onClick = OnCanelBtnClick;
        UIEventListener.Get(_jumpBtn).onClick = OnJumpBtnClick;
        UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
        _toggleBg.onValueChanged.AddListener(OnToggleClick);

        _noTipText.text = TextCsv.Load("UI_tower_jump_explain5");
    }

    void Start() {}

    void Update() {}

    /// <summary>
    /// The model must be a JumpModel, since InitView reads its jumpToNum; the text is built before
    /// base.Open runs.
    /// </summary>
    public override void Open(PanelModelBase model) {
        _model = model as JumpModel;

        InitView();
        base.Open(model);
    }

    private void InitView() {
        StringBuilder content = new StringBuilder();
        // Keys explain1 to explain3 each end in a newline, and explain4 is formatted with
        // jumpToNum + 1, so jumpToNum 9 shows 10; explain5 is the toggle label set in Awake.
        for (int i = 0; i < 4; i++) {
            string textID = string.Format("UI_tower_jump_explain{0}", i + 1);
            if (i != 3) {
                content.Append(TextCsv.Load(textID) + "\n");
            } else {
                content.Append(TextCsv.Load(textID, _model.jumpToNum + 1));
            }
        }

        _desc.text = content.ToString();
    }

    private void OnCanelBtnClick(GameObject go) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        // The toggle's state is passed even on cancel, so the model gets it whichever way the
        // alert closes.
        _model.cancelAction(_toggleValue.isOn);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialJump);
    }

    private void OnJumpBtnClick(GameObject go) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        _model.confirmAction(_toggleValue.isOn);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialJump);
    }

    private void OnCloseBtnClick(GameObject go) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        // The close button does the same as cancel.
        _model.cancelAction(_toggleValue.isOn);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialJump);
    }

    /// <summary>
    /// This only plays a sound; the toggle's state is read when a button is clicked.
    /// </summary>
    private void OnToggleClick(bool value) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
    }
}
