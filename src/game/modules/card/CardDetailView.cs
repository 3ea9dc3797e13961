/*
 * Shows a detail panel for one hero card and lets the player step through the heroes in
 * HeroDataManager's list. Awake instantiates two prefabs, a detail sheet and a big card, and binds
 * their widgets by name. It then calls InitAllChildren for the attribute-tagged fields and wires
 * the click and press handlers. Open picks the hero: a list index gives an entry of HeroDataList,
 * while index -1 builds a fresh HeroData from heroId, hides the arrows and shows fragment
 * progress. refreshUI then redraws every stat, fate, skill, star and gene from _selectHeroData.
 * The arrow handlers change the shared selectHeroIndex and _selectHeroData and redraw through the
 * same refreshUI.
 */
using game.modules.card;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using System;
using game.data;
using game.modules.hero;
using MsgPb;
using game.common;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.ui.events;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.guide;
using game.modules.share;
using game.modules.Skill;
using game.modules.fashion;
using game.common.info.data;
using Assets.Scripts.utils;

namespace game.modules.card
{
    /// <summary>
    /// Some fields are found by name in Awake, and the rest are filled by InitAllChildren from
    /// their UIChild/UIList attributes, so a field is usable only after Awake has run.
    /// </summary>
    public class CardDetailView : ViewBase
    {
        /// <summary>
        /// Set in Open. Its selectHeroIndex is either -1 or a position in
        /// HeroDataManager.Instance.HeroDataList, and the arrow handlers rewrite it in place.
        /// </summary>
        private CardDetailModel _cardDetailModel;
        /// <summary>
        /// The hero every refresh draws from. The gene tip handlers read it when pressed, so they
        /// follow arrow changes without being rebound.
        /// </summary>
        private HeroData _selectHeroData;

        /// <summary>
        /// Detail sheet instance parented under the "Content" child; most of the plain Text fields
        /// below are searched inside it.
        /// </summary>
        GameObject _detailPrefab;
        Text _tfPower;
        Text _tfLevel;
        Text _tfHp;
        Text _tfAttack;
        Image Image_zizi;
        Text _tfDefence;
        Text _tfActionFirst;
        Text _tfPosition;

        /// <summary>
        /// Left and right arrows; Open hides both when selectHeroIndex is -1, so they only act on a
        /// valid list position.
        /// </summary>
        GameObject Image_card_left;
        GameObject Image_card_right;

        
        /// <summary>
        /// Each gets three entries in Awake; index 0 and 1 are skill slots and index 2 is the buff
        /// slot in refreshUI.
        /// </summary>
        List<Image> _skillIconList = new List<Image>();                   //用来初始化
        List<Text> _skillNameList = new List<Text>();                     //用来初始化
        List<Text> _skillLevelList = new List<Text>();                    //用来初始化
        Text _tfDesc;                                                       //用来初始化
        GameObject _btn_xq_open;
        GameObject _btn_xq_close;

        [UIChild("btn_xyyx")]
        GameObject btn_xyyx;
        /// <summary>
        /// Collapsible stats panel. Its Text fields are searched inside it, so names shared with
        /// the detail sheet, such as Text_card_gj_num, resolve to different objects.
        /// </summary>
        GameObject Panel_card_ins;
        Text Text_card_gj_num;
        Text Text_card_fy_num;
        Text Text_card_sm_num;
        Text Text_card_bjl_num;
        Text Text_card_kbl_num;
        Text Text_card_bjqd_num;
        Text Text_card_gdl_num;
        Text Text_card_pjl_num;
        Text Text_card_pjl_gdqd;
        Text Text_card_pjl_shl;
        Text Text_card_pjl_msl;
        /// <summary>
        /// Clicking this frame closes the stats panel in the same way as closeCardInfo, but plays
        /// no sound.
        /// </summary>
        GameObject Image_card_frame25;
        GameObject btn_ins;          
        /// <summary>
        /// Big card instance. Its CanvasGroup alpha works as a fade: 0 at each refresh, 1 once the
        /// card background sprite has loaded, and 0.2 while the stats panel is open.
        /// </summary>
        GameObject _cardBigPrefab;
        GameObject Image_hero_card_bg;
        GameObject Image_fashion_quality;

        [UIChild("Text_hero_name")]
        Text Text_hero_name;

        [UIChild("Text_hero_name_cv")]
        GameObject Text_hero_name_cv;

        GameObject Image_hero_zy;

        /// <summary>
        /// Seven star objects, shown from the first one up to the hero's star count.
        /// </summary>
        List<GameObject> _starList;

