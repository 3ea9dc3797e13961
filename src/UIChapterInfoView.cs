/*
 * A chapter detail panel that shows a chapter's name and its earned-versus-possible stars. Awake
 * caches the child widgets by name. Open turns SuperRaycast off and fills the texts from the
 * model. Close turns SuperRaycast back on. Back sends the events that switch the map back to
 * chapter names and asks the panel manager to close this alert.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superRaycast;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UIChapterInfoView : ViewBase {
    Text _chapterName;
    Text _chpaterStar;
    GameObject _enterBtn;
    Image _bgImage;

    WorldChapterCellModel _panelData;

    /// <summary>
    /// Widgets are looked up by child name, so renaming "Text_chapter_name", "btn_jr",
    /// "Text_chapter_num" or "Image_chapter_picture" in the prefab breaks these lookups.
    /// </summary>
    void Awake() {
        _chapterName = PublicTools.FindChild(gameObject, "Text_chapter_name").GetComponent<UnityEngine.UI.Text>();

        _enterBtn = PublicTools.FindChild(gameObject, "btn_jr");
        UIEventListener.Get(_enterBtn).onClick = EnterChapter;

        _chpaterStar = PublicTools.FindChild(gameObject, "Text_chapter_num").GetComponent<UnityEngine.UI.Text>();
        _bgImage = PublicTools.FindChild(gameObject, "Image_chapter_picture").GetComponent<UnityEngine.UI.Image>();
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public override void Open(PanelModelBase model)
    {
        // The off call here pairs with the on call in Close, and both use the same tag string.
        SuperRaycast.SetIsOpen(false, "UIChapterInfoView->InitView");
        InitView(model as WorldChapterCellModel);
        base.Open(model);
    }

    public override void Close()
    {
        SuperRaycast.SetIsOpen(true, "UIChapterInfoView->InitView");
        base.Close();
    }
    /// <summary>
    /// Sends the opposite pair of the events that UIChapterNameItem sends before it opens this
    /// panel.
    /// </summary>
    public override void Back() {
        EventBus.Instance.Dispatch("hideChapterInfoView");
        EventBus.Instance.Dispatch("showChapterName");
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.chapterInfo);
    }

    void InitView(WorldChapterCellModel data) {
        _panelData = data;
        // Each level is worth three stars. For example, 5 levels give 15, and with CurStar 12 the
        // text reads "12/15".
        float totalStar = data.ChapterInfoData.chapter_levels.Length * 3;
        _chpaterStar.text = string.Format(data.CurStar+"/"+totalStar);
        _chapterName.text = data.ChapterInfoData.chapter_name;
    }

    /// <summary>
    /// The enter button only dispatches "CloseMapObj" and does not read _panelData.
    /// </summary>
    private void EnterChapter(GameObject go) {
        EventBus.Instance.Dispatch("CloseMapObj");
    }
}
