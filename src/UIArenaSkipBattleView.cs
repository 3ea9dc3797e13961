/*
 * Confirmation popup shown before an arena battle. The toggle stores a lasting skip preference in
 * ArenaDataManager. Confirm and cancel record whether this battle is skipped, close the popup, and
 * then run the model's matching callback. The close button only closes the popup, leaving
 * ThisBattleIsSkip unchanged and running neither callback.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.modules.arena;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 竞技场跳过战斗
/// </summary>
public class UIArenaSkipBattleView : jalvonia.game.common.ui.ViewBase {
	[UIChild("Toggle_tips")]
	private Toggle _toggle;                                 // 开关
	[UIChild("btn_tg")]
	private GameObject _confirmBtn;                         // 确认
	[UIChild("btn_qx")]
	private GameObject _cancelBtn;                          // 取消

	[UIChild("btn_close")]
	private GameObject _closeBtn;                           // 关闭Btn
	
	private ArenaSkipBattleModel _model;

	public UIArenaSkipBattleView() { }

	private void Awake() {
		this.InitAllChildren();

	    // Handlers are added with +=, so they are added to any already on these buttons, not
	    // replacing them.
	    UIEventListener.Get(_closeBtn).onClick += OnCloseClick;
	    UIEventListener.Get(_cancelBtn).onClick += OnCancelClick;
	    UIEventListener.Get(_confirmBtn).onClick += OnConfirmClick;

	    // The preference is written every time the toggle changes, not only on confirm.
	    _toggle.onValueChanged.AddListener(OnToggleValueChange);
	}

	private void Start() { }
	private void Update() { }

    public override void Open(PanelModelBase model)
    {
        // The model is kept for confirm and cancel. If the model is of another type, this field is
        // null.
        _model = model as ArenaSkipBattleModel;

        base.Open(model);
    }

    private void OnToggleValueChange(bool value)
    {
        ArenaDataManager.Instance.IsSkipBattle = value;
    }

    private void OnCloseClick(GameObject go)
    {
        CloseSelf();
    }

    private void OnConfirmClick(GameObject go)
    {
        // Only this battle is flagged; the lasting preference is left to the toggle.
        ArenaDataManager.Instance.ThisBattleIsSkip = true;
        CloseSelf();
        if (_model.SkipAction != null)
        {
            _model.SkipAction();
        }
    }

    private void OnCancelClick(GameObject go)
    {
        ArenaDataManager.Instance.ThisBattleIsSkip = false;
        CloseSelf();
        if (_model.CancelAction != null)
        {
            _model.CancelAction();
        }
    }
    
    private void CloseSelf()
    {
        // Closed as an alert through the panel manager, using the skip view's module id.
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.arenaSkipView);
    }
}