        /// <summary>
        /// Fate name slots 1 to 6, filled from fateNames[0] to fateNames[5].
        /// </summary>
        [UIChild("Text_card_yf1_name")]
        Text Text_card_yf1_name;
        [UIChild("Text_card_yf2_name")]
        Text Text_card_yf2_name;
        [UIChild("Text_card_yf3_name")]
        Text Text_card_yf3_name;
        [UIChild("Text_card_yf4_name")]
        Text Text_card_yf4_name;
        [UIChild("Text_card_yf5_name")]
        Text Text_card_yf5_name;
        [UIChild("Text_card_yf6_name")]
        Text Text_card_yf6_name;

        [UIChild("Text_card_yf1")]
        Text Text_card_yf1;
        [UIChild("Text_card_yf2")]
        Text Text_card_yf2;
        [UIChild("Text_card_yf3")]
        Text Text_card_yf3;
        [UIChild("Text_card_yf4")]
        Text Text_card_yf4;
        [UIChild("Text_card_yf5")]
        Text Text_card_yf5;
        [UIChild("Text_card_yf6")]
        Text Text_card_yf6;


        /// <summary>
        /// Fate highlight panels, active only when ComparisonContainColor accepts the matching fate
        /// name.
        /// </summary>
        [UIChild("Panel_equip_yf1_jh")]
        GameObject Panel_equip_yf1_jh;

        [UIChild("Panel_equip_yf2_jh")]
        GameObject Panel_equip_yf2_jh;

        [UIChild("Panel_equip_yf3_jh")]
        GameObject Panel_equip_yf3_jh;

        [UIChild("Panel_equip_yf4_jh")]
        GameObject Panel_equip_yf4_jh;

        [UIChild("Panel_equip_yf5_jh")]
        GameObject Panel_equip_yf5_jh;

        [UIChild("Panel_equip_yf6_jh")]
        GameObject Panel_equip_yf6_jh;


        [UIChild("Image_hero_frame")]
        GameObject Image_hero_frame;

        /// <summary>
        /// Bound by InitAllChildren. Awake makes each one clickable, and OnSkillPointClick reads
        /// the tree type from the object's name.
        /// </summary>
        [UIList("panel_card_skill", 1, 3)]
        List<GameObject> _skillPointList;

        /// <summary>
        /// Driven by three triggers: one on Open and one for each arrow direction.
        /// </summary>
        Animator HeroCardBig_Animator;
        
        //武将碎片进度
        GameObject scheduleRoot;
        /// <summary>
        /// powerRoot and scheduleRoot are toggled opposite to each other in Open; scheduleRoot is
        /// shown only for index -1.
        /// </summary>
        GameObject powerRoot;
        /// <summary>
        /// Fragment count text and bar, filled only in the -1 branch of Open.
        /// </summary>
        Text scheduleNumText;
        Slider scheduleNumSlider;

        // 基因
        [UIList("Image_jy_icon", 1, 6)]
        List<GameObject> _geneIconList;
        /// <summary>
        /// Gene lists are indexed by position in heroObj.gene_type. refreshUI fills one slot per
        /// gene type, so gene_type must not be longer than these lists.
        /// </summary>
        [UIList("Text_jy_name", 1, 6)]
        List<Text> _geneNameTextList;
        /// <summary>
        /// Only the first gene tints this image.
        /// </summary>
        [UIChild("Image_jy_1")]
        Image Image_jy_1;
        /// <summary>
        /// Mask overlays, active while the matching gene counts as locked.
        /// </summary>
        [UIList("Image_jy_zhezhao", 1, 6)]
        List<GameObject> Image_jy_zhezhaoList;

        [UIChild("Button_jx")]
        Button m_BtnJx;

        bool _hasShow;

        #region init

