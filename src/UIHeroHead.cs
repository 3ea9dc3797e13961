/*
 * Shows a hero portrait with the fashion head icon, a star row, a frame and, optionally, the
 * hero's name in a sibling text, and shows a hero tip while pressed. Awake collects the child
 * objects, and SetData, by hero id or FashionData, fills them. The pointer handlers and ItemAnim
 * read the fashionData and m_nowStar stored by SetData, so SetData has to come first. ItemAnim
 * opens the draw card hero panel and waits until the model's close callback or HeroPaneIsOpen sets
 * the wait flag.
 */
using game.modules.fashion;
using UnityEngine;
using jalvonia.game.common.manager;
using game.data;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using UnityEngine.UI;
using game.modules.item;

using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using game.common.info.data;
using System;

using utils;
using Assets.Scripts.lib.publicTools;
using UnityEngine.EventSystems;

public class UIHeroHead : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    protected FashionData fashionData;
    protected GameObject Image_hero_icon_select;
    protected Text Text_hero_icon_lv;
    protected GameObject Panel_hero_num;
    protected GameObject Image_hero_icon_battle;
    protected GameObject Image_hero_debris2;
    protected List<GameObject> _starList;
    protected GameObject Image_hero_icon;
    protected bool m_IsNormalUse = true;
    protected Text _heroName;
    /// <summary>
    /// This is the wait flag for ItemAnim. ItemAnim never clears it, so it must be set false
    /// through HeroPaneIsOpen before a new run, or the wait ends at once.
    /// </summary>
    protected bool _heroPaneIsOpen;
    public bool HeroPaneIsOpen
    {
        set
        {
            _heroPaneIsOpen = value;
        }
    }

    protected GameObject Panel_hero_quality;
    [UIChild("Image_hero_icon_frame")]
    protected GameObject m_HeroIconFrame;

    protected virtual void Awake()
    {
        this.InitAllChildren();
        Panel_hero_quality = PublicTools.FindChild(this.gameObject, "Panel_hero_quality");
        Text_hero_icon_lv = PublicTools.FindChild(this.gameObject, "Text_hero_icon_lv").GetComponent<Text>();
        Image_hero_icon_select = PublicTools.FindChild(this.gameObject, "Image_hero_icon_select");
        Image_hero_icon = PublicTools.FindChild(this.gameObject, "Image_hero_icon");
        Panel_hero_num = PublicTools.FindChild(this.gameObject, "Panel_hero_num");
        Image_hero_icon_battle = PublicTools.FindChild(this.gameObject, "Image_hero_icon_battle");
        Image_hero_debris2 = PublicTools.FindChild(this.gameObject, "Image_hero_debris2");
        _starList = new List<GameObject>();
        // The stars are stored from star7 down to star1, so index 0 holds Image_hero_icon_star7.
        for (int i = 7; i >= 1; i--)
        {
            _starList.Add(PublicTools.FindChild(this.gameObject, "Image_hero_icon_star" + i));
        }
    }

    public void SetIsNormalUse(bool isNormalUse)
    {
        this.m_IsNormalUse = isNormalUse;
    }
    public bool StarActive
    {
        set
        {
            for (int i = 0; i < _starList.Count; i++)
            {
                _starList[i].SetActive(value);
            }
        }
    }

    protected int m_nowStar;

    /// <summary>
    /// Builds a FashionData from the hero's default fashion; a starNum of -1 keeps the configured
    /// star count.
    /// </summary>
    public void SetData(int heroID, int starNum = -1, int frame = -1)
    {
        HeroObj team = StaticData.GetData<HeroObj>(heroID);
        SetData(new FashionData(team.default_fashion_id), starNum, frame);
    }

    public virtual void SetData(FashionData fashionData, int starNum = -1, int frame = -1, bool setNativeSive = false)
    {


        this.fashionData = fashionData;
        Image_hero_icon_select.SetActive(false);
        Panel_hero_num.SetActive(false);
        Image_hero_icon_battle.SetActive(false);
        Image_hero_debris2.SetActive(false);
        Text_hero_icon_lv.gameObject.SetActive(false);

        // The whole widget is activated, and optionally resized to native size, only once the icon
        // has finished loading.
        TextureUtil.SetImageWithPng(Image_hero_icon, fashionData.HeadIcon, game.modules.GameUIPath.GoodsIcon, () =>
            {
                this.gameObject.SetActive(true);
                if (setNativeSive)
                {
                    this.Image_hero_icon.GetComponent<Image>().SetNativeSize();
                }
            }
        );


        HeroObj heroObj = StaticData.GetData<HeroObj>(fashionData.HeroId);
        m_nowStar = heroObj.star;
        if (starNum >= 0)
        {
            m_nowStar = starNum;
        }
        // Lights the first m_nowStar entries; with 3 stars, the objects named star7, star6 and
        // star5 turn on, because the list is reversed.
        for (int i = 0; i < 7; i++)
        {
            _starList[i].SetActive(false);
            if (i + 1 <= m_nowStar)
            {
                _starList[i].SetActive(true);
            }
        }

        // Normal use expects the parent to have a Text_goods child; SetIsNormalUse(false) skips
        // the name.
        if (m_IsNormalUse)
        {
            _heroName = PublicTools.FindChild(this.transform.parent.gameObject, "Text_goods").GetComponent<Text>();
            _heroName.text = TextCsv.Load(heroObj.name);
            _heroName.color = AssemblyCSharp.ColorConst.TextQualityWhite;
            _heroName.gameObject.SetActive(true);
        }

        game.modules.hero.HeroCommon.SetQualityStar(Panel_hero_quality);

        game.modules.hero.HeroCommon.SetHeroIconFrame(m_HeroIconFrame, heroObj);
    }

    public IEnumerator ItemAnim(float time)
    {
        System.Action end = () =>
        {
            this._heroPaneIsOpen = true;
        };

        UIRandomCardModel model = new UIRandomCardModel();
        model.heroId = fashionData.HeroId;
        model.itemType = CardType.Card_Hero;
        model.closeAction = end;
        model.curheroStar = m_nowStar;
        // A short delay comes before the panel opens; the loop then yields one frame at a time
        // until the flag is set.
        yield return Yielders.WaitForSeconds(0.1f);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.drawCardShowHero, model);
        while (!_heroPaneIsOpen)
        {
            yield return null;
        }
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnPointerDown(eventData, false);
    }

    /// <summary>
    /// The tip is placed at this widget's transform on CanvasUi1, using the star count from the
    /// last SetData.
    /// </summary>
    public virtual void OnPointerDown(PointerEventData eventData, bool setNativeSize)
    {
        UICommonHeroTipModel info = new UICommonHeroTipModel();
        info.heroid = fashionData.HeroId;
        info.fashionid = fashionData.FashionID;
        info.heroStar = this.m_nowStar;
        info.HeroTransform = this.transform;
        info.HeroRootCanvas = DOALayerManager.Instance.CanvasUi1;
        UICommonTip.Instance.ShowHeroTip(info, setNativeSize);
    }

    public void SetGoodsShadeState(bool isShow)
    {
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        UICommonTip.Instance.HideHeroTip();
    }
}
