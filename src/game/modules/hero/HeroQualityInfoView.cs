/*
 * Shows one quality track (strength, wisdom, agility, balance or dexterous) of the hero selected
 * in the owning HeroView, and sends the request that raises that track by one small level. Awake
 * binds child widgets by name, builds four item-cost cells and subscribes to MAIN_RESOURCE_CHANGE.
 * Init stores the HeroView, and SetData then picks the hero and calls SmallUI, which reads static
 * QualityFameSmallObj rows for the current and next id and fills in the panels, attribute gains,
 * costs, lock messages and button state. Pressing the button runs SendSmall's checks, takes a
 * snapshot of the attributes and calls the server. RqupSmquaRet redraws the view, refreshes the
 * HeroView and pulses every number that changed. Init must run before SetData, and SendSmall must
 * run before RqupSmquaRet, because the reply compares against SendSmall's snapshot.
 */
namespace game.modules.hero
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.lib.publicTools;
    using Assets.Scripts.lib.superFunction;
    using Assets.Scripts.lib.superTween;
    using AssemblyCSharp;
    using DG.Tweening;
    using jalvonia.game.common;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.network;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common;
    using game.common.info.data;
    using game.common.ui.events;
    using game.data;
    using game.modules.Shop;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Unity component on the quality panel; Unity calls Awake, OnDisable and OnDestroy, and the
    /// rest is driven by HeroView, button clicks, the resource event and the server reply.
    /// </summary>
    public class HeroQualityInfoView : MonoBehaviour
    {
        /// <summary>
        /// The cell array and both cell loops use the literal 4 rather than this constant, so
        /// changing it alone does not change how many item cells exist.
        /// </summary>
        public const int IconNum = 4;
        /// <summary>
        /// Owning HeroView, assigned by Init; SetData reads its _listdata and _curIndex, and
        /// CloseHandler and RqupSmquaRet call back into it, so it must be set before any of them
        /// run.
        /// </summary>
        private HeroView _view;
        private GameObject btn_str_close;
        private Text Text_str_title;
        private GameObject Panel_str1;
        private Image Image_str1;
        private Text Text_name1;
        private Text Text_sx1;
        private Image Imagequality_pz1;
        private GameObject Panel_str2;
        private Image Image_str2;
        private Text Text_name2;
        private Text Text_sx2;
        private Image Imagequality_pz2;
        private GameObject Panel_str3;
        private Image Image_str3;
        private Text Text_name3;
        private Text Text_sx3;
        private Image Imagequality_pz3;
        private Text Text_str_gg_num;
        private Text Text_str_gg_add;
        private Text Text_str_fy_num;
        private Text Text_str_fy_add;
        private Text Text_str_sm_num;
        private Text Text_str_sm_add;
        private Text Text_str_xg_num;
        private Text Text_str_xg_add;
        private GameObject Image_str_gold;
        private Text Text_str_need_gold;
        private GameObject btn_xx;
        private GameObject eff_practice;
        private GameObject _itemList;
        /// <summary>
        /// Four cells built in Awake, cell i placed under the child "item_i"; SmallUI shows as many
        /// as there are cost items and hides the rest.
        /// </summary>
        private ItemCell[] _itemCellList;
        private HeroData _heroData;
        /// <summary>
        /// Track chosen by SetData and kept so that redraws from the resource event, the jump view
        /// callback and the server reply show the same track.
        /// </summary>
        private QualityEnum _curEnum;
        /// <summary>
        /// Hero's current level on the chosen track, copied by SmallUI from the matching field of
        /// heroInfoAll.hero; it gates upgrades when compared against hero.quality.
        /// </summary>
        private int _smallLevel;
        /// <summary>
        /// Static row for the current step; lv_max marks the top of the track and
        /// small_quality_type is sent in the upgrade request.
        /// </summary>
        private QualityFameSmallObj _qualityFameSmallObj;
        /// <summary>
        /// Static row for the next step (current id + 1), assigned only in the non-max branch; its
        /// gold, item and hero-level costs are read by CanClick and SendSmall, which both run only
        /// after lv_max has been found false.
        /// </summary>
        private QualityFameSmallObj tempObj;
        private QualityFameBigObj _qualityFameBigObj;
        /// <summary>
        /// Big quality row for the hero's quality id at the current small level; its colour and
        /// name fill the lock message.
        /// </summary>
        private QualityFameBigObj _tempBigObj;
        private bool _canQuality;
        /// <summary>
        /// Rebuilt on every non-max redraw in the same order as the visible cells, so
        /// MouseClickHandler can index it with a cell index.
        /// </summary>
        private List<ItemData> _itemDataList;
        private Text Text_tp_lock_condition1;
        private Text Text_tp_lock_condition2;
        private Text Text_tp_lock_condition3;
        private Text Text_tp_lock_condition4;
        private Text Text_tp_lock_condition5;
        /// <summary>
        /// Held as a GameObject because it is used only as a clickable link that opens the hero
        /// level view, shown or hidden by SmallUI.
        /// </summary>
        private GameObject Text_tp_lock_condition6;
        private Text Text_xx;
        public Signal CloseSignal = new Signal();
        public Signal<int> ConfrimSignal = new Signal<int>();
        /// <summary>
        /// Peak scale of the number pulse in ShowParamEffect; both tween legs use it as an end
        /// point.
        /// </summary>
        private readonly Vector3 tmpV3 = new Vector3(1.2f, 1.2f, 1.2f);
        /// <summary>
        /// Attribute values taken just before the upgrade request; ShowParamEffect compares them
        /// with the values after a successful reply to choose which numbers to pulse.
        /// </summary>
        private OldAttrs mOldAttrs;
        /// <summary>
        /// Keeps ShowEffect from registering the effect_stop listener more than once.
        /// </summary>
        private bool _effectStopAdded;

        /// <summary>
        /// Every child lookup here is by name, so renaming a child in the prefab means changing the
        /// matching string in this method.
        /// </summary>
        private void Awake()
        {
            this.Text_xx = PublicTools.FindChild(base.gameObject, "Text_xx").GetComponent<Text>();
            this.Text_tp_lock_condition1 = PublicTools.FindChild(base.gameObject, "Text_tp_lock_condition1").GetComponent<Text>();
            this.Text_tp_lock_condition2 = PublicTools.FindChild(base.gameObject, "Text_tp_lock_condition2").GetComponent<Text>();
            this.Text_tp_lock_condition3 = PublicTools.FindChild(base.gameObject, "Text_tp_lock_condition3").GetComponent<Text>();
            this.Text_tp_lock_condition4 = PublicTools.FindChild(base.gameObject, "Text_tp_lock_condition4").GetComponent<Text>();
            this.Text_tp_lock_condition5 = PublicTools.FindChild(base.gameObject, "Text_tp_lock_condition5").GetComponent<Text>();
            this.Text_tp_lock_condition6 = PublicTools.FindChild(base.gameObject, "Text_tp_lock_condition6");
            this.eff_practice = PublicTools.FindChild(base.gameObject, "eff_practice");
            // The effect starts hidden because ShowEffect only turns it on while it is inactive;
            // if it started active, the first success would play nothing.
            this.eff_practice.SetActive(false);
            // Each cell is a new prefab instance from the factory with an ItemCell component
            // added, filled with data later by SmallUI.
            this._itemCellList = new ItemCell[4];
            for (int i = 0; i < 4; i++)
            {
                ItemCell referenceObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (Action<GameObject>) null, true, false).AddComponent<ItemCell>();
                // A per-iteration copy of i is captured; the loop variable of a for loop is shared
                // by all closures, so capturing it would make every cell report index 4.
                int index = i;
                this._itemCellList[index] = referenceObj;
                // Passing false for worldPositionStays makes the cell take its local layout from
                // the slot it is placed in.
                this._itemCellList[index].gameObject.transform.SetParent(PublicTools.FindChild(base.gameObject, "item_" + i).transform, false);
                this._itemCellList[index].GetComponent<UIItem>().HideCorner();
                UIEventListener.Get(this._itemCellList[index].gameObject).onClick = delegate (GameObject go) {
                    this.MouseClickHandler(index);
                };
            }
            this._itemList = PublicTools.FindChild(base.gameObject, "icon_list");
            this.Text_str_title = PublicTools.FindChild(base.gameObject, "Text_str_title").GetComponent<Text>();
            this.Panel_str1 = PublicTools.FindChild(base.gameObject, "Panel_str1");
            this.Image_str1 = PublicTools.FindChild(base.gameObject, "Image_str1").GetComponent<Image>();
            this.Text_name1 = PublicTools.FindChild(base.gameObject, "Text_name1").GetComponent<Text>();
            this.Text_sx1 = PublicTools.FindChild(base.gameObject, "Text_sx1").GetComponent<Text>();
            this.Imagequality_pz1 = PublicTools.FindChild(base.gameObject, "Imagequality_pz1").GetComponent<Image>();
            this.Panel_str2 = PublicTools.FindChild(base.gameObject, "Panel_str2");
            this.Image_str2 = PublicTools.FindChild(base.gameObject, "Image_str2").GetComponent<Image>();
            this.Text_name2 = PublicTools.FindChild(base.gameObject, "Text_name2").GetComponent<Text>();
            this.Text_sx2 = PublicTools.FindChild(base.gameObject, "Text_sx2").GetComponent<Text>();
            this.Imagequality_pz2 = PublicTools.FindChild(base.gameObject, "Imagequality_pz2").GetComponent<Image>();
            this.Panel_str3 = PublicTools.FindChild(base.gameObject, "Panel_str3");
            this.Image_str3 = PublicTools.FindChild(base.gameObject, "Image_str3").GetComponent<Image>();
            this.Text_name3 = PublicTools.FindChild(base.gameObject, "Text_name3").GetComponent<Text>();
            this.Text_sx3 = PublicTools.FindChild(base.gameObject, "Text_sx3").GetComponent<Text>();
            this.Imagequality_pz3 = PublicTools.FindChild(base.gameObject, "Imagequality_pz3").GetComponent<Image>();
            this.Text_str_gg_num = PublicTools.FindChild(base.gameObject, "Text_str_gg_num").GetComponent<Text>();
            this.Text_str_gg_add = PublicTools.FindChild(base.gameObject, "Text_str_gg_add").GetComponent<Text>();
            this.Text_str_fy_num = PublicTools.FindChild(base.gameObject, "Text_str_fy_num").GetComponent<Text>();
            this.Text_str_fy_add = PublicTools.FindChild(base.gameObject, "Text_str_fy_add").GetComponent<Text>();
            this.Text_str_sm_num = PublicTools.FindChild(base.gameObject, "Text_str_sm_num").GetComponent<Text>();
            this.Text_str_sm_add = PublicTools.FindChild(base.gameObject, "Text_str_sm_add").GetComponent<Text>();
            this.Text_str_xg_num = PublicTools.FindChild(base.gameObject, "Text_str_xg_num").GetComponent<Text>();
            this.Text_str_xg_add = PublicTools.FindChild(base.gameObject, "Text_str_xg_add").GetComponent<Text>();
            this.Image_str_gold = PublicTools.FindChild(base.gameObject, "Image_str_gold");
            this.Text_str_need_gold = PublicTools.FindChild(base.gameObject, "Text_str_need_gold").GetComponent<Text>();
            this.btn_xx = PublicTools.FindChild(base.gameObject, "btn_xx");
            // The practice button only calls SendSmall; the button's interactable flag is set
            // separately in SmallUI through CanClick.
            UIEventListener.Get(this.btn_xx).onClick = new Action<GameObject>(this.PracticeHandler);
            this.btn_str_close = PublicTools.FindChild(base.gameObject, "btn_str_close");
            UIEventListener.Get(this.btn_str_close).onClick = new Action<GameObject>(this.CloseHandler);
            // The sixth lock text works as a link to the hero level view and is shown only when
            // hero level is what blocks the upgrade.
            UIEventListener.Get(this.Text_tp_lock_condition6).onClick = new Action<GameObject>(this.LevelUpHandler);
            // Redraws on resource changes so the gold colour, item counts and button state follow
            // the player's wallet and bag; the matching Remove is in OnDestroy.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", this.OnMainResourceChange);
        }

        /// <summary>
        /// Re-runs SmallUI with the stored hero and track, and does not re-read the hero from the
        /// HeroView.
        /// </summary>
        private void OnMainResourceChange(SimpleEvent e)
        {
            this.SmallUI();
        }

        /// <summary>
        /// Removes the listener added in Awake so the event bus no longer calls into a destroyed
        /// component.
        /// </summary>
        private void OnDestroy()
        {
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", this.OnMainResourceChange);
        }

        /// <summary>
        /// Opens the hero message panel for the current hero, passing its ID in a new view model.
        /// </summary>
        private void LevelUpHandler(GameObject obj)
        {
            HeroMsgViewModel viewModel = new HeroMsgViewModel();
            viewModel.heroId = this._heroData.ID;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.heroMsgView, viewModel, false);
        }

        /// <summary>
        /// Must be called before SetData, which reads the hero list and index from this view.
        /// </summary>
        public void Init(HeroView view)
        {
            this._view = view;
        }

        /// <summary>
        /// Picks the hero at the HeroView's current index, hides any effect left from an earlier
        /// success, stores the track, then redraws.
        /// </summary>
        public void SetData(QualityEnum qe)
        {
            this._heroData = this._view._listdata[this._view._curIndex];
            this.eff_practice.SetActive(false);
            this._curEnum = qe;
            this.SmallUI();
        }

        /// <summary>
        /// Runs only when ModuleVoAssemble.Hero.State is non-zero; otherwise nothing on the panel
        /// changes. At max level, one panel shows the current step with plain attribute numbers and
        /// no costs; otherwise panels 1 and 2 show the current and next steps with gains, gold and
        /// item costs, lock text and button state.
        /// </summary>
        private void SmallUI()
        {
            if (ModuleVoAssemble.Hero.State != 0)
            {
                this.Text_xx.text = TextCsv.Load("UI_quality_cultivate");
                if (this.Text_tp_lock_condition1.gameObject.activeSelf)
                {
                    this.Text_tp_lock_condition1.gameObject.SetActive(false);
                }
                if (this.Text_tp_lock_condition2.gameObject.activeSelf)
                {
                    this.Text_tp_lock_condition2.gameObject.SetActive(false);
                }
                int qualityId = 0;
                string imageName = string.Empty;
                // Each case reads a different level field and id getter, and sets the title and
                // the icon. If _curEnum matches no case, qualityId stays 0 and imageName stays
                // empty.
                switch (this._curEnum)
                {
                    case QualityEnum.Strength:
                        this._smallLevel = this._heroData.heroInfoAll.hero.strLevel;
                        qualityId = this._heroData.GetStrengthId(-1);
                        this.Text_str_title.text = TextCsv.Load("UI_quality_strength") + TextCsv.Load("UI_quality_cultivate");
                        imageName = "ui_quality_strength";
                        break;

                    case QualityEnum.Wisdom:
                        this._smallLevel = this._heroData.heroInfoAll.hero.inteLevel;
                        qualityId = this._heroData.GetWisdomId(-1);
                        this.Text_str_title.text = TextCsv.Load("UI_quality_wisdom") + TextCsv.Load("UI_quality_cultivate");
                        imageName = "ui_quality_wisdom";
                        break;

                    case QualityEnum.Agility:
                        this._smallLevel = this._heroData.heroInfoAll.hero.agiLevel;
                        qualityId = this._heroData.GetAgilityId(-1);
                        this.Text_str_title.text = TextCsv.Load("UI_quality_agility") + TextCsv.Load("UI_quality_cultivate");
                        imageName = "ui_quality_agility";
                        break;

                    case QualityEnum.Balance:
                        this._smallLevel = this._heroData.heroInfoAll.hero.balanLevel;
                        qualityId = this._heroData.GetBalanceId(-1);
                        this.Text_str_title.text = TextCsv.Load("UI_quality_physique") + TextCsv.Load("UI_quality_cultivate");
                        imageName = "ui_quality_physique";
                        break;

                    case QualityEnum.Dexterous:
                        this._smallLevel = this._heroData.heroInfoAll.hero.sensLevel;
                        qualityId = this._heroData.GetDexterousId(-1);
                        this.Text_str_title.text = TextCsv.Load("UI_quality_will") + TextCsv.Load("UI_quality_cultivate");
                        imageName = "ui_quality_spirit";
                        break;
                }
                this._qualityFameSmallObj = StaticData.GetData<QualityFameSmallObj>(qualityId);
                // Hidden by default; only the hero-level branch further down can show it again.
                this.Text_tp_lock_condition6.SetActive(false);
                if (this._qualityFameSmallObj.lv_max)
                {
                    if (this.Text_tp_lock_condition3.gameObject.activeSelf)
                    {
                        this.Text_tp_lock_condition3.gameObject.SetActive(false);
                    }
                    if (!this.Text_tp_lock_condition4.gameObject.activeSelf)
                    {
                        this.Text_tp_lock_condition4.gameObject.SetActive(true);
                    }
                    if (!this.Text_tp_lock_condition5.gameObject.activeSelf)
                    {
                        this.Text_tp_lock_condition5.gameObject.SetActive(true);
                    }
                    TextureUtil.SetImageWithPng(this.Image_str3.gameObject, imageName, GameUIPath.Common, null);
                    if (this.Panel_str1.activeSelf)
                    {
                        this.Panel_str1.SetActive(false);
                    }
                    if (this.Panel_str2.activeSelf)
                    {
                        this.Panel_str2.SetActive(false);
                    }
                    if (!this.Panel_str3.activeSelf)
                    {
                        this.Panel_str3.SetActive(true);
                    }
                    // The step name is split at '+': "A+2" gives "A" in Text_sx3 and "+2" in
                    // Text_name3, while a name without '+' fills Text_sx3 and leaves Text_name3
                    // empty.
                    string[] maxParts = this._qualityFameSmallObj.quality_lv_translate.Split(new char[] { '+' });
                    this.Text_name3.text = (maxParts.Length <= 1) ? string.Empty : ("+" + maxParts[1]);
                    this.Text_sx3.text = maxParts[0];
                    this.Image_str3.color = HeroCommon.GetQualityColorUi(this._qualityFameSmallObj.quality_colour);
                    this.Imagequality_pz3.color = HeroCommon.GetQualityColorUi(this._qualityFameSmallObj.quality_colour);
                    // At max level the four numbers show the hero's current static attributes, and
                    // every gain label, the gold cost and the item list are hidden.
                    double staticAttributeShow = this._heroData.GetStaticAttributeShow(game.common.AttributeType.attack);
                    this.Text_str_gg_num.text = staticAttributeShow.ToString();
                    if (this.Text_str_gg_add.gameObject.activeSelf)
                    {
                        this.Text_str_gg_add.gameObject.SetActive(false);
                    }
                    staticAttributeShow = this._heroData.GetStaticAttributeShow(game.common.AttributeType.defence);
                    this.Text_str_fy_num.text = staticAttributeShow.ToString();
                    if (this.Text_str_fy_add.gameObject.activeSelf)
                    {
                        this.Text_str_fy_add.gameObject.SetActive(false);
                    }
                    staticAttributeShow = this._heroData.GetStaticAttributeShow(game.common.AttributeType.hp);
                    this.Text_str_sm_num.text = staticAttributeShow.ToString();
                    if (this.Text_str_sm_add.gameObject.activeSelf)
                    {
                        this.Text_str_sm_add.gameObject.SetActive(false);
                    }
                    staticAttributeShow = this._heroData.GetStaticAttributeShow(game.common.AttributeType.action_first);
                    this.Text_str_xg_num.text = staticAttributeShow.ToString();
                    if (this.Text_str_xg_add.gameObject.activeSelf)
                    {
                        this.Text_str_xg_add.gameObject.SetActive(false);
                    }
                    if (this.Text_str_need_gold.gameObject.activeSelf)
                    {
                        this.Text_str_need_gold.gameObject.SetActive(false);
                    }
                    if (this.Image_str_gold.activeSelf)
                    {
                        this.Image_str_gold.SetActive(false);
                    }
                    if (this._itemList.gameObject.activeSelf)
                    {
                        this._itemList.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Below max, the gain labels, gold cost, gold icon and lock text are shown,
                    // and the two max-only texts are hidden.
                    if (!this.Text_str_gg_add.gameObject.activeSelf)
                    {
                        this.Text_str_gg_add.gameObject.SetActive(true);
                    }
                    if (!this.Text_str_fy_add.gameObject.activeSelf)
                    {
                        this.Text_str_fy_add.gameObject.SetActive(true);
                    }
                    if (!this.Text_str_sm_add.gameObject.activeSelf)
                    {
                        this.Text_str_sm_add.gameObject.SetActive(true);
                    }
                    if (!this.Text_str_xg_add.gameObject.activeSelf)
                    {
                        this.Text_str_xg_add.gameObject.SetActive(true);
                    }
                    if (!this.Text_str_need_gold.gameObject.activeSelf)
                    {
                        this.Text_str_need_gold.gameObject.SetActive(true);
                    }
                    if (!this.Text_tp_lock_condition3.gameObject.activeSelf)
                    {
                        this.Text_tp_lock_condition3.gameObject.SetActive(true);
                    }
                    if (this.Text_tp_lock_condition4.gameObject.activeSelf)
                    {
                        this.Text_tp_lock_condition4.gameObject.SetActive(false);
                    }
                    if (this.Text_tp_lock_condition5.gameObject.activeSelf)
                    {
                        this.Text_tp_lock_condition5.gameObject.SetActive(false);
                    }
                    if (!this.Image_str_gold.activeSelf)
                    {
                        this.Image_str_gold.SetActive(true);
                    }
                    TextureUtil.SetImageWithPng(this.Image_str1.gameObject, imageName, GameUIPath.Common, null);
                    TextureUtil.SetImageWithPng(this.Image_str2.gameObject, imageName, GameUIPath.Common, null);
                    if (!this.Panel_str1.activeSelf)
                    {
                        this.Panel_str1.SetActive(true);
                    }
                    if (!this.Panel_str2.activeSelf)
                    {
                        this.Panel_str2.SetActive(true);
                    }
                    if (this.Panel_str3.activeSelf)
                    {
                        this.Panel_str3.SetActive(false);
                    }
                    // Current step fills panel 1 and the next step fills panel 2, with names split
                    // at '+' in the same way as the max panel.
                    string[] currentParts = this._qualityFameSmallObj.quality_lv_translate.Split(new char[] { '+' });
                    this.Text_name1.text = (currentParts.Length <= 1) ? string.Empty : ("+" + currentParts[1]);
                    this.Text_sx1.text = currentParts[0];
                    this.Image_str1.color = HeroCommon.GetQualityColorUi(this._qualityFameSmallObj.quality_colour);
                    this.Imagequality_pz1.color = HeroCommon.GetQualityColorUi(this._qualityFameSmallObj.quality_colour);
                    // The row for the same qualityId again; each gain below is next row minus this
                    // row.
                    QualityFameSmallObj data = StaticData.GetData<QualityFameSmallObj>(qualityId);
                    this.tempObj = StaticData.GetData<QualityFameSmallObj>(qualityId + 1);
                    string[] nextParts = this.tempObj.quality_lv_translate.Split(new char[] { '+' });
                    this.Text_name2.text = (nextParts.Length <= 1) ? string.Empty : ("+" + nextParts[1]);
                    this.Text_sx2.text = nextParts[0];
                    this.Image_str2.color = HeroCommon.GetQualityColorUi(this.tempObj.quality_colour);
                    this.Imagequality_pz2.color = HeroCommon.GetQualityColorUi(this.tempObj.quality_colour);
                    double attributeValue = this._heroData.GetStaticAttributeShow(game.common.AttributeType.attack);
                    this.Text_str_gg_num.text = attributeValue.ToString();
                    // Example: atk_total 120 now and 150 next gives "+30"; a zero or negative
                    // difference leaves the label empty. Defence and hp follow the same rule.
                    int addValue = (int) (this.tempObj.atk_total - data.atk_total);
                    if (addValue > 0)
                    {
                        this.Text_str_gg_add.text = "+" + addValue;
                    }
                    else
                    {
                        this.Text_str_gg_add.text = string.Empty;
                    }
                    attributeValue = this._heroData.GetStaticAttributeShow(game.common.AttributeType.defence);
                    this.Text_str_fy_num.text = attributeValue.ToString();
                    addValue = (int) (this.tempObj.def_total - data.def_total);
                    if (addValue > 0)
                    {
                        this.Text_str_fy_add.text = "+" + addValue;
                    }
                    else
                    {
                        this.Text_str_fy_add.text = string.Empty;
                    }
                    attributeValue = this._heroData.GetStaticAttributeShow(game.common.AttributeType.hp);
                    this.Text_str_sm_num.text = attributeValue.ToString();
                    addValue = (int) (this.tempObj.hp_total - data.hp_total);
                    if (addValue > 0)
                    {
                        this.Text_str_sm_add.text = "+" + addValue;
                    }
                    else
                    {
                        this.Text_str_sm_add.text = string.Empty;
                    }
                    attributeValue = this._heroData.GetStaticAttributeShow(game.common.AttributeType.action_first);
                    // Unlike the other three numbers, action_first is shown blank when it is zero
                    // or less.
                    if (attributeValue <= 0.0)
                    {
                        this.Text_str_xg_num.text = string.Empty;
                    }
                    else
                    {
                        this.Text_str_xg_num.text = attributeValue.ToString();
                    }
                    // The first-strike gain uses firststrike_now and is written as the raw
                    // difference, without the int cast used for the other three.
                    if ((this.tempObj.firststrike_now - data.firststrike_now) > 0)
                    {
                        this.Text_str_xg_add.text = "+" + (this.tempObj.firststrike_now - data.firststrike_now);
                    }
                    else
                    {
                        this.Text_str_xg_add.text = string.Empty;
                    }
                    this.Text_str_need_gold.text = this.tempObj.consume_gold.ToString();
                    // Gold cost turns red when the player's gold is below consume_gold; the
                    // resource event redraws it when gold changes.
                    this.Text_str_need_gold.color = (UserManager.Instance.UserInfo.gold < this.tempObj.consume_gold) ? Color.red : Color.white;
                    if (!this._itemList.gameObject.activeSelf)
                    {
                        this._itemList.gameObject.SetActive(true);
                    }
                    // Each consume_item_use entry maps an item tid to the amount needed; the owned
                    // count comes from BagManager. Example: an entry needing 5 with 3 in the bag
                    // becomes ItemData with num 3 and needNum 5.
                    this._itemDataList = new List<ItemData>();
                    foreach (KeyValuePair<int, int> pair in this.tempObj.consume_item_use)
                    {
                        ItemData itemDataByTid = BagManager.Instance.GetItemDataByTid(pair.Key);
                        ItemData item = new ItemData(pair.Key, itemDataByTid.num);
                        item.needNum = pair.Value;
                        this._itemDataList.Add(item);
                    }
                    // Cells beyond the list length are hidden; with more than four entries, only
                    // the first four are shown.
                    for (int i = 0; i < 4; i++)
                    {
                        if (i < this._itemDataList.Count)
                        {
                            if (!this._itemCellList[i].gameObject.activeSelf)
                            {
                                this._itemCellList[i].gameObject.SetActive(true);
                            }
                            this._itemCellList[i].SetData(this._itemDataList[i]);
                        }
                        else if (this._itemCellList[i].gameObject.activeSelf)
                        {
                            this._itemCellList[i].gameObject.SetActive(false);
                        }
                    }
                    this._tempBigObj = StaticData.GetData<QualityFameBigObj>(this._heroData.GetQualityId(this._smallLevel));
                    // At small level 1 with hero quality 1, no lock text is shown.
                    if ((this._smallLevel == 1) && (this._heroData.heroInfoAll.hero.quality == 1))
                    {
                        if (this.Text_tp_lock_condition3.gameObject.activeSelf)
                        {
                            this.Text_tp_lock_condition3.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (!this.Text_tp_lock_condition3.gameObject.activeSelf)
                        {
                            this.Text_tp_lock_condition3.gameObject.SetActive(true);
                        }
                        // The first argument is white when _smallLevel is at or below the hero's
                        // quality and red when it is above, so the message reads as met or unmet;
                        // the big quality colour and name are the other arguments.
                        this.Text_tp_lock_condition3.text = TextCsv.Load("UI_hero_smallquality_upkey1", new object[] { (this._smallLevel <= this._heroData.heroInfoAll.hero.quality) ? ColorConst.WhiteStr : ColorConst.RedStr, HeroCommon.GetColorStr(this._tempBigObj.quality_colour), this._tempBigObj.quality_lv_translate });
                        // When quality allows the step, the lock text is hidden unless hero level
                        // is below the next step's need_lv; in that case the level message is
                        // shown in red and the link to the level view appears only if
                        // FuncUpgradeLevel is unlocked.
                        if (this._smallLevel <= this._heroData.heroInfoAll.hero.quality)
                        {
                            this.Text_tp_lock_condition3.gameObject.SetActive(false);
                            if (this._heroData.Level < this.tempObj.need_lv)
                            {
                                this.Text_tp_lock_condition3.gameObject.SetActive(true);
                                this.Text_tp_lock_condition3.text = TextCsv.Load("UI_hero_smallquality_upkey2", new object[] { ColorConst.RedStr, HeroCommon.GetColorStr(this._tempBigObj.quality_colour), this.tempObj.need_lv });
                                string msgText = string.Empty;
                                if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncUpgradeLevel, out msgText))
                                {
                                    this.Text_tp_lock_condition6.SetActive(true);
                                }
                            }
                        }
                    }
                    // The button's interactable state follows CanClick, which uses the same
                    // conditions SendSmall checks when clicked.
                    Button component = this.btn_xx.GetComponent<Button>();
                    if (component != null)
                    {
                        component.interactable = this.CanClick();
                    }
                }
            }
        }

        /// <summary>
        /// The index is the cell's slot, which matches the _itemDataList entry because cells are
        /// filled in list order. SmallUI is passed to the jump view as a callback so the costs are
        /// redrawn from there.
        /// </summary>
        private void MouseClickHandler(int index)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ItemData data = this._itemDataList[index];
            UIResourceJumpManager.Instance.OpenResourceJumpView(data.itemid, data.num, data.needNum, this._heroData.ID, new Action(this.SmallUI));
        }

        /// <summary>
        /// The listener is added only once, the first time the effect turns on from inactive, and
        /// stays for the panel's lifetime.
        /// </summary>
        public void ShowEffect()
        {
            if (!this.eff_practice.activeSelf)
            {
                this.eff_practice.SetActive(true);
                if (!this._effectStopAdded)
                {
                    this._effectStopAdded = true;
                    SuperFunction.Instance.AddEventListener(this.eff_practice, "effect_stop", delegate (SuperEvent e) {
                        this.eff_practice.SetActive(false);
                        return;
                    });
                }
            }
        }

        /// <summary>
        /// Click handler of the practice button.
        /// </summary>
        private void PracticeHandler(GameObject obj)
        {
            this.SendSmall();
        }

        /// <summary>
        /// Returns false for the same conditions that make SendSmall show a message, but without
        /// sounds or alerts. An item counts as missing when the bag holds fewer than the entry's
        /// value, e.g. 3 owned against 5 needed. Reads tempObj, so SmallUI calls it only in the
        /// non-max branch.
        /// </summary>
        private bool CanClick()
        {
            bool lackItem = false;
            foreach (KeyValuePair<int, int> pair in this.tempObj.consume_item_use)
            {
                ItemData itemDataByTid = BagManager.Instance.GetItemDataByTid(pair.Key);
                if ((itemDataByTid.num == 0) || (itemDataByTid.num < pair.Value))
                {
                    lackItem = true;
                    break;
                }
            }
            if (this._smallLevel > this._heroData.heroInfoAll.hero.quality)
            {
                return false;
            }
            if (UserManager.Instance.UserInfo.gold < this.tempObj.consume_gold)
            {
                return false;
            }
            if (lackItem)
            {
                return false;
            }
            if (this._qualityFameSmallObj.lv_max)
            {
                return false;
            }
            if (this._heroData.Level < this.tempObj.need_lv)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order: max level, quality, gold, items, hero level. Only the first
        /// failure is reported, so reordering changes which message the player sees.
        /// </summary>
        private void SendSmall()
        {
            if (this._qualityFameSmallObj.lv_max)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                AlertPup.Instance().AlertOfTextID("Tips_hero_smallquality_up_max");
                return;
            }
            // Stops at the first cost item with too few in the bag; which item it was is not kept.
            bool lackItem = false;
            foreach (KeyValuePair<int, int> pair in this.tempObj.consume_item_use)
            {
                ItemData itemDataByTid = BagManager.Instance.GetItemDataByTid(pair.Key);
                if ((itemDataByTid.num == 0) || (itemDataByTid.num < pair.Value))
                {
                    lackItem = true;
                    break;
                }
            }
            // The small level may not pass the hero's quality.
            if (this._smallLevel > this._heroData.heroInfoAll.hero.quality)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                AlertPup.Instance().AlertOfTextID("Tips_hero_qualityup_1");
            }
            else if (UserManager.Instance.UserInfo.gold < this.tempObj.consume_gold)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // A gold shortfall opens the add-gold confirmation instead of showing a text
                // alert.
                ShopTool.DoubleConfirmOpenAddGold();
            }
            else if (lackItem)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                AlertPup.Instance().AlertOfTextID("Tips_hero_qualityup_lack_item");
            }
            else if (this._qualityFameSmallObj.lv_max)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                AlertPup.Instance().AlertOfTextID("Tips_hero_smallquality_up_max");
            }
            else if (this._heroData.Level < this.tempObj.need_lv)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                AlertPup.Instance().AlertOfTextID("Tips_hero_qualityup_3");
            }
            else
            {
                // The arrow stays hidden while the request is in flight; RqupSmquaRet shows it
                // again whatever the result.
                HeroQualitySubView.ShowArrow = false;
                // Snapshot of the attributes before the upgrade, read by ShowParamEffect after a
                // successful reply.
                this.mOldAttrs = new OldAttrs();
                this.mOldAttrs.attack = this._heroData.GetStaticAttributeShow(game.common.AttributeType.attack);
                this.mOldAttrs.defence = this._heroData.GetStaticAttributeShow(game.common.AttributeType.defence);
                this.mOldAttrs.hp = this._heroData.GetStaticAttributeShow(game.common.AttributeType.hp);
                this.mOldAttrs.firststrike = this._heroData.GetStaticAttributeShow(game.common.AttributeType.action_first);
                SoundPlay.Instance.PlayEffectByID(56);
                RqupSmqua message = new RqupSmqua();
                // The request carries the hero object's ID and the current row's
                // small_quality_type; the server works out the next step.
                message.typeID = this._heroData.heroObj.ID;
                message.quaType = this._qualityFameSmallObj.small_quality_type;
                // While the guide is running at one of these three indices, the guide save record
                // is attached to the request.
                if (Guide.isStart && (((Guide.Instance.nowIndex == 10205) || (Guide.Instance.nowIndex == 10210)) || (Guide.Instance.nowIndex == 10215)))
                {
                    message.guide_node = UserManager.Instance.GetGuideSaveRecord(null);
                }
                // The reply arrives as raw bytes in RqupSmquaRet, which decodes them as
                // RetUpSmqua.
                DOAService.Instance.CallRemote<RqupSmqua>(Command.REQ_UPSMALLQUA, message, Command.RET_UPSMALLQUA, new Action<byte[]>(this.RqupSmquaRet));
            }
        }

        /// <summary>
        /// Any retcode other than 0 only shows a system alert and leaves the panel as it was. On
        /// success, SetData redraws with the new values first, then the HeroView refreshes its
        /// attribute view, the effect plays and the changed numbers pulse.
        /// </summary>
        private void RqupSmquaRet(byte[] obj)
        {
            HeroQualitySubView.ShowArrow = true;
            RetUpSmqua ret = ProtobufHelper.DeSerialize<RetUpSmqua>(obj);
            if (ret.retcode == 0)
            {
                this.SetData(this._curEnum);
                this._view.RefreshAttSubView();
                this.ShowEffect();
                this.ShowParamEffect();
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_hero_smallquality_system");
            }
        }

        /// <summary>
        /// Hides the gain label and turns the number green, scales it from 1 to 1.2 over 0.2 s and
        /// back over another 0.2 s, then shows the label again, turns the number white and sets the
        /// scale to exactly 1.
        /// </summary>
        private void ShowParamEffect(Text num, GameObject add)
        {
            add.SetActive(false);
            num.color = Color.green;
            SuperTween.Instance.To(Vector3.one, this.tmpV3, 0.2f, delegate (Vector3 v3) {
                num.rectTransform.localScale = v3;
            }, delegate {
                SuperTween.Instance.To(this.tmpV3, Vector3.one, 0.2f, delegate (Vector3 v3) {
                    num.rectTransform.localScale = v3;
                }, delegate {
                    add.gameObject.SetActive(true);
                    num.color = Color.white;
                    num.rectTransform.localScale = Vector3.one;
                });
            });
        }

        /// <summary>
        /// Reads the hero's attributes again and pulses only those that differ from mOldAttrs; e.g.
        /// attack 100 before and 130 after pulses only the attack number.
        /// </summary>
        private void ShowParamEffect()
        {
            OldAttrs attrs;
            attrs = new OldAttrs();
            attrs.attack = this._heroData.GetStaticAttributeShow(game.common.AttributeType.attack);
            attrs.defence = this._heroData.GetStaticAttributeShow(game.common.AttributeType.defence);
            attrs.hp = this._heroData.GetStaticAttributeShow(game.common.AttributeType.hp);
            attrs.firststrike = this._heroData.GetStaticAttributeShow(game.common.AttributeType.action_first);
            if (this.mOldAttrs.attack != attrs.attack)
            {
                this.ShowParamEffect(this.Text_str_gg_num, this.Text_str_gg_add.gameObject);
            }
            if (this.mOldAttrs.defence != attrs.defence)
            {
                this.ShowParamEffect(this.Text_str_fy_num, this.Text_str_fy_add.gameObject);
            }
            if (this.mOldAttrs.hp != attrs.hp)
            {
                this.ShowParamEffect(this.Text_str_sm_num, this.Text_str_sm_add.gameObject);
            }
            if (this.mOldAttrs.firststrike != attrs.firststrike)
            {
                this.ShowParamEffect(this.Text_str_xg_num, this.Text_str_xg_add.gameObject);
            }
        }

        /// <summary>
        /// Resets the label visibility, colour and scale that ShowParamEffect changes, so the panel
        /// opens in its normal state after being hidden during a pulse.
        /// </summary>
        private void OnDisable()
        {
            this.Text_str_gg_add.gameObject.SetActive(true);
            this.Text_str_fy_add.gameObject.SetActive(true);
            this.Text_str_sm_add.gameObject.SetActive(true);
            this.Text_str_xg_add.gameObject.SetActive(true);
            this.Text_str_gg_num.color = Color.white;
            this.Text_str_fy_num.color = Color.white;
            this.Text_str_sm_num.color = Color.white;
            this.Text_str_xg_num.color = Color.white;
            this.Text_str_gg_num.rectTransform.localScale = Vector3.one;
            this.Text_str_fy_num.rectTransform.localScale = Vector3.one;
            this.Text_str_sm_num.rectTransform.localScale = Vector3.one;
            this.Text_str_xg_num.rectTransform.localScale = Vector3.one;
        }

        /// <summary>
        /// Plays the close sound and asks the owning HeroView to hide this panel.
        /// </summary>
        private void CloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this._view.HideInfoView();
        }

        /// <summary>
        /// Value type holding the four attribute values shown on the panel, used only for the
        /// before-and-after comparison.
        /// </summary>
        private struct OldAttrs
        {
            public double attack;
            public double defence;
            public double hp;
            public double firststrike;
        }
    }
}