        /// <summary>
        /// Order matters here: the manual FindChild bindings come first, InitAllChildren comes
        /// next, and the skill point and gene loops come last because they walk lists that
        /// InitAllChildren fills.
        /// </summary>
        void Awake()
        {
            GameObject content = PublicTools.FindChild(gameObject, "Content");
            // Parenting with worldPositionStays false keeps the prefab's own local layout under
            // Content.
            _detailPrefab = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroCardDetailsPrefabNew.prefab");
            _detailPrefab.transform.SetParent(content.transform, false);
            _tfPower = PublicTools.FindChild(_detailPrefab, "Text_card_zdl_num").GetComponent<Text>();
            _tfAttack = PublicTools.FindChild(_detailPrefab, "Text_card_gj_num").GetComponent<Text>();
            _tfLevel = PublicTools.FindChild(_detailPrefab, "Text_card_dj_num").GetComponent<Text>();
            _tfHp = PublicTools.FindChild(_detailPrefab, "Text_card_sm_num").GetComponent<Text>();
            Image_zizi = PublicTools.FindChild(_detailPrefab, "Image_zizi").GetComponent<Image>();
            _tfDefence = PublicTools.FindChild(_detailPrefab, "Text_card_fy_num").GetComponent<Text>();
            _tfActionFirst = PublicTools.FindChild(_detailPrefab, "Text_card_xg_num").GetComponent<Text>();

            scheduleRoot = PublicTools.FindChild(_detailPrefab, "Schedule");
            powerRoot = PublicTools.FindChild(_detailPrefab, "Power");
            scheduleNumText = PublicTools.FindChild(_detailPrefab, "Text_schedule_num").GetComponent<Text>();
            scheduleNumSlider = PublicTools.FindChild(_detailPrefab, "Panel_schedule").GetComponent<Slider>();

            Image_card_left = PublicTools.FindChild(gameObject, "Image_card_left");
            UIEventListener.Get(Image_card_left).onClick = clickArrowLeft;
            Image_card_right = PublicTools.FindChild(gameObject, "Image_card_right");
            UIEventListener.Get(Image_card_right).onClick = clickArrowRight;


            _tfPosition = PublicTools.FindChild(_detailPrefab, "Text_card_dw").GetComponent<Text>();

            // Builds the three widget names per slot; for i = 2 the names are
            // "Image_card_skill2_icon", "Text_card_skill2_name" and "Text_card_skill2_type".
            for (int i = 1; i <= 3; i++)
            {
                _skillIconList.Add(PublicTools.FindChild(_detailPrefab, "Image_card_skill" + i + "_icon").GetComponent<Image>());
                _skillNameList.Add(PublicTools.FindChild(_detailPrefab, "Text_card_skill" + i + "_name").GetComponent<Text>());
                _skillLevelList.Add(PublicTools.FindChild(_detailPrefab, "Text_card_skill" + i + "_type").GetComponent<Text>());
            }

            _tfDesc = PublicTools.FindChild(_detailPrefab, "Text_card_jj").GetComponent<Text>();
            _btn_xq_open = PublicTools.FindChild(_detailPrefab, "btn_ckxq_open");
            // The open button listens through Button.onClick, while its close partner uses
            // UIEventListener.
            _btn_xq_open.GetComponent<Button>().onClick.AddListener(openCardInfo);
            _btn_xq_close = PublicTools.FindChild(_detailPrefab, "btn_ckxq_close");
            UIEventListener.Get(_btn_xq_close).onClick = closeCardInfo;
            // Starting state: the stats panel is closed, only the open button shows, and the share
            // button is hidden.
            _btn_xq_close.SetActive(false);

            Panel_card_ins = PublicTools.FindChild(gameObject, "Panel_card_ins");
            Panel_card_ins.SetActive(false);
            btn_xyyx = PublicTools.FindChild(gameObject, "btn_xyyx");
            UIEventListener.Get(btn_xyyx).onClick = onClickShareBtn;
            btn_xyyx.SetActive(false);
            Text_card_gj_num = PublicTools.FindChild(Panel_card_ins, "Text_card_gj_num").GetComponent<Text>();
            Text_card_fy_num = PublicTools.FindChild(Panel_card_ins, "Text_card_fy_num").GetComponent<Text>();
            Text_card_sm_num = PublicTools.FindChild(Panel_card_ins, "Text_card_sm_num").GetComponent<Text>();
            Text_card_bjl_num = PublicTools.FindChild(Panel_card_ins, "Text_card_bjl_num").GetComponent<Text>();
            Text_card_kbl_num = PublicTools.FindChild(Panel_card_ins, "Text_card_kbl_num").GetComponent<Text>();
            Text_card_bjqd_num = PublicTools.FindChild(Panel_card_ins, "Text_card_bjqd_num").GetComponent<Text>();
            Text_card_gdl_num = PublicTools.FindChild(Panel_card_ins, "Text_card_gdl_num").GetComponent<Text>();
            Text_card_pjl_num = PublicTools.FindChild(Panel_card_ins, "Text_card_pjl_num").GetComponent<Text>();
            Text_card_pjl_gdqd = PublicTools.FindChild(Panel_card_ins, "Text_card_pjl_gdqd").GetComponent<Text>();
            Text_card_pjl_shl = PublicTools.FindChild(Panel_card_ins, "Text_card_pjl_shl").GetComponent<Text>();
            Text_card_pjl_msl = PublicTools.FindChild(Panel_card_ins, "Text_card_pjl_msl").GetComponent<Text>();
            Image_card_frame25 = PublicTools.FindChild(Panel_card_ins, "Image_card_frame25");
            UIEventListener.Get(Image_card_frame25).onClick = onClickFrame25;
            btn_ins = PublicTools.FindChild(gameObject, "btn_ckxq_open");
            UIEventListener.Get(btn_ins).onClick = click_ins;
            btn_ins.SetActive(false);

            GameObject Image_hero_card = PublicTools.FindChild(gameObject, "Image_hero_card");
            _cardBigPrefab = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroCardBigPrefabNew.prefab");
            // Added with alpha 0 so the card stays invisible until refreshUI's background load
            // callback raises it to 1.
            _cardBigPrefab.AddComponent<CanvasGroup>().alpha = 0.0f;
            _cardBigPrefab.transform.SetParent(Image_hero_card.transform, false);

            HeroCardBig_Animator = _cardBigPrefab.GetComponent<Animator>();

            Image_hero_card_bg = PublicTools.FindChild(_cardBigPrefab, "Image_hero_card_bg");
            Image_fashion_quality = PublicTools.FindChild(_cardBigPrefab, "Image_icon_fashion_quality");
            Image_hero_zy = PublicTools.FindChild(_cardBigPrefab, "Image_hero_zy");

            _starList = new List<GameObject>();
            // Stars are searched in the detail sheet as "Panel_equip_star1" to
            // "Panel_equip_star7".
            for (int i = 1; i <= 7; i++)
            {
                _starList.Add(PublicTools.FindChild(_detailPrefab, "Panel_equip_star" + i));
            }

            // Fills every UIChild/UIList field; the loops below would touch empty lists without
            // it.
            this.InitAllChildren();

            for (int i = 0; i < _skillPointList.Count; i++)
            {
                // Turning on raycastTarget lets these graphics, which draw nothing, still receive
                // clicks.
                _skillPointList[i].GetComponent<NoDrawGraphic>().raycastTarget = true;
                _skillPointList[i].AddComponent<PointerClickComponent>().OnClick = OnSkillPointClick;
            }

            for (int i = 0; i < _geneIconList.Count; ++i)
            {
                // Each lambda needs its own copy of the index. Capturing i directly would give
                // every handler the loop's final value, which is past the end of the list.
                int temp = i;
                UIEventListener.Get(_geneIconList[i]).onDown = (go_) =>
                {
                    // Looked up at press time, so the tip shows the gene of whichever hero is
                    // selected then.
                    GeneObj ko = StaticData.GetData<GeneObj>(_selectHeroData.heroObj.gene_type[temp]);
                    item.UICommonGeneTipModel model = new item.UICommonGeneTipModel();
                    model.geneId = ko.ID;
                    model.GeneRootCanvas = DOALayerManager.Instance.CanvasUi1;
                    model.GeneTransform = _geneIconList[temp].transform;
                    // A hero built from heroId shows every gene tip locked at level 0.
                    if (_cardDetailModel.selectHeroIndex == -1)
                    {
                        model.isLock = true;
                        model.geneLevel = 0;
                    }
                    else
                    {
                        // Only a state of 2 from CheckBigGeneLock counts as unlocked here; any
                        // other value shows the tip as locked.
                        int state = HeroGeneManager.Instance.CheckBigGeneLock(ko, _selectHeroData);
                        if (state == 2)
                            model.isLock = false;
                        else
                            model.isLock = true;
                        model.geneLevel = HeroGeneManager.Instance.GetBigGeneLevel(ko, _selectHeroData);
                    }

                    UICommonTip.Instance.ShowGeneTip(model);
                };

                // The tip lives only while the icon is held: press shows it and release hides it.
                UIEventListener.Get(_geneIconList[i]).onUp = (go_) =>
                {
                    UICommonTip.Instance.HideGeneTip();
                };
            }

            m_BtnJx.onClick.AddListener(OnJxBtnClicked);
            m_BtnJx.interactable = true;
        }

