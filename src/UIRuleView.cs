/*
 * Shows a rule text panel. Awake fills the child fields through InitAllChildren and makes both the
 * close button and the background close the alert with a click sound. Open reads a UIRuleModel for
 * the text, font size and title, and Close tells the model the panel closed.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using UnityEngine.UI;
using game.common.ui.events;
using game.common;
using game.modules;
using AssemblyCSharp;

public class UIRuleView : ViewBase
{
    [UIChildAttribute("Content")]
    private Text _txtRule;
    [UIChildAttribute("btn_close")]
    private GameObject _btnClose;

    [UIChildAttribute("img_bg")]
    private GameObject m_imgClose;

    [UIChildAttribute("Text_title_gzsm")]
    private Text m_textTitle;


    private UIRuleModel _uiRuleModel;

    void Awake()
    {
        // Must run before the listeners are attached, since the child fields are filled from their
        // UIChild attributes here.
        this.InitAllChildren();

        UIEventListener.Get(_btnClose).onClick = (go) =>
        {
            SoundPlay.Instance.PlayEffectByID((int)UISoundID.CommonButton);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.RuleView);
        };


        UIEventListener.Get(m_imgClose).onClick = (go) => 
        {
            SoundPlay.Instance.PlayEffectByID((int)UISoundID.CommonButton);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.RuleView);
        };
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        base.Open(model);
        // The model must be a UIRuleModel; with any other type the cast gives null and the next
        // line throws.
        _uiRuleModel = model as UIRuleModel;
        // Turns the literal two characters "/n" into line breaks, so "a/nb" shows on two lines.
        this._txtRule.text = _uiRuleModel.ruleStr.Replace("/n", "\n");
        _txtRule.fontSize = _uiRuleModel.contentFontSize;

        m_textTitle.text = _uiRuleModel.title;
    }
    public override void Close()
    {
        base.Close();
        // The null check covers Close being called before any Open.
        if (_uiRuleModel != null)
        {
            _uiRuleModel.ClosePanel();
        }
    }
}
