/*
 * Animated banner shown when a new chapter opens. Open turns off both raycast systems and shows
 * the localised chapter name from a UIChapterViewModel. Tapping anywhere sets the animator's Touch
 * trigger, and the Stop event from the animation object closes the panel. ClosePanel turns
 * raycasts back on, closes the alert and, if the guide is running at a particular step, sends
 * RestartGuide to it.
 */
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superFunction;
using game.CsvObj;

public class UINewChapterOpenView : ViewBase
{

    private Text _chapterName;
    private Animator _anim;
    
    public UINewChapterOpenView() { }

    void Awake()
    {

        _chapterName = PublicTools.FindChild(this.gameObject, "Text_open_name").GetComponent<Text>();
        UIEventListener.Get(this.gameObject).onClick = TouchPanel;

        _anim = PublicTools.FindChild(this.gameObject, "eff_ui_zhangjie_open_01").GetComponent<Animator>();

        // Closing depends on the animation raising Stop. Raycasts are re-enabled only in
        // ClosePanel, so input stays blocked until that event arrives.
        SuperFunction.Instance.AddEventListener(_anim.gameObject, "Stop", (SuperEvent se) => { ClosePanel(); });
        
    }

    void Start()
    {

    }

    void Update()
    {

    }
    public override void Open(PanelModelBase model)
    {
        SuperGraphicRaycast.SetIsOpen(false, "UINewChapterOpenView-Open");
        SuperRaycast.SetIsOpen(false, "UINewChapterOpenView-Open");
        UIChapterViewModel m = model as UIChapterViewModel;
        _chapterName.text = TextCsv.Load(StaticData.GetData<CustomeChapterObj>(m.ChapterId).chapter_name);

        base.Open(model);
    }






    private void ClosePanel()
    {
        SuperGraphicRaycast.SetIsOpen(true, "UINewChapterOpenView-ClosePanel");
        SuperRaycast.SetIsOpen(true, "UINewChapterOpenView-ClosePanel");
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.newChapterOpen);
        if (Guide.isStart&&Guide.Instance.nowIndex==10808)
        {
            SuperEvent se = new SuperEvent("RestartGuide");
            SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject,se);
        }       
    }

    private void TouchPanel(GameObject go)
    {
        SuperDebug.Log("touch");
        _anim.SetTrigger("Touch");
    }
}