        #endregion

        #region MonoBehaviour

        void Start()
        {

           
        }

        void Update()
        {
        }

        #endregion

        #region Protocol

        #endregion

        #region 功能函数

        /// <summary>
        /// Steps back one hero and wraps round: with 5 heroes, index 0 becomes 4. The old big
        /// images are disposed and the slide animation is triggered before the data changes and the
        /// UI is redrawn.
        /// </summary>
        private void clickArrowLeft(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            
            BigImageManager.Instance.DisposeByNum(8);
            HeroCardBig_Animator.SetTrigger("A_UIHeroCardBigPrefabNew_L");
            _cardDetailModel.selectHeroIndex = _cardDetailModel.selectHeroIndex - 1 >= 0 ? _cardDetailModel.selectHeroIndex - 1 : HeroDataManager.Instance.HeroDataList.Count - 1;
            _selectHeroData = HeroDataManager.Instance.HeroDataList[_cardDetailModel.selectHeroIndex];
            refreshUI();
        }

        /// <summary>
        /// Steps forward and wraps round: with 5 heroes, index 4 becomes 0, otherwise index + 1.
        /// </summary>
        private void clickArrowRight(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            HeroCardBig_Animator.SetTrigger("A_UIHeroCardBigPrefabNew_R");
            BigImageManager.Instance.DisposeByNum(8);
            _cardDetailModel.selectHeroIndex = _cardDetailModel.selectHeroIndex + 1 < HeroDataManager.Instance.HeroDataList.Count ? _cardDetailModel.selectHeroIndex + 1 : 0;
            _selectHeroData = HeroDataManager.Instance.HeroDataList[_cardDetailModel.selectHeroIndex];
            refreshUI();
        }

