/*
 * Opens the sweep result panel by passing the model straight to the base view.
 */
using jalvonia.game.common.ui.model;

/// <summary>
/// 自动竞技场扫荡结果
/// </summary>
public class UIArenaOneKeyResultView : jalvonia.game.common.ui.ViewBase {
    public UIArenaOneKeyResultView() { }

	private void Start() { }
	private void Update() { }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
    }
}
