/*
 * Shows a full-screen card for a drawn hero: career icon, name art, aptitude badge, position text,
 * big skill, description and large portrait, plus a low or high effect chosen from aptitude. Open
 * reads the UIRandomCardModel, plays the hero's victory sound, fills the view with the content
 * root hidden, and may then queue the fate activation panel. The root reappears only when the
 * earth effect raises EarthAnimStop. A click anywhere on the panel closes it and runs the model's
 * closeAction. Picture draws show a fragment return hint and skip the fate step.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules;
using game.common.ui.events;

using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using game.modules.hero;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;

public class UIDrawHeroView : ViewBase
{
    UIRandomCardModel _model;
    HeroObj _heroObj;

    GameObject _bg;
    GameObject _career;
    GameObject _heroName;
    Text _heroPos;
    GameObject Image_zizi;

    GameObject _skillImage;
    Text _skillNeme;
    Text _skillDetail;
    Text _cardHint;
    Text _heroInfo;
    GameObject _heroBigImage;

    GameObject _earthEffect;
    GameObject _root;
    GameObject _lowEffect;
    GameObject _highEffect;

    void Awake()
    {
        // The handler sits on the panel's own GameObject, so a click anywhere on the view closes
        // it.
        UIEventListener.Get(this.gameObject).onClick = ClosePanel;

        _career = PublicTools.FindChild(this.gameObject, "Image_card_hero_zy");
        _heroName = PublicTools.FindChild(this.gameObject, "Image_card_hero_name");
        _heroPos = PublicTools.FindChild(this.gameObject, "Text_card_dw").GetComponent<Text>();
        Image_zizi = PublicTools.FindChild(this.gameObject, "Image_zz");

        _skillImage = PublicTools.FindChild(this.gameObject, "Image_card_skill");
        _skillNeme = PublicTools.FindChild(this.gameObject, "Text_card_skill_name").GetComponent<Text>();
        _skillDetail = PublicTools.FindChild(this.gameObject, "Text_card_skill").GetComponent<Text>();
        _cardHint = PublicTools.FindChild(this.gameObject, "Text_card_hint").GetComponent<Text>();

        _heroInfo = PublicTools.FindChild(this.gameObject, "Text_card_jl").GetComponent<Text>();
        _heroBigImage = PublicTools.FindChild(this.gameObject, "Image_card_hero");

        _root = PublicTools.FindChild(this.gameObject, "Root");
        _earthEffect = PublicTools.FindChild(this.gameObject, "eff_earth_01");
        _lowEffect = PublicTools.FindChild(this.gameObject, "pzong");
        _lowEffect.SetActive(false);
        _highEffect = PublicTools.FindChild(this.gameObject, "pzong1");
        _lowEffect.SetActive(false);
        // Works with InitView hiding _root: the content stays hidden until the earth effect
        // reports that its animation has stopped.
        SuperFunction.Instance.AddEventListener(_earthEffect, "EarthAnimStop", EarthAnimStop);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void Open(PanelModelBase model)
    {
        // The model is cast without a check, and its heroId selects the HeroObj that InitView and
        // the fate step read.
        this._model = model as UIRandomCardModel;
        this._heroObj = StaticData.GetData<HeroObj>(this._model.heroId);


        SoundPlay.Instance.PlayEffectByID(_heroObj.sound_victory_id);
        InitView();
        this.TryOpenFateActivateView(_model.heroId);
        base.Open(model);
    }

    public override void Back()
    {
        base.Back();
    }

    public override void Close()
    {
        base.Close();
    }

    private void EarthAnimStop(SuperEvent se)
    {
        _root.SetActive(true);
    }

    void InitView()
    {
        // _root is hidden on every fill, and EarthAnimStop shows it again.
        _root.SetActive(false);
        TextureUtil.SetImageWithPng(_career, "hero_career_" + this._heroObj.career, game.modules.GameUIPath.Common);

        // The name art is resized to its native size only in the callback, after its texture has
        // loaded.
        TextureUtil.SetImageWithPng(_heroName, "niudan_name_" + this._heroObj.ID, game.modules.GameUIPath.HeroNameIcon, () =>
            {
                _heroName.GetComponent<Image>().SetNativeSize();
            }
        );
        SetEffectPart();

        // The badge name uses integer division, so aptitude_color 135 gives zizhi_13.
        TextureUtil.SetImageWithPng(Image_zizi, "zizhi_" + this._heroObj.aptitude_color / 10, game.modules.GameUIPath.Common);

        this._heroPos.text = TextCsv.Load(this._heroObj.fight_boss_local);

        var fateObj = StaticData.GetData<SkillObj>(this._heroObj.skill_big);
        TextureUtil.SetImageWithPng(_skillImage, fateObj.icon, game.modules.GameUIPath.SkillBollIcon);
        var skillObj = StaticData.GetData<SkillObj>(this._heroObj.skill_big);
        _skillNeme.text = TextCsv.Load(skillObj.nameId);
        _skillDetail.text = TextCsv.Load(skillObj.desc_id);

        this._heroInfo.text = TextCsv.Load(this._heroObj.fight_boss_des);
        _cardHint.gameObject.SetActive(false);


        if (_model.itemType == CardType.Card_Hero)
        {
            _cardHint.gameObject.SetActive(false);
        }
        // Only picture draws show the hint, with the hero's resolve_fragment count filled into the
        // text.
        if (_model.itemType == CardType.Card_Pic)
        {
            _cardHint.gameObject.SetActive(true);
            this._cardHint.text = TextCsv.Load("UI_niudan_return", this._heroObj.resolve_fragment);
        }
        TextureUtil.SetImageWithPng(_heroBigImage, "niudan_hero_" + _model.heroId, game.modules.GameUIPath.CardHero, () =>
            {
                _heroBigImage.GetComponent<Image>().SetNativeSize();
            }
        );

    }

    private void SetEffectPart()
    {
        // Integer division picks the effect: an aptitude_color of 130 or more gives 13 or above
        // and the high effect, while 129 gives 12 and the low one.
        if (_heroObj.aptitude_color / 10 >= 13)
        {
            _lowEffect.SetActive(false);
            _highEffect.SetActive(true);
        }
        else
        {
            _lowEffect.SetActive(true);
            _highEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Both effects are switched off before the alert closes; closeAction is optional and runs
    /// last.
    /// </summary>
    void ClosePanel(GameObject go)
    {
        _lowEffect.SetActive(false);
        _highEffect.SetActive(false);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.drawHero);

        if (_model.closeAction != null)
            _model.closeAction();
    }

    public void TryOpenFateActivateView(int heroId)
    {
        // Picture draws return before the power-change event and the fate check.
        if (this._model.itemType == CardType.Card_Pic)
        {
            return;
        }
        EventBus.Instance.Dispatch("FightPowerChange");
        // With an activated fate, the SetIsOpen(false) call below runs at once, right after
        // scheduling. One second later the same key turns raycasting back on, the high effect is
        // hidden and the fate panel opens.
        if (HeroFateDataManager.Instance.HaveActivateFate(heroId))
        {
            //open fate view
            SuperTween.Instance.DelayCall(1.0f, () =>
            {
                SuperGraphicRaycast.SetIsOpen(true, "ActivateFate-WaitShowActivateFate");
                this._highEffect.SetActive(false);
                var heroFateActivateViewModel = new HeroFateActivateViewModel();
                heroFateActivateViewModel.targetHeroId = heroId;
                // Restores the low or high effect from aptitude once the fate panel closes.
                heroFateActivateViewModel.closeCallback = () =>
                {
                    SetEffectPart();
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.NewFateActivateView, heroFateActivateViewModel);
            });

            SuperGraphicRaycast.SetIsOpen(false, "ActivateFate-WaitShowActivateFate");
        }
    }
}