        void onClickFrame25(GameObject go)
        {
            _btn_xq_open.SetActive(true);
            _btn_xq_close.SetActive(false);
            Panel_card_ins.SetActive(false);
            _cardBigPrefab.GetComponent<CanvasGroup>().alpha = 1.0f;
        }

        /// <summary>
        /// The model is cast with as, so anything but a CardDetailModel fails at the first member
        /// access. The UI is drawn before the entry animation and the first-time guide, and
        /// base.Open runs last.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            _cardDetailModel = model as CardDetailModel;
            if (_cardDetailModel.selectHeroIndex == -1)
            {
                Image_card_left.SetActive(false);
                Image_card_right.SetActive(false);
                powerRoot.SetActive(false);
                scheduleRoot.SetActive(true);

                // A preview hero built from its id rather than taken from the list; later branches
                // use -1 to skip server-side data such as skill levels and gene locks.
                _selectHeroData = new HeroData(_cardDetailModel.heroId);
                
                // 武将碎片兑换流程
                ItemData itemData = BagManager.Instance.GetItemDataByTid(_selectHeroData.heroObj.fragment_id);
                // With 30 fragments owned and 50 needed, this shows "30/50" and the bar at 0.6.
                // The 1.0f factor forces float division; integer division would show 0 for every
                // count below the target.
                scheduleNumText.text = string.Format("{0}/{1}", itemData.num, _selectHeroData.heroObj.fragment_compound);
                scheduleNumSlider.value = 1.0f * itemData.num / _selectHeroData.heroObj.fragment_compound;
            }
            else
            {
                Image_card_left.SetActive(true);
                Image_card_right.SetActive(true);
                powerRoot.SetActive(true);
                scheduleRoot.SetActive(false);

                // selectHeroIndex must be a valid position in HeroDataList here.
                _selectHeroData = HeroDataManager.Instance.HeroDataList[_cardDetailModel.selectHeroIndex];
            }

            refreshUI();

            HeroCardBig_Animator.SetTrigger("A_UIHeroCardBigPrefabNew");

            FirstShowTeachingView();

            base.Open(model);
        }

        /// <summary>
        /// Releases big images and clears the two sprites that refreshUI loads before the base
        /// close runs.
        /// </summary>
        public override void Close()
        {
            BigImageManager.Instance.Dispose();
            Image_hero_card_bg.GetComponent<Image>().sprite = null;
            Image_fashion_quality.GetComponent<Image>().sprite = null;
            base.Close();
        }

        private void click_ins(GameObject go)
        {
        }

