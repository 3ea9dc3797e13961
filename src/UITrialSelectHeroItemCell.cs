/*
 * Displays one hero as a cell in the trial hero picker and turns its button clicks into trial
 * actions. SetData stores a TrialSelectHeroData, and InitView draws the portrait, career icon,
 * stars, level, name, power, anger and life bars and quality frame. It then shows a button or tip
 * chosen by the entry's select type. The select button dispatches SelectOneBuffAndBuy with the
 * hero ID, which UITrialSelectHeroView handles. The into-battle and change buttons both write the
 * hero into the entry's trial slot, dispatch TrialUpdateDiffHeroData and close the picker.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using game.common.ui.events;
using game.modules;
using game.modules.hero;
using game.modules.card;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;

public class UITrialSelectHeroItemCell : Assets.Scripts.lib.superList.SuperListCell
{
    private TrialSelectHeroData _herodata;
    //英雄头像
    [UIChildAttribute("Image_hero_card1")]
    private GameObject _heroHead;
    //职业
    [UIChildAttribute("Image_hero_zy1")]
    private GameObject _career;
    //星星
    private GameObject[] _starArr = new GameObject[7];
    //等级
    [UIChildAttribute("Text_hero_lv1")]
    private Text _level;
    //名字
    [UIChildAttribute("Text_hero_name1")]
    private Text _name;
    //战斗力
    [UIChildAttribute("Text_hero_card_zdl_num1")]
    private Text _power;
    //怒气
    [UIChildAttribute("Fill_anger")]
    private Image _angerFill;
    //血量
    [UIChildAttribute("Fill_life")]
    private Image _lifeFill;
    //选择
    [UIChildAttribute("btn_xz1")]
    private GameObject _selectBtn;
    //上阵
    [UIChildAttribute("btn_sz1")]
    private GameObject _intoBattleBtn;
    //未上阵提示
    [UIChildAttribute("Image_djbz1")]
    private GameObject _levelnoNeedTip;
    //死亡提示
    [UIChildAttribute("Image_zw1")]
    private GameObject _dieTip;

    [UIChildAttribute("HeroInfo")]
    private GameObject _heroInfo;

    /// <summary>
    /// These two are public and carry no UIChildAttribute; InitView sets both background images
    /// from the hero's quality.
    /// </summary>
    public Image NameBackground;
    public Image LevelBackground;

    [UIChildAttribute("Image_pz")]
    private Image _frame;
    //替换按钮
    [UIChildAttribute("btn_gh")]
    private GameObject _changeBtn;

    [UIChildAttribute("zhezhao")]
    private GameObject _mask;
    void Awake()
    {
        // Binds the UIChildAttribute fields, which the listener registrations below need.
        this.InitAllChildren();
        for (int i = 0; i < _starArr.Length; i++)
        {
            int temp = i + 1;
            _starArr[i] = PublicTools.FindChild(gameObject, "Image_hero_card_star" + temp);
            _starArr[i].SetActive(false);
        }
        UIEventListener.Get(_selectBtn).onClick = OnSelectBtnClick;
        UIEventListener.Get(_intoBattleBtn).onClick = OnIntoBattleBtnClick;
        UIEventListener.Get(_changeBtn).onClick = OnIntoBattleBtnClick;
    }
    void Start()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// The data must be a TrialSelectHeroData: otherwise the cast yields null and InitView reads it
    /// without checks. The view is drawn before the base call.
    /// </summary>
    public override bool SetData(object _data)
    {
        _herodata = _data as TrialSelectHeroData;
        InitView();
        return base.SetData(_data);
    }
    void InitView()
    {
        TextureUtil.SetImageWithPng(_heroHead, _herodata.herodata.fashionData.CardTexture, GameUIPath.CardHero, () => { });

        //职业等级界面没有做修改 可复用
        TextureUtil.SetImageWithPng(_career, "card_career_" + _herodata.herodata.heroObj.career, GameUIPath.Common);
        SetHeroStar();
        _level.text = _herodata.herodata.Level.ToString();
        _herodata.herodata.SetHeroName(_name);
        _power.text = _herodata.herodata.FightPower.ToString();
        _angerFill.type = Image.Type.Filled;
        _lifeFill.type = Image.Type.Filled;
        // Anger is scaled over 1000 and hp_p over 100, so anger 500 and hp_p 75 fill the bars
        // halfway and three quarters.
        _angerFill.fillAmount = _herodata.cliHero.anger / 1000f;
        _lifeFill.fillAmount = _herodata.cliHero.hp_p / 100f;
        // All buttons and tips are hidden first so nothing from a previous SetData call remains;
        // the branches below switch on only what this entry needs.
        _dieTip.SetActive(false);
        _levelnoNeedTip.SetActive(false);
        _intoBattleBtn.SetActive(false);
        _changeBtn.SetActive(false);
        _selectBtn.SetActive(false);
        // For Embattle, a dead hero (hp_p 0) shows the death tip and a living hero below level 10
        // shows the level tip. Otherwise the slot decides: an empty slot gives the into-battle
        // button and an occupied slot gives the change button.
        if (_herodata.selectType == SelectHeroType.Embattle)
        {
            if (_herodata.cliHero.hp_p == 0)
            {
                _dieTip.SetActive(true);
            }
            else if (_herodata.herodata.Level < 10)
            {
                _levelnoNeedTip.SetActive(true);
            }
            else
            {
                if (TrialManager.Instance.EmbattleHeroDataList[_herodata.slot].herodata == null)
                {
                    _intoBattleBtn.SetActive(true);
                }
                else
                {
                    _changeBtn.SetActive(true);
                }

            }
            // The mask covers only dead heroes. For a select type other than Embattle or addBuff,
            // the mask keeps whatever state it had.
            if (_herodata.cliHero.hp_p == 0)
            {
                _mask.SetActive(true);
            }
            else
            {
                _mask.SetActive(false);
            }
        }
        else if (_herodata.selectType == SelectHeroType.addBuff)
        {
            _selectBtn.SetActive(true);
            _mask.SetActive(false);
        }
        // Quality is the tens digit of aptitude_color plus one: 35 gives 35 / 10 = 3, then 3 % 10
        // = 3, so quality 4, which is used for the frame color and both backgrounds.
        _frame.color = HeroCommon.GetQualityColor(_herodata.herodata.heroObj.aptitude_color / 10 % 10 + 1);
        TextureUtil.SetImageWithPng(LevelBackground.gameObject, CardCommonUse.CardLevelBgIcon(_herodata.herodata.heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common);
        int quolity = _herodata.herodata.heroObj.aptitude_color / 10 % 10 + 1;
        TextureUtil.SetImageWithPng(NameBackground.gameObject, CardCommonUse.CardNameBgIcon(quolity), GameUIPath.Common);
    }
    private void SetHeroStar()
    {
        for (int i = 0; i < _starArr.Length; i++)
        {
            // Stars whose index is below Star are shown: Star 3 lights the first three and hides
            // four, and a Star above 7 lights all seven.
            if (i < _herodata.herodata.Star)
            {
                _starArr[i].SetActive(true);
            }
            else
            {
                _starArr[i].SetActive(false);
            }
        }
    }
    void OnSelectBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(35);
        SuperDebug.Log("选择buff");
        // Carries the hero ID as the first data element; UITrialSelectHeroView reads it back as an
        // int.
        SimpleEvent se = new SimpleEvent("SelectOneBuffAndBuy");
        se.data = new object[] { _herodata.herodata.ID };
        EventBus.Instance.Dispatch(se);
    }

    void OnIntoBattleBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(35);
       
        SuperDebug.Log("上阵->替换槽位：" + _herodata.slot);
        // The slot is updated in TrialManager before the event goes out and before the picker is
        // closed.
        TrialManager.Instance.UpdateTrialHeroSlotData(_herodata.slot, _herodata.herodata.ID);
        SimpleEvent se = new SimpleEvent("TrialUpdateDiffHeroData");
        se.data = new object[] { _herodata.slot };
        EventBus.Instance.Dispatch(se);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialSelectHero);
    }
}