        /// <summary>
        /// Opens the stats panel, dims the big card to 0.2 and swaps the open button for the close
        /// button.
        /// </summary>
        private void openCardInfo()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Panel_card_ins.SetActive(true);
            _cardBigPrefab.GetComponent<CanvasGroup>().alpha = 0.2f;
            _btn_xq_open.SetActive(false);
            _btn_xq_close.SetActive(true);
        }


        /// <summary>
        /// Reverses openCardInfo: the panel is hidden, the card goes back to full alpha and the
        /// buttons swap back.
        /// </summary>
        void closeCardInfo(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Panel_card_ins.SetActive(false);
            _cardBigPrefab.GetComponent<CanvasGroup>().alpha = 1.0f;
            _btn_xq_open.SetActive(true);
            _btn_xq_close.SetActive(false);
        }

        /// <summary>
        /// Only plays the button sound.
        /// </summary>
        void onClickShareBtn(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        /// <summary>
        /// Rebuilds the whole panel from _selectHeroData. It first resets the fade and closes the
        /// stats panel, so every hero change starts with the card hidden and the panel closed.
        /// </summary>
        void refreshUI()
        {
            _cardBigPrefab.GetComponent<CanvasGroup>().alpha = 0.0f;
            _btn_xq_open.SetActive(true);
            _btn_xq_close.SetActive(false);
            Panel_card_ins.SetActive(false);
            Text_card_gj_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.attack).ToString();
            Text_card_fy_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.defence).ToString();
            Text_card_sm_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.hp).ToString();
            // Rate values get a percent sign appended, so 15 becomes "15%"; the first three stats
            // are plain numbers.
            Text_card_bjl_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.crit_rate) + "%";
            Text_card_kbl_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.offset_crit_rate) + "%";
            Text_card_bjqd_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.crit_intensity) + "%";
            Text_card_gdl_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.block_rate) + "%";
            Text_card_pjl_num.text = _selectHeroData.GetStaticAttributeShow(AttributeType.offset_block_rate) + "%";
            Text_card_pjl_gdqd.text = _selectHeroData.GetStaticAttributeShow(AttributeType.block_intensity) + "%";
            Text_card_pjl_shl.text = _selectHeroData.GetStaticAttributeShow(AttributeType.final_atk) + "%";
            Text_card_pjl_msl.text = _selectHeroData.GetStaticAttributeShow(AttributeType.final_def) + "%";

            // Both arrays are read at indices 0 to 5, so each must hold at least six entries.
            int[] fateIds = _selectHeroData.heroObj.fate;
            string[] fateNames = HeroFateDataManager.Instance.GetAllContainColorFateName(_selectHeroData.heroObj.ID);

            Text_card_yf1_name.text = fateNames[0];
            Text_card_yf2_name.text = fateNames[1];
            Text_card_yf3_name.text = fateNames[2];
            Text_card_yf4_name.text = fateNames[3];
            Text_card_yf5_name.text = fateNames[4];
            Text_card_yf6_name.text = fateNames[5];

            // Highlights follow the color markup inside each fate name, not a separate flag.
            Panel_equip_yf1_jh.SetActive(ComparisonContainColor(fateNames[0]));
            Panel_equip_yf2_jh.SetActive(ComparisonContainColor(fateNames[1]));
            Panel_equip_yf3_jh.SetActive(ComparisonContainColor(fateNames[2]));
            Panel_equip_yf4_jh.SetActive(ComparisonContainColor(fateNames[3]));
            Panel_equip_yf5_jh.SetActive(ComparisonContainColor(fateNames[4]));
            Panel_equip_yf6_jh.SetActive(ComparisonContainColor(fateNames[5]));

            Text_card_yf1.text = HeroFateDataManager.Instance.GetContainColorFateDecs(fateIds[0]);
            Text_card_yf2.text = HeroFateDataManager.Instance.GetContainColorFateDecs(fateIds[1]);
            Text_card_yf3.text = HeroFateDataManager.Instance.GetContainColorFateDecs(fateIds[2]);
            Text_card_yf4.text = HeroFateDataManager.Instance.GetContainColorFateDecs(fateIds[3]);
            Text_card_yf5.text = HeroFateDataManager.Instance.GetContainColorFateDecs(fateIds[4]);
            Text_card_yf6.text = HeroFateDataManager.Instance.GetContainColorFateDecs(fateIds[5]);

            // Appending "" turns each number into its text form.
            _tfPower.text = _selectHeroData.FightPower + "";
            _tfAttack.text = _selectHeroData.GetStaticAttributeShow(AttributeType.attack) + "";
            _tfLevel.text = _selectHeroData.Level + "";
            _tfHp.text = _selectHeroData.GetStaticAttributeShow(AttributeType.hp) + "";
            // 武将天赋
            TextureUtil.SetImageWithPng(Image_zizi.gameObject, "zizhi_" + (_selectHeroData.heroObj.aptitude_color / 10), GameUIPath.Common, () =>
             {
                 // Resized in the load callback, once the new sprite is in place.
                 Image_zizi.SetNativeSize();
             });

            _tfDefence.text = _selectHeroData.GetStaticAttributeShow(AttributeType.defence) + "";
            _tfActionFirst.text = _selectHeroData.GetStaticAttributeShow(AttributeType.action_first) + "";
            _tfPosition.text = TextCsv.Load(_selectHeroData.heroObj.fight_boss_local);

            //技能
            List<int> skillIDs = new List<int>();
            // Fixed order: big skill, small skill, then a buff id. Slots 0 and 1 are looked up as
            // SkillObj, and slot 2 as BuffObj.
            skillIDs.Add(_selectHeroData.heroObj.skill_big);
            skillIDs.Add(_selectHeroData.heroObj.skill_little);
            skillIDs.Add(_selectHeroData.heroObj.card_skill_observe);

            string space = "  ";
            for (int i = 0; i < 3; i++)
            {
                if (i < skillIDs.Count)
                {
                    // For index -1 a new HeroData is built from heroId on each pass; otherwise it
                    // is the same list entry as _selectHeroData.
                    HeroData skillHeroData = null;
                    if (_cardDetailModel.selectHeroIndex == -1)
                    {
                        skillHeroData = new HeroData(_cardDetailModel.heroId);
                    }
                    else
                    {
                        skillHeroData = HeroDataManager.Instance.HeroDataList[_cardDetailModel.selectHeroIndex];
                    }
                    if (i < 2)
                    {
                        SkillObj skillObj = StaticData.GetData<SkillObj>(skillIDs[i]);

                        if (_cardDetailModel.selectHeroIndex == -1)
                        {
                            _skillLevelList[i].text = TextCsv.Load("Localize_Text_Tool_174");
                            // The localized label goes on the level Text, and the number goes on
                            // its first child Text with two leading spaces, such as "  0".
                            _skillLevelList[i].transform.GetChild(0).GetComponent<Text>().text = space + "0";
                        }
                        else
                        {
                            MsgPb.heroskill hs = HeroCommon.GetSkillData(skillHeroData, skillIDs[i]);
                            // A skill with no server record shows level 0.
                            int lvl = (hs == null) ? 0 : hs.level;
                            _skillLevelList[i].text = TextCsv.Load("Localize_Text_Tool_174");
                            _skillLevelList[i].transform.GetChild(0).GetComponent<Text>().text = space + lvl;
                        }


                        TextureUtil.SetImageWithPng(_skillIconList[i].gameObject, skillObj.icon, GameUIPath.SkillBollIcon, () => { });
                        _skillNameList[i].text = TextCsv.Load(skillObj.nameId);
                    }
                    else
                    {
                        BuffObj buffObj = StaticData.GetData<BuffObj>(skillIDs[i]);
                        TextureUtil.SetImageWithPng(_skillIconList[i].gameObject, buffObj.buff_icon, GameUIPath.SkillBollIcon, () => { });
                        _skillNameList[i].text = TextCsv.Load(buffObj.buff_name);
                        if (_cardDetailModel.selectHeroIndex == -1)
                        {
                            _skillLevelList[i].text = TextCsv.Load("Localize_Text_Tool_174");
                            _skillLevelList[i].transform.GetChild(0).GetComponent<Text>().text = space + "0";
                        }
                        else
                        {
                            int lvl = 0;
                            // Talent buffs are searched first and halo buffs second. The break
                            // only leaves the current loop, so if an id appears in both, the halo
                            // level wins; if it appears in neither, 0 is shown.
                            foreach (var data in skillHeroData.talentBuffDataDic.Values)
                            {
                                if (data.buffObj.ID == skillIDs[i])
                                {
                                    lvl = data.level;
                                    break;
                                }
                            }
                            foreach (var data in skillHeroData.haloBuffDataDic.Values)
                            {
                                if (data.buffObj.ID == skillIDs[i])
                                {
                                    lvl = data.level;
                                    break;
                                }
                            }
                            _skillLevelList[i].text = TextCsv.Load("Localize_Text_Tool_174");
                            _skillLevelList[i].transform.GetChild(0).GetComponent<Text>().text = space + lvl;
                        }
                    }
                    _skillIconList[i].gameObject.SetActive(true);
                    _skillNameList[i].gameObject.SetActive(true);
                    _skillLevelList[i].gameObject.SetActive(true);
                }
                else
                {
                    _skillIconList[i].gameObject.SetActive(false);
                    _skillNameList[i].gameObject.SetActive(false);
                    _skillLevelList[i].gameObject.SetActive(false);
                }
            }

            _tfDesc.text = TextCsv.Load(_selectHeroData.heroObj.card_detail);
            // 刷新武将详细信息
            TextureUtil.SetImageWithPng(Image_hero_card_bg, _selectHeroData.fashionData.CardDetailBg,GameUIPath.CardHero, () => {
                // Reveals the big card only once its background sprite has loaded.
                _cardBigPrefab.GetComponent<CanvasGroup>().alpha = 1.0f;
            });

            // The quality icon shows only for a fashion quality above 0.
            Image_fashion_quality.SetActive(_selectHeroData.fashionData.FashionQuality > 0);
            if (_selectHeroData.fashionData.FashionQuality > 0)
            {
                TextureUtil.SetImageWithPng(Image_fashion_quality, FashionCommonUse.GetFashionQualityIconName(_selectHeroData.fashionData.FashionQuality),GameUIPath.Equip);
            }

            _selectHeroData.SetHeroName(Text_hero_name);
            Text_hero_name_cv.GetComponent<Text>().text = TextCsv.Load(_selectHeroData.heroObj.cv_name);
            TextureUtil.SetImageWithPng(Image_hero_zy, "hero_career_" + _selectHeroData.heroObj.career,GameUIPath.Common);

            #region frame quality

            // Frame sprite name built from the quality value, such as "frame93_" followed by
            // GetQualityFameBig().
            TextureUtil.SetImageWithPng(Image_hero_frame, "frame93_" + _selectHeroData.GetQualityFameBig(),GameUIPath.Common);

            #endregion

            // Every star is switched off first, then stars 1 to N come back on. N comes from
            // static heroObj.star for index -1, otherwise from heroInfoAll.hero.star; with N = 4,
            // four stars show.
            for (int i = 1; i <= 7; i++)
			{
                _starList[i - 1].SetActive(false);
                if (_cardDetailModel.selectHeroIndex == -1)
                {
                 
                    if (i <= _selectHeroData.heroObj.star)
                    {
                        _starList[i - 1].SetActive(true);
                    }
                }
                else
                {
                    if (i <= _selectHeroData.heroInfoAll.hero.star)
                    {
                        _starList[i - 1].SetActive(true);
                    }
                }
			}
            
            for (int i = 0; i < _selectHeroData.heroObj.gene_type.Length; ++i)
            {
                GeneObj ko = StaticData.GetData<GeneObj>(_selectHeroData.heroObj.gene_type[i]);
                TextureUtil.SetImageWithPng(_geneIconList[i], ko.gene_icon, GameUIPath.Gene);
                _geneNameTextList[i].text = TextCsv.Load(ko.gene_big_name);
                // Only the first gene tints the button image and its own name text.
                if (i == 0)
                {
                    Image_jy_1.color = HeroCommon.GetGeneBtnColor((GeneEnum)ko.gene_type);
                    _geneNameTextList[i].color = HeroCommon.GetGeneTextColor((GeneEnum)ko.gene_type);
                }

                // Preview heroes mask every gene; otherwise the mask hides only when
                // CheckBigGeneLock returns 2.
                if (_cardDetailModel.selectHeroIndex == -1)
                {
                    Image_jy_zhezhaoList[i].SetActive(true);
                }
                else
                {
                    int state = HeroGeneManager.Instance.CheckBigGeneLock(ko, _selectHeroData);
                    if (state == 2)
                    {
                        Image_jy_zhezhaoList[i].SetActive(false);
                    }
                    else
                    {
                        Image_jy_zhezhaoList[i].SetActive(true);
                    }
                }
                
            }
        }
#endregion
        /// <summary>
        /// Builds names such as "card_frame3_02" for quality 3 and index 2. The "0" is literal, so
        /// index 12 gives "card_frame3_012".
        /// </summary>
        private string GetCardPath(int quality,int index)
        {
            return string.Format("{0}_0{1}" , "card_frame" + quality , index);
        }

        /// <summary>
        /// Reads only the color markup in the text. The first marker is checked first, so a string
        /// holding both returns false, and a string with neither also returns false.
        /// </summary>
        private bool ComparisonContainColor(string textContent)
        {
            if (textContent.Contains("808080FF"))
            {
                return false;
            }
            else if (textContent.Contains("B5F1FFFF"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The UIList prefix "panel_card_skill" is 16 characters long, so Substring(16, 1) takes
        /// the digit right after it and casts it to SkillTreeType. Convert.ToInt32 throws if that
        /// character is not a number.
        /// </summary>
        void OnSkillPointClick(GameObject go)
        {
            int skillType = Convert.ToInt32(go.name.Substring(16, 1));
            SkillTreeType treeType = (SkillTreeType)skillType;
            // Anything other than SmallSkill or Talent checks the general skill unlock.
            EFuncUnlockType funcType = EFuncUnlockType.FuncSkill;
            if (treeType == SkillTreeType.SmallSkill)
                funcType = EFuncUnlockType.SkillSmallSkill;
            else if (treeType == SkillTreeType.Talent)
                funcType = EFuncUnlockType.SkillTalent;

            string errorStr = string.Empty;
            // A locked function shows the returned message and stops before the skill view opens.
            bool isUnclockFunc = UserManager.Instance.CheckFuncUnlock(funcType, out errorStr);
            if (!isUnclockFunc)
            {
                AlertPup.Instance().Alert(errorStr);
                return;
            }
            SkillTrainModel model = new SkillTrainModel();
            // Passes the current index, which may be -1, with the hero id, so the skill view can
            // tell the same two cases apart.
            model.curSelectIndex = _cardDetailModel.selectHeroIndex;
            model.heroId = _selectHeroData.heroObj.ID;
            model.treeType = (SkillTreeType)skillType;

            SkillDataManager.Instance.EnterSkillView(model);
        }


        /// <summary>
        /// Shows the picture guide on every click, unlike FirstShowTeachingView.
        /// </summary>
        void OnJxBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_KIZUNA);
        }

        /// <summary>
        /// Runs from Open and shows the guide only while UIPictureGuideManager reports it as not
        /// yet shown.
        /// </summary>
        void FirstShowTeachingView()
        {
            if (!UIPictureGuideManager.Instance.IsShowed((int)EnumPictureGuideType.ENUM_TYPE_KIZUNA))
            {
                UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_KIZUNA);
            }
        }
    }
}
