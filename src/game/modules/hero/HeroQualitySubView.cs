/*
 * Shows a hero's overall quality rank and its five attribute slots (str, int, agi, wil, con), and
 * sends rank-up requests to the server. Awake looks up the child widgets and wires the click
 * listeners. SetData copies the hero's five slot levels into snapshot fields and then calls
 * RefreshSubView, which redraws every slot, decides whether the breakthrough can happen, plays
 * unlock or level-up effects for slots that rose past their snapshot, and then stores the new
 * snapshot. While the view is enabled, bag and gold change events trigger the same refresh.
 * QualityHandler and oneClickUpgrade each record the hero's old stats in a
 * LitreQualitySucceedModel before calling the server, and the reply handlers pass that model to
 * the success panel.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.data;
using game.modules.vip;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
    public class HeroQualitySubView : HeroSubViewBase
    {
        /// <summary>
        /// Count of attribute slots; it sizes IdentifyingItems, and Awake finds one
        /// Panel_identifying child per slot, numbered 1 to 5.
        /// </summary>
        public const int QualityNum = 5;

        private GameObject btn_tp;
        private Text Text_str;
        private Text Text_int;
        private Text Text_agi;
        private Text Text_wil;
        private Text Text_con;
        private GameObject Panel_str;
        private GameObject Panel_int;
        private GameObject Panel_agi;
        private GameObject Panel_wil;
        private GameObject Panel_con;

        /// <summary>
        /// Up-arrow markers. Arrow1 belongs to str, Arrow2 to int, Arrow3 to wil, Arrow4 to agi and
        /// Arrow5 to con; they are not numbered in the order the slots are drawn.
        /// </summary>
        [UIChild("Image_arrow1")] private GameObject Image_Arrow1;
        [UIChild("Image_arrow2")] private GameObject Image_Arrow2;
        [UIChild("Image_arrow3")] private GameObject Image_Arrow3;
        [UIChild("Image_arrow4")] private GameObject Image_Arrow4;
        [UIChild("Image_arrow5")] private GameObject Image_Arrow5;

        /// <summary>
        /// Backgrounds behind each slot icon, shown only while that slot's level is above zero.
        /// </summary>
        [UIChild("Image_dan_icon_str_bg")] private GameObject Image_dan_icon_str_bg;
        [UIChild("Image_dan_icon_int_bg")] private GameObject Image_dan_icon_int_bg;
        [UIChild("Image_dan_icon_wil_bg")] private GameObject Image_dan_icon_wil_bg;
        [UIChild("Image_dan_icon_agi_bg")] private GameObject Image_dan_icon_agi_bg;
        [UIChild("Image_dan_icon_con_bg")] private GameObject Image_dan_icon_con_bg;


        /// <summary>
        /// Tinted with the same quality colour as the matching slot button, or with colour 1 while
        /// the slot is locked.
        /// </summary>
        [UIChild("Image_ui_quality_pz_str")] private Image Image_ui_quality_pz_str;
        [UIChild("Image_ui_quality_pz_int")] private Image Image_ui_quality_pz_int;
        [UIChild("Image_ui_quality_pz_wil")] private Image Image_ui_quality_pz_wil;
        [UIChild("Image_ui_quality_pz_agi")] private Image Image_ui_quality_pz_agi;
        [UIChild("Image_ui_quality_pz_con")] private Image Image_ui_quality_pz_con;

        /// <summary>
        /// 力量按钮
        /// </summary>
        private Image Button_dan_icon_str;

        /// <summary>
        /// 智力按钮
        /// </summary>
        private Image Button_dan_icon_int;

        /// <summary>
        /// 敏捷按钮
        /// </summary>
        private Image Button_dan_icon_agi;

        /// <summary>
        /// Button image for the wil slot, which shows the hero's balanLevel.
        /// </summary>
        private Image Button_dan_icon_wil;

        /// <summary>
        /// Button image for the con slot, which shows the hero's sensLevel.
        /// </summary>
        private Image Button_dan_icon_con;

        /// <summary>
        /// Lock overlays, shown while the matching slot level is zero or below.
        /// </summary>
        private GameObject Image_dan_icon_str_lock;
        private GameObject Image_dan_icon_int_lock;
        private GameObject Image_dan_icon_agi_lock;
        private GameObject Image_dan_icon_wil_lock;
        private GameObject Image_dan_icon_con_lock;

        /// <summary>
        /// Selection markers. HideSelect and each slot click handler keep at most one of them
        /// active.
        /// </summary>
        private GameObject Image_dan_icon_str_select;
        private GameObject Image_dan_icon_int_select;
        private GameObject Image_dan_icon_wil_select;
        private GameObject Image_dan_icon_agi_select;
        private GameObject Image_dan_icon_con_select;


        /// <summary>
        /// Each one is active only when the slot's current small-quality row has lv_max set.
        /// </summary>
        private GameObject str_manji;
        private GameObject int_manji;
        private GameObject wil_manji;
        private GameObject agi_manji;
        private GameObject con_manji;

        /// <summary>
        /// Each one is active when HeroRedHot.GetHeroSmallQuality returns true for that slot.
        /// </summary>
        private GameObject str_kcz;
        private GameObject int_kcz;
        private GameObject wil_kcz;
        private GameObject agi_kcz;
        private GameObject con_kcz;

        /// <summary>
        /// Shared by btn_tp. The breakthrough effect object gets its own listener for the same
        /// QualityHandler.
        /// </summary>
        private UIEventListener _qualityListener;
        private UIEventListener _strListener;
        private UIEventListener _intListener;
        private UIEventListener _agiListener;
        private UIEventListener _wilListener;
        /// <summary>
        /// Listens on Panel_con and routes clicks to DexterousHandler, which works on sensLevel.
        /// </summary>
        private UIEventListener _dexListener;

        /// <summary>
        /// Shows the translated name of the current overall quality row, coloured by that row's
        /// quality_colour.
        /// </summary>
        private Text Text_dw_name;

        /// <summary>
        /// One marker per slot, in the order str, int, agi, wil, con. Each is set to 0 while
        /// locked, 1 while the slot level is at or below the hero's quality, and 2 while it is
        /// above.
        /// </summary>
        public IdentifyingItem[] IdentifyingItems;

        /// <summary>
        /// Label for the level requirement. Together with txtLevelRequire, it is shown only while
        /// the hero's level is below the next rank's required level.
        /// </summary>
        [UIChild("Text_lv_require")]
        public GameObject txtRequire;

        [UIChild("Text_lv_require_num")]
        public Text txtLevelRequire;

        /// <summary>
        /// True when every unlocked slot level is strictly above the hero's current quality.
        /// RefreshSubView recomputes it, and QualityHandler reads it.
        /// </summary>
        private bool _canQuality;

        /// <summary>
        /// Static, so one flag is shared by every instance. OnEnable sets it back to true, and each
        /// arrow is shown only while it is set.
        /// </summary>
        public static bool ShowArrow = true;

        /// <summary>
        /// Effect objects that are reused. ShowEffectLock and ShowEffectLevel move one of them
        /// under the icon being animated. The tupo effect also acts as a clickable breakthrough
        /// button.
        /// </summary>
        private GameObject eff_UIGuildMapPrefab_jiesuo;
        private GameObject eff_UIHeroDanPrefab_shengji;
        private GameObject eff_UIHeroDanPrefab_tupo;

        /// <summary>
        /// Filled just before a rank-up request is sent, so the success panel can compare the old
        /// stats with the new ones.
        /// </summary>
        private LitreQualitySucceedModel lqsModel;

        /// <summary>
        /// Snapshot of the five slot levels from the last refresh. RefreshSubView compares the live
        /// levels against them to decide which unlock or level-up effects to play, then overwrites
        /// them.
        /// </summary>
        private int strength = 1;
        private int wisdom = 1;
        private int agility = 1;
        private int balance = 1;
        private int dexterous = 1;



        /// <summary>
        /// Finds every child widget by name and attaches the click listeners. InitAllChildren runs
        /// first, before the named lookups.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            // Finds Panel_identifying1 to Panel_identifying5 and attaches a fresh IdentifyingItem
            // to each one; array index i matches child number i + 1.
            IdentifyingItems = new IdentifyingItem[QualityNum];
            for (int i = 0; i < QualityNum; i++)
            { IdentifyingItems[i] = PublicTools.FindChild(gameObject, "Panel_identifying" + (i + 1)).AddComponent<IdentifyingItem>(); }
            Text_dw_name = PublicTools.FindChild(gameObject, "Text_dw_name").GetComponent<Text>();
            Button_dan_icon_str = PublicTools.FindChild(gameObject, "Button_dan_icon_str").GetComponent<Image>();
            Text_str = PublicTools.FindChild(gameObject, "Text_str").GetComponent<Text>();
            Panel_str = PublicTools.FindChild(gameObject, "Panel_str");
            // Each attribute panel, not its icon image, receives the click, and each one has its
            // own handler.
            _strListener = UIEventListener.Get(Panel_str);
            _strListener.onClick = StrengthHandler;
            Button_dan_icon_int = PublicTools.FindChild(gameObject, "Button_dan_icon_int").GetComponent<Image>();
            Text_int = PublicTools.FindChild(gameObject, "Text_int").GetComponent<Text>();
            Panel_int = PublicTools.FindChild(gameObject, "Panel_int");
            _intListener = UIEventListener.Get(Panel_int);
            _intListener.onClick = WisdomHandler;
            Button_dan_icon_agi = PublicTools.FindChild(gameObject, "Button_dan_icon_agi").GetComponent<Image>();
            Text_agi = PublicTools.FindChild(gameObject, "Text_agi").GetComponent<Text>();
            Panel_agi = PublicTools.FindChild(gameObject, "Panel_agi");
            _agiListener = UIEventListener.Get(Panel_agi);
            _agiListener.onClick = AgilityHandler;
            Button_dan_icon_wil = PublicTools.FindChild(gameObject, "Button_dan_icon_wil").GetComponent<Image>();
            Text_wil = PublicTools.FindChild(gameObject, "Text_wil").GetComponent<Text>();
            Panel_wil = PublicTools.FindChild(gameObject, "Panel_wil");
            _wilListener = UIEventListener.Get(Panel_wil);
            _wilListener.onClick = BalanceHandler;
            Button_dan_icon_con = PublicTools.FindChild(gameObject, "Button_dan_icon_con").GetComponent<Image>();
            Text_con = PublicTools.FindChild(gameObject, "Text_con").GetComponent<Text>();
            Panel_con = PublicTools.FindChild(gameObject, "Panel_con");
            _dexListener = UIEventListener.Get(Panel_con);
            _dexListener.onClick = DexterousHandler;

            Image_dan_icon_str_lock = PublicTools.FindChild(gameObject, "Image_dan_icon_str_lock");
            Image_dan_icon_int_lock = PublicTools.FindChild(gameObject, "Image_dan_icon_int_lock");
            Image_dan_icon_wil_lock = PublicTools.FindChild(gameObject, "Image_dan_icon_wil_lock");
            Image_dan_icon_agi_lock = PublicTools.FindChild(gameObject, "Image_dan_icon_agi_lock");
            Image_dan_icon_con_lock = PublicTools.FindChild(gameObject, "Image_dan_icon_con_lock");

            Image_dan_icon_str_select = PublicTools.FindChild(gameObject, "Image_dan_icon_str_select");
            Image_dan_icon_int_select = PublicTools.FindChild(gameObject, "Image_dan_icon_int_select");
            Image_dan_icon_wil_select = PublicTools.FindChild(gameObject, "Image_dan_icon_wil_select");
            Image_dan_icon_agi_select = PublicTools.FindChild(gameObject, "Image_dan_icon_agi_select");
            Image_dan_icon_con_select = PublicTools.FindChild(gameObject, "Image_dan_icon_con_select");

            str_manji = PublicTools.FindChild(gameObject, "str_manji");
            int_manji = PublicTools.FindChild(gameObject, "int_manji");
            wil_manji = PublicTools.FindChild(gameObject, "wil_manji");
            agi_manji = PublicTools.FindChild(gameObject, "agi_manji");
            con_manji = PublicTools.FindChild(gameObject, "con_manji");

            str_kcz = PublicTools.FindChild(gameObject, "str_kcz");
            int_kcz = PublicTools.FindChild(gameObject, "int_kcz");
            wil_kcz = PublicTools.FindChild(gameObject, "wil_kcz");
            agi_kcz = PublicTools.FindChild(gameObject, "agi_kcz");
            con_kcz = PublicTools.FindChild(gameObject, "con_kcz");

            // All three effects start hidden; only the refresh logic or a slot change turns them
            // on.
            eff_UIGuildMapPrefab_jiesuo = PublicTools.FindChild(gameObject, "eff_UIGuildMapPrefab_jiesuo");
            eff_UIGuildMapPrefab_jiesuo.SetActive(false);
            eff_UIHeroDanPrefab_shengji = PublicTools.FindChild(gameObject, "eff_UIHeroDanPrefab_shengji");
            eff_UIHeroDanPrefab_shengji.SetActive(false);
            eff_UIHeroDanPrefab_tupo = PublicTools.FindChild(gameObject, "eff_UIHeroDanPrefab_tupo");
            eff_UIHeroDanPrefab_tupo.SetActive(false);

            btn_tp = PublicTools.FindChild(gameObject, "btn_tp");
            _qualityListener = UIEventListener.Get(btn_tp);
            _qualityListener.onClick = QualityHandler;

            // Clicking the breakthrough effect does the same thing as clicking btn_tp, so
            // whichever of the two is visible starts the rank-up.
            UIEventListener.Get(eff_UIHeroDanPrefab_tupo).onClick = QualityHandler;
        }

        /// <summary>
        /// Shown whenever the breakthrough effect is hidden, so the panel and the effect swap
        /// places.
        /// </summary>
        [UIChild("Panel_btn_tp")]
        private GameObject Panel_btn_tp;
        /// <summary>
        /// Turns the arrows back on and subscribes to bag and gold changes, so item or currency
        /// gains redraw the slots while this view is visible.
        /// </summary>
        private void OnEnable()
        {
            ShowArrow = true;
            // The handlers passed here must be the same method groups that OnDisable removes, or
            // the subscriptions would outlive the view.
            EventBus.Instance.Add("GOLD_RESOURCE_CHANGE", OnGoldChange);
            EventBus.Instance.Add("BAG_ITEM_CHANGE", OnBagItemChanged);
        }

        private void OnDisable()
        {
            // Hides the one-key button that SetData may have shown, then unsubscribes from the
            // events that OnEnable added.
            View.HideOneKeyBtn();
            EventBus.Instance.Remove("BAG_ITEM_CHANGE", OnBagItemChanged);
            EventBus.Instance.Remove("GOLD_RESOURCE_CHANGE", OnGoldChange);
        }

        private void OnBagItemChanged(SimpleEvent e)
        {
            RefreshSubView();
        }

        private void OnGoldChange(SimpleEvent e)
        {
            RefreshSubView();
        }


        /// <summary>
        /// Clears all five selection markers. SetData calls it, so a newly loaded hero starts with
        /// no slot selected.
        /// </summary>
        public void HideSelect()
        {
            Image_dan_icon_str_select.SetActive(false);
            Image_dan_icon_int_select.SetActive(false);
            Image_dan_icon_wil_select.SetActive(false);
            Image_dan_icon_agi_select.SetActive(false);
            Image_dan_icon_con_select.SetActive(false);
        }

        public override void Init(HeroView view)
        {
            base.Init(view);
        }

        public override void RefreshView()
        {
            base.RefreshView();
        }

        /// <summary>
        /// Copies the five slot levels into the snapshot fields before refreshing. Because of this,
        /// the first refresh for a hero plays no effects; only a later refresh that sees higher
        /// levels does.
        /// </summary>
        public override void SetData(HeroData data)
        {
            base.SetData(data);
            strength = heroData.heroInfoAll.hero.strLevel;
            wisdom = heroData.heroInfoAll.hero.inteLevel;
            agility = heroData.heroInfoAll.hero.agiLevel;
            balance = heroData.heroInfoAll.hero.balanLevel;
            dexterous = heroData.heroInfoAll.hero.sensLevel;

            RefreshSubView();
            HideSelect();

            // Common settings row 1. Element 1 of one_key_displaygrade_level is the player level
            // at which the one-key button appears; for example, with a value of 30, a level-29
            // player sees the button hidden.
            CommonObj cmmn = StaticData.GetData<CommonObj>(1);
            int level = cmmn.one_key_displaygrade_level[1];
            if (UserManager.Instance.UserInfo.level >= level)
            {
                // The button label comes from the localized text table. Clicking it runs
                // oneClickUpgrade, which does its own unlock, level and VIP checks.
                string str = TextCsv.Load("one_key_upgrade_17");
                View.ShowOneKeyBtn(str, (obj) =>
                {
                    oneClickUpgrade();
                });
            }
            else
            {
                View.HideOneKeyBtn();
            }
        }

        /// <summary>
        /// Keeps only the part after the first '+' and puts the '+' back in front. For example,
        /// "Attack+120" becomes "+120" and "a+b+c" becomes "+b". A string with no '+' gives an
        /// empty string, so that slot shows no bonus text.
        /// </summary>
        private string SplitAttrDesc(string namePlusValue)
        {
            string[] strs = namePlusValue.Split('+');
            if(strs.Length>1)
            {
                return "+"+strs[1];
            }
            return string.Empty;
        }

        /// <summary>
        /// Redraws the whole panel from heroData: the rank name, each slot's colour, lock, markers
        /// and arrow, the breakthrough controls and the level requirement. It then plays effects
        /// for slots that rose since the last snapshot.
        /// </summary>
        public override void RefreshSubView()
        {
            // A locked slot (level 0 or below) does not block the breakthrough. For example, with
            // quality 3 and levels str 4, int 5, agi 4, wil 0, con 0, the result is true; if str
            // were 3, it would be false.
            _canQuality = (heroData.heroInfoAll.hero.strLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.strLevel <= 0) &&
                            (heroData.heroInfoAll.hero.inteLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.inteLevel <= 0) &&
                            (heroData.heroInfoAll.hero.agiLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.agiLevel <= 0) &&
                            (heroData.heroInfoAll.hero.balanLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.balanLevel <= 0) &&
                            (heroData.heroInfoAll.hero.sensLevel > heroData.heroInfoAll.hero.quality || heroData.heroInfoAll.hero.sensLevel <= 0);

            // Looks up the row for the current overall quality; its translated name and colour
            // label the rank.
            QualityFameBigObj qualifyBigData = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId());
            Text_dw_name.text = qualifyBigData.quality_lv_translate;
            Text_dw_name.color = HeroCommon.GetQualityColor(qualifyBigData.quality_colour);
            // The five blocks below follow the same pattern. An unlocked slot loads its current
            // small-quality row (the id getter with -1) for its text, colour, markers and arrow. A
            // locked slot resets everything to colour 1 and hides all markers.
            if (heroData.heroInfoAll.hero.strLevel > 0)
            {
                Image_dan_icon_str_bg.SetActive(true);
                QualityFameSmallObj qfso = StaticData.GetData<QualityFameSmallObj>(heroData.GetStrengthId(-1));
                Text_str.text = SplitAttrDesc(qfso.quality_lv_translate);
                Button_dan_icon_str.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_ui_quality_pz_str.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_dan_icon_str_lock.SetActive(false);
                // Marker state 1 means the slot is not yet above the hero's quality; state 2 means
                // it is above and no longer blocks _canQuality.
                IdentifyingItems[0].SetData(heroData.heroInfoAll.hero.strLevel <= heroData.heroInfoAll.hero.quality ? 1 : 2);
                // Whether this marker shows is decided entirely by HeroRedHot from heroData and
                // the slot type.
                str_kcz.SetActive(HeroRedHot.GetHeroSmallQuality(heroData, QualityEnum.Strength));
                str_manji.SetActive(qfso.lv_max);
                // The arrow needs both HeroRedHot's answer and the static ShowArrow flag.
                Image_Arrow1.SetActive(HeroRedHot.GetHeroSmallQualityUpArrow(heroData, QualityEnum.Strength) && ShowArrow);
            }
            else
            {
                // A locked slot shows marker 0, blank text and the lock overlay, and hides its
                // background, so none of the unlocked-state widgets stay visible.
                IdentifyingItems[0].SetData(0);
                Text_str.text = string.Empty;
                Button_dan_icon_str.color = HeroCommon.GetQualityColorUi(1);
                Image_ui_quality_pz_str.color = HeroCommon.GetQualityColorUi(1);
                Image_dan_icon_str_lock.SetActive(true);
                str_kcz.SetActive(false);
                str_manji.SetActive(false);
                Image_Arrow1.SetActive(false);
                Image_dan_icon_str_bg.SetActive(false);
            }
            // The int slot follows the same pattern, using inteLevel, GetWisdomId and
            // Image_Arrow2.
            if (heroData.heroInfoAll.hero.inteLevel > 0)
            {
                Image_dan_icon_int_bg.SetActive(true);
                QualityFameSmallObj qfso = StaticData.GetData<QualityFameSmallObj>(heroData.GetWisdomId(-1));
                Text_int.text = SplitAttrDesc(qfso.quality_lv_translate);
                Button_dan_icon_int.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_ui_quality_pz_int.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_dan_icon_int_lock.SetActive(false);
                IdentifyingItems[1].SetData(heroData.heroInfoAll.hero.inteLevel <= heroData.heroInfoAll.hero.quality ? 1 : 2);
                int_kcz.SetActive(HeroRedHot.GetHeroSmallQuality(heroData, QualityEnum.Wisdom));
                int_manji.SetActive(qfso.lv_max);
                Image_Arrow2.SetActive(HeroRedHot.GetHeroSmallQualityUpArrow(heroData, QualityEnum.Wisdom) && ShowArrow);
            }
            else
            {
                IdentifyingItems[1].SetData(0);
                Text_int.text = string.Empty;
                Button_dan_icon_int.color = HeroCommon.GetQualityColorUi(1);
                Image_ui_quality_pz_int.color = HeroCommon.GetQualityColorUi(1);
                Image_dan_icon_int_lock.SetActive(true);
                int_kcz.SetActive(false);
                int_manji.SetActive(false);
                Image_Arrow2.SetActive(false);
                Image_dan_icon_int_bg.SetActive(false);
            }
            // The agi slot uses agiLevel and GetAgilityId; its arrow is Image_Arrow4, not
            // Image_Arrow3.
            if (heroData.heroInfoAll.hero.agiLevel > 0)
            {
                Image_dan_icon_agi_bg.SetActive(true);
                QualityFameSmallObj qfso = StaticData.GetData<QualityFameSmallObj>(heroData.GetAgilityId(-1));
                Text_agi.text = SplitAttrDesc(qfso.quality_lv_translate);
                Button_dan_icon_agi.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_ui_quality_pz_agi.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_dan_icon_agi_lock.SetActive(false);
                IdentifyingItems[2].SetData(heroData.heroInfoAll.hero.agiLevel <= heroData.heroInfoAll.hero.quality ? 1 : 2);
                agi_kcz.SetActive(HeroRedHot.GetHeroSmallQuality(heroData, QualityEnum.Agility));
                agi_manji.SetActive(qfso.lv_max);
                Image_Arrow4.SetActive(HeroRedHot.GetHeroSmallQualityUpArrow(heroData, QualityEnum.Agility) && ShowArrow);
            }
            else
            {
                IdentifyingItems[2].SetData(0);
                Text_agi.text = string.Empty;
                Button_dan_icon_agi.color = HeroCommon.GetQualityColorUi(1);
                Image_ui_quality_pz_agi.color = HeroCommon.GetQualityColorUi(1);
                Image_dan_icon_agi_lock.SetActive(true);
                agi_kcz.SetActive(false);
                agi_manji.SetActive(false);
                Image_Arrow4.SetActive(false);
                Image_dan_icon_agi_bg.SetActive(false);
            }
            // The wil slot is driven by balanLevel and GetBalanceId, and its arrow is
            // Image_Arrow3.
            if (heroData.heroInfoAll.hero.balanLevel > 0)
            {
                Image_dan_icon_wil_bg.SetActive(true);
                QualityFameSmallObj qfso = StaticData.GetData<QualityFameSmallObj>(heroData.GetBalanceId(-1));
                Text_wil.text = SplitAttrDesc(qfso.quality_lv_translate);
                Button_dan_icon_wil.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_ui_quality_pz_wil.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_dan_icon_wil_lock.SetActive(false);
                IdentifyingItems[3].SetData(heroData.heroInfoAll.hero.balanLevel <= heroData.heroInfoAll.hero.quality ? 1 : 2);
                wil_kcz.SetActive(HeroRedHot.GetHeroSmallQuality(heroData, QualityEnum.Balance));
                wil_manji.SetActive(qfso.lv_max);
                Image_Arrow3.SetActive(HeroRedHot.GetHeroSmallQualityUpArrow(heroData, QualityEnum.Balance) && ShowArrow);
            }
            else
            {
                IdentifyingItems[3].SetData(0);
                Text_wil.text = string.Empty;
                Button_dan_icon_wil.color = HeroCommon.GetQualityColorUi(1);
                Image_ui_quality_pz_wil.color = HeroCommon.GetQualityColorUi(1);
                Image_dan_icon_wil_lock.SetActive(true);
                wil_kcz.SetActive(false);
                wil_manji.SetActive(false);
                Image_Arrow3.SetActive(false);
                Image_dan_icon_wil_bg.SetActive(false);
            }
            // The con slot is driven by sensLevel and GetDexterousId, and its arrow is
            // Image_Arrow5.
            if (heroData.heroInfoAll.hero.sensLevel > 0)
            {
                Image_dan_icon_con_bg.SetActive(true);
                QualityFameSmallObj qfso = StaticData.GetData<QualityFameSmallObj>(heroData.GetDexterousId(-1));
                Text_con.text = SplitAttrDesc(qfso.quality_lv_translate);
                Button_dan_icon_con.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_ui_quality_pz_con.color = HeroCommon.GetQualityColorUi(qfso.quality_colour);
                Image_dan_icon_con_lock.SetActive(false);
                IdentifyingItems[4].SetData(heroData.heroInfoAll.hero.sensLevel <= heroData.heroInfoAll.hero.quality ? 1 : 2);
                con_kcz.SetActive(HeroRedHot.GetHeroSmallQuality(heroData, QualityEnum.Dexterous));
                con_manji.SetActive(qfso.lv_max);
                Image_Arrow5.SetActive(HeroRedHot.GetHeroSmallQualityUpArrow(heroData, QualityEnum.Dexterous) && ShowArrow);
            }
            else
            {
                IdentifyingItems[4].SetData(0);
                Text_con.text = string.Empty;
                Button_dan_icon_con.color = HeroCommon.GetQualityColorUi(1);
                Image_ui_quality_pz_con.color = HeroCommon.GetQualityColorUi(1);
                Image_dan_icon_con_lock.SetActive(true);
                con_kcz.SetActive(false);
                con_manji.SetActive(false);
                Image_Arrow5.SetActive(false);
                Image_dan_icon_con_bg.SetActive(false);
            }

            // Loads the row for the next overall quality (quality + 1); its level field is the
            // hero level needed to break through.
            QualityFameBigObj bigNextData = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId(heroData.heroInfoAll.hero.quality + 1));
            // The breakthrough effect appears only when the hero meets the next row's level and
            // every unlocked slot is above the current quality. For example, if the next rank
            // needs level 40 and the hero is 35, it stays hidden whatever _canQuality is.
            eff_UIHeroDanPrefab_tupo.SetActive(bigNextData.level <= heroData.heroInfoAll.hero.level && _canQuality);
            // Panel_btn_tp and btn_tp are shown exactly when the effect is hidden, so only one
            // form of the breakthrough button is visible at a time.
            Panel_btn_tp.SetActive(!eff_UIHeroDanPrefab_tupo.activeSelf);
            btn_tp.SetActive(!(bigNextData.level <= heroData.heroInfoAll.hero.level && _canQuality));

            // When the hero is below the required level, the required number is shown. For
            // example, a next-row level of 40 puts "40" in txtLevelRequire.
            if (bigNextData.level <= heroData.heroInfoAll.hero.level)
            {
                txtRequire.gameObject.SetActive(false);
                txtLevelRequire.gameObject.SetActive(false);
            }
            else
            {
                txtRequire.gameObject.SetActive(true);
                txtLevelRequire.gameObject.SetActive(true);
                txtLevelRequire.text = bigNextData.level.ToString();
            }

            // A slot that is unlocked now but was at zero or below in the snapshot plays the
            // unlock effect. Since only one unlock effect object exists, unlocking several slots
            // at once leaves it under the last one handled, in str, int, agi, wil, con order.
            if (heroData.heroInfoAll.hero.strLevel > 0 && strength <= 0)
            {
                ShowEffectLock(Button_dan_icon_str.gameObject);
            }
            if (heroData.heroInfoAll.hero.inteLevel > 0 && wisdom <= 0)
            {
                ShowEffectLock(Button_dan_icon_int.gameObject);
            }
            if (heroData.heroInfoAll.hero.agiLevel > 0 && agility <= 0)
            {
                ShowEffectLock(Button_dan_icon_agi.gameObject);
            }
            if (heroData.heroInfoAll.hero.balanLevel > 0 && balance <= 0)
            {
                ShowEffectLock(Button_dan_icon_wil.gameObject);
            }
            if (heroData.heroInfoAll.hero.sensLevel > 0 && dexterous <= 0)
            {
                ShowEffectLock(Button_dan_icon_con.gameObject);
            }

            // A slot whose level rose past its snapshot plays the level-up effect. A slot that was
            // just unlocked from 0 to 1 also passes this test, so it plays both effects.
            if (heroData.heroInfoAll.hero.strLevel > strength)
            {
                ShowEffectLevel(Button_dan_icon_str.gameObject);
            }
            if (heroData.heroInfoAll.hero.inteLevel > wisdom)
            {
                ShowEffectLevel(Button_dan_icon_int.gameObject);
            }
            if (heroData.heroInfoAll.hero.agiLevel > agility)
            {
                ShowEffectLevel(Button_dan_icon_agi.gameObject);
            }
            if (heroData.heroInfoAll.hero.balanLevel > balance)
            {
                ShowEffectLevel(Button_dan_icon_wil.gameObject);
            }
            if (heroData.heroInfoAll.hero.sensLevel > dexterous)
            {
                ShowEffectLevel(Button_dan_icon_con.gameObject);
            }
            // The snapshot is updated only after the comparisons above; updating it earlier would
            // stop any effect from ever playing.
            strength = heroData.heroInfoAll.hero.strLevel;
            wisdom = heroData.heroInfoAll.hero.inteLevel;
            agility = heroData.heroInfoAll.hero.agiLevel;
            balance = heroData.heroInfoAll.hero.balanLevel;
            dexterous = heroData.heroInfoAll.hero.sensLevel;

        }

        /// <summary>
        /// Moves the single unlock effect under the given icon, keeping its local transform, and
        /// shows it. When the effect raises "effect_stop", the listener is removed and the effect
        /// is hidden again.
        /// </summary>
        public void ShowEffectLock(GameObject go)
        {
            eff_UIGuildMapPrefab_jiesuo.SetActive(true);
            // SetParent with false keeps the effect's local position and scale, so it lines up
            // with whichever icon it is placed under.
            eff_UIGuildMapPrefab_jiesuo.transform.SetParent(go.transform, false);
            // The handler removes the listeners on the effect object when it fires, so each call
            // to this method handles one stop event.
            SuperFunction.Instance.AddEventListener(eff_UIGuildMapPrefab_jiesuo, "effect_stop", (e) =>
            {
                SuperFunction.Instance.RemoveEventListener(eff_UIGuildMapPrefab_jiesuo);
                eff_UIGuildMapPrefab_jiesuo.SetActive(false);
            });
        }

        /// <summary>
        /// Works the same way as ShowEffectLock but uses the level-up effect object, which is also
        /// shared by all five slots.
        /// </summary>
        public void ShowEffectLevel(GameObject go)
        {
            eff_UIHeroDanPrefab_shengji.SetActive(true);
            eff_UIHeroDanPrefab_shengji.transform.SetParent(go.transform, false);
            SuperFunction.Instance.AddEventListener(eff_UIHeroDanPrefab_shengji, "effect_stop", (e) =>
            {
                SuperFunction.Instance.RemoveEventListener(eff_UIHeroDanPrefab_shengji);
                eff_UIHeroDanPrefab_shengji.SetActive(false);
            });
        }
        
        /// <summary>
        /// Handles the breakthrough click. If the hero is below the next rank's level, it shows a
        /// tip with that level. If _canQuality is true, it captures the old stats and sends
        /// REQ_UPBGQUA. Otherwise it shows the tip that a slot still needs raising.
        /// </summary>
        private void QualityHandler(GameObject obj)
        {
            // The level gate is checked here again rather than relying only on which button is
            // visible, because btn_tp can be clicked while the breakthrough is still blocked.
            QualityFameBigObj bigNextData = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId(heroData.heroInfoAll.hero.quality + 1));
            if (bigNextData.level > heroData.heroInfoAll.hero.level)
            {                
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                AlertPup.Instance().AlertOfTextID("Tips_hero_bigquality_up_1", bigNextData.level);
            }
            else if (_canQuality)
            {
                // The old fight power, first strike, attack, defence, HP and skill points, along
                // with the current quality id, are recorded before the request, because
                // RetUpBgquaRet opens the success panel with this model.
                SoundPlay.Instance.PlayEffectByID(56);
                lqsModel = new LitreQualitySucceedModel();
                lqsModel.heroData = heroData;
                lqsModel.OldAtk = heroData.FightPower;
                lqsModel.OldFirststrike = heroData.GetStaticAttributeShow(AttributeType.action_first);
                lqsModel.Oldgongjili = heroData.GetStaticAttributeShow(AttributeType.attack);
                lqsModel.Oldfangyuli = heroData.GetStaticAttributeShow(AttributeType.defence);
                lqsModel.Oldshengmingzhi = heroData.GetStaticAttributeShow(AttributeType.hp);
                lqsModel.Oldjinengdian = heroData.heroInfoAll.hero.skillpt;
                lqsModel.qualityid = heroData.GetQualityId();

                RqUpStar req = new RqUpStar();
                req.typeID = heroData.heroInfoAll.hero.typeID;
                // Only this request is sent; it carries the hero's typeID.
                RqupBgqua request = new RqupBgqua();
                request.typeID = heroData.heroInfoAll.hero.typeID;
                // When the guide is running at that exact node index, the saved guide record is
                // attached to the request.
                if (Guide.isStart && Guide.Instance.nowIndex == 10219)
                {
                    request.guide_node = UserManager.Instance.GetGuideSaveRecord(null);
                }
                // RetUpBgquaRet receives the serialized reply for RET_UPBGQUA.
                DOAService.Instance.CallRemote<RqupBgqua>(Command.REQ_UPBGQUA, request, Command.RET_UPBGQUA, RetUpBgquaRet);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_hero_qualityup_2");
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            }
        }

        /// <summary>
        /// A retcode of 0 means success: the info view is closed, the attribute view is refreshed
        /// and the success panel opens with the stats captured before the request. Any other code
        /// shows a generic failure tip.
        /// </summary>
        private void RetUpBgquaRet(byte[] obj)
        {
            RetUpBgqua ret = ProtobufHelper.DeSerialize<RetUpBgqua>(obj);
            if (ret.retcode == 0)
            {
                View.HideInfoView();
                View.RefreshAttSubView();
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.LitreQualitySucceed, lqsModel);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_hero_smallquality_system");
            }
        }

        /// <summary>
        /// Slot click handlers follow the same pattern. An unlocked slot opens the quality info
        /// view for its type and selects only its own marker; a locked slot shows a tip instead.
        /// The click sound plays in both cases.
        /// </summary>
        private void DexterousHandler(GameObject obj)
        {
            if (heroData.heroInfoAll.hero.sensLevel > 0)
            {
                View.ShowQualityInfoView(QualityEnum.Dexterous);
                Image_dan_icon_str_select.SetActive(false);
                Image_dan_icon_int_select.SetActive(false);
                Image_dan_icon_wil_select.SetActive(false);
                Image_dan_icon_agi_select.SetActive(false);
                Image_dan_icon_con_select.SetActive(true);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_quality_3");
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        /// <summary>
        /// Handles clicks on the wil panel, which is driven by balanLevel and the Balance type.
        /// </summary>
        private void BalanceHandler(GameObject obj)
        {
            if (heroData.heroInfoAll.hero.balanLevel > 0)
            {
                View.ShowQualityInfoView(QualityEnum.Balance);
                Image_dan_icon_str_select.SetActive(false);
                Image_dan_icon_int_select.SetActive(false);
                Image_dan_icon_wil_select.SetActive(true);
                Image_dan_icon_agi_select.SetActive(false);
                Image_dan_icon_con_select.SetActive(false);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_quality_2");
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }


        /// <summary>
        /// Handles clicks on the agi panel, which is driven by agiLevel and the Agility type.
        /// </summary>
        private void AgilityHandler(GameObject obj)
        {
            if (heroData.heroInfoAll.hero.agiLevel > 0)
            {
                View.ShowQualityInfoView(QualityEnum.Agility);
                Image_dan_icon_str_select.SetActive(false);
                Image_dan_icon_int_select.SetActive(false);
                Image_dan_icon_wil_select.SetActive(false);
                Image_dan_icon_agi_select.SetActive(true);
                Image_dan_icon_con_select.SetActive(false);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_quality_1");
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        /// <summary>
        /// A locked int slot shows the same localized text as a locked str slot, not an
        /// "UI_quality" tip id.
        /// </summary>
        private void WisdomHandler(GameObject obj)
        {
            if (heroData.heroInfoAll.hero.inteLevel > 0)
            {
                View.ShowQualityInfoView(QualityEnum.Wisdom);
                Image_dan_icon_str_select.SetActive(false);
                Image_dan_icon_int_select.SetActive(true);
                Image_dan_icon_wil_select.SetActive(false);
                Image_dan_icon_agi_select.SetActive(false);
                Image_dan_icon_con_select.SetActive(false);
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_66"));
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        /// <summary>
        /// Unlike the other four handlers, this one plays the click sound only when the slot is
        /// unlocked.
        /// </summary>
        private void StrengthHandler(GameObject go)
        {
            if (heroData.heroInfoAll.hero.strLevel > 0)
            {
                View.ShowQualityInfoView(QualityEnum.Strength);

                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                Image_dan_icon_str_select.SetActive(true);
                Image_dan_icon_int_select.SetActive(false);
                Image_dan_icon_wil_select.SetActive(false);
                Image_dan_icon_agi_select.SetActive(false);
                Image_dan_icon_con_select.SetActive(false);
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_66"));
            }
        }

        /// <summary>
        /// Upgrades the hero with one request. It checks the function unlock, then the player level
        /// or VIP level, then decides locally whether any next step is reachable and affordable,
        /// and only then sends REQ_QUA_ONE_KEY. Input is blocked until the reply arrives.
        /// </summary>
        public void oneClickUpgrade()
        {
            SoundPlay.Instance.PlayEffectByID(56);
            string tip = string.Empty;
            // If the function is still locked, the tip text comes back through the out parameter
            // and is shown as is.
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JFighterDanCultivate, out tip))
            {
                AlertPup.Instance().Alert(tip);
                return;
            }
            CommonObj commonData = StaticData.GetData<CommonObj>(1);
            int lv = commonData.one_key_upgrade_level[2];  //英雄段位培养快捷培养解锁等级；
            int vipLvl = commonData.practice_op_vip_lvl; //快捷培养的VIP等级
            // The player passes by level alone, or, below that level, by reaching the VIP level.
            // For example, with lv 40 and vipLvl 5, a level-35 player with VIP 5 passes and one
            // with VIP 4 does not.
            bool isLevelEnough = (UserManager.Instance.UserInfo.level >= lv || (UserManager.Instance.UserInfo.level < lv && VipDataManager.Instance.VipLevel >= vipLvl));
            if (!isLevelEnough)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_284", lv, vipLvl);
                return;
            }
            // The current overall row, and each unlocked slot's current small row; a locked slot's
            // row stays null.
            QualityFameBigObj qfbobj = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId());
            QualityFameSmallObj qfsobjStr = null, qfsobjInt = null, qfsobjAgi = null, qfsobjWil = null, qfsobjCon = null;
            if (heroData.heroInfoAll.hero.strLevel > 0)
            {
                qfsobjStr = StaticData.GetData<QualityFameSmallObj>(heroData.GetStrengthId(-1));
            }
            if (heroData.heroInfoAll.hero.agiLevel > 0)
            {
                qfsobjAgi = StaticData.GetData<QualityFameSmallObj>(heroData.GetAgilityId(-1));
            }
            if (heroData.heroInfoAll.hero.balanLevel > 0)
            {
                qfsobjWil = StaticData.GetData<QualityFameSmallObj>(heroData.GetBalanceId(-1));
            }
            if (heroData.heroInfoAll.hero.inteLevel > 0)
            {
                qfsobjInt = StaticData.GetData<QualityFameSmallObj>(heroData.GetWisdomId(-1));
            }
            if (heroData.heroInfoAll.hero.sensLevel > 0)
            {
                qfsobjCon = StaticData.GetData<QualityFameSmallObj>(heroData.GetDexterousId(-1));
            }
            // Reports that everything is maxed only when the overall row and all five slot rows
            // are at lv_max. A locked slot leaves its row null, which makes this test false.
            if (qfbobj.lv_max
                && (qfsobjStr != null && qfsobjStr.lv_max)
                && (qfsobjAgi != null && qfsobjAgi.lv_max)
                && (qfsobjWil != null && qfsobjWil.lv_max)
                && (qfsobjInt != null && qfsobjInt.lv_max)
                && (qfsobjCon != null && qfsobjCon.lv_max)
                )
            {
                AlertPup.Instance().AlertOfTextID("one_key_upgrade_06");
                return;
            }
            // The array order here is str, int, agi, con, wil, which differs from the order of the
            // display blocks. The loop below replaces entries with next-step rows as it goes.
            QualityFameSmallObj[] qfsobjsUpper = new QualityFameSmallObj[] { qfsobjStr, qfsobjInt, qfsobjAgi, qfsobjCon, qfsobjWil };
            List<ItemData> usingItems = new List<ItemData>();
            // Only bag items of the Material big type with small type 2 are counted toward the
            // costs.
            usingItems.AddRange(BagManager.Instance.GetItemListByBigTypeAndSmallType(BagBigType.Material, 2));
            int gold = UserManager.Instance.UserInfo.gold;
            // If every unlocked slot already sits above the current overall rank, the target moves
            // to the next overall row by ID. This applies either when all five slots are unlocked,
            // or when exactly str, int and agi are unlocked and con and wil are locked.
            int curBigQualityLv = qfbobj.quality_lv;
            //都满足下一个大段位升级的话，大段位升级；
            if ((qfsobjStr != null && qfsobjInt != null && qfsobjAgi != null && qfsobjCon != null && qfsobjWil != null)
                        && qfsobjStr.quality_lv > curBigQualityLv && qfsobjInt.quality_lv > curBigQualityLv && qfsobjAgi.quality_lv > curBigQualityLv && qfsobjCon.quality_lv > curBigQualityLv && qfsobjWil.quality_lv > curBigQualityLv)
            {
                qfbobj = StaticData.GetData<QualityFameBigObj>(qfbobj.ID + 1);
            }
            else if ((qfsobjStr != null && qfsobjInt != null && qfsobjAgi != null && qfsobjCon == null && qfsobjWil == null)
                        && qfsobjStr.quality_lv > curBigQualityLv && qfsobjInt.quality_lv > curBigQualityLv && qfsobjAgi.quality_lv > curBigQualityLv)
            {
                qfbobj = StaticData.GetData<QualityFameBigObj>(qfbobj.ID + 1);
            }
            // only1 stays true when no slot has a next step the hero's level allows. only2 stays
            // true when none of those reachable steps is affordable.
            bool only1 = true;
            bool only2 = true;
            // Each slot is tested against the full gold and the full item list on its own. No cost
            // is deducted between slots, so only2 clears if any single step can be paid for.
            for (int i = 0; i < qfsobjsUpper.Length; i++)
            {
                // Only slots whose quality_lv equals the target overall row's quality_lv are
                // tested. For example, with a target of quality_lv 3, a slot at 3 is checked
                // through its row ID + 1, while a slot at 2 or 4 is skipped.
                if ((qfsobjsUpper[i] != null) && (qfsobjsUpper[i].quality_lv == qfbobj.quality_lv))
                {
                    qfsobjsUpper[i] = StaticData.GetData<QualityFameSmallObj>(qfsobjsUpper[i].ID + 1);
                    // The next row's need_lv is compared with the hero's level; a row that needs a
                    // higher level cannot count as reachable.
                    if (qfsobjsUpper[i].need_lv <= heroData.heroInfoAll.hero.level)
                    {
                        only1 = false;
                        //钱   道具；
                        if ((qfsobjsUpper[i].consume_gold <= gold) && CaculateCost(qfsobjsUpper[i], usingItems))
                        {
                            // Reached only when the step's gold cost is at most the player's gold
                            // and CaculateCost finds enough of every required item.
                            only2 = false;
                        }
                    }
                }
            }
            usingItems.Clear();
            // The "nothing to upgrade" tip is the same one used for the all-maxed case above; the
            // "cannot afford" tip is only shown once some step is reachable.
            if (only1)
            {
                AlertPup.Instance().AlertOfTextID("one_key_upgrade_06");
                return;
            }
            else if (only2)
            {
                AlertPup.Instance().AlertOfTextID("one_key_upgrade_07");
                return;
            }
            // From here on the request goes ahead. The info view is closed and the old stats and
            // quality id are saved, so retQuaOneKey can tell whether the overall rank changed.
            View.HideInfoView();
            lqsModel = new LitreQualitySucceedModel();
            lqsModel.heroData = heroData;
            lqsModel.OldAtk = heroData.FightPower;
            lqsModel.OldFirststrike = heroData.GetStaticAttributeShow(AttributeType.action_first);
            lqsModel.Oldgongjili = heroData.GetStaticAttributeShow(AttributeType.attack);
            lqsModel.Oldfangyuli = heroData.GetStaticAttributeShow(AttributeType.defence);
            lqsModel.Oldshengmingzhi = heroData.GetStaticAttributeShow(AttributeType.hp);
            lqsModel.Oldjinengdian = heroData.heroInfoAll.hero.skillpt;
            lqsModel.qualityid = heroData.GetQualityId();
            // Turns off UI raycasts under this key until the reply arrives. retQuaOneKey turns
            // them back on in both its success and failure branches.
            SuperGraphicRaycast.SetIsOpen(false, "reqQuaOneKey_waitforRet");
            ReqQuaOneKey quaOneKeyReq = new ReqQuaOneKey();
            quaOneKeyReq.heroid = heroData.heroInfoAll.hero.typeID;
            DOAService.Instance.CallRemote<ReqQuaOneKey>(Command.REQ_QUA_ONE_KEY, quaOneKeyReq, Command.RESP_QUA_ONE_KEY, retQuaOneKey);
        }

        /// <summary>
        /// Restores input whatever the result code. After a success it refreshes the attribute view
        /// and opens the success panel only if the overall quality id differs from the one saved
        /// before the request, so a one-key run that raised only slots shows no panel.
        /// </summary>
        void retQuaOneKey(byte[] msg)
        {
            RespQuaOneKey respQuaOneKey = ProtobufHelper.DeSerialize<RespQuaOneKey>(msg);
            if (respQuaOneKey.resp_code == 0)
            {
                SuperDebug.LogWarning("one key success");
                View.RefreshAttSubView();
                SuperGraphicRaycast.SetIsOpen(true, "reqQuaOneKey_waitforRet");
                // Compares against lqsModel.heroData, the same object captured before the request,
                // so this relies on that object reflecting the post-upgrade state by now.
                if (lqsModel.qualityid != lqsModel.heroData.GetQualityId())
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.LitreQualitySucceed, lqsModel);
                }
            }
            else
            {
                SuperDebug.LogWarning("one key fail");
                SuperGraphicRaycast.SetIsOpen(true, "reqQuaOneKey_waitforRet");
            }
        }

        /// <summary>
        /// Returns true only when every required item id is present in the list and no matching
        /// entry holds fewer than the required count. An empty requirement dictionary returns true.
        /// Entries with the same id are checked one by one, not added together; for example, stacks
        /// of 3 and 4 against a need of 5 both fail.
        /// </summary>
        bool CaculateCost(QualityFameSmallObj qfsObj, List<ItemData> itemsDatas)
        {
            //道具
            Dictionary<int, int> consumeItemUse = qfsObj.consume_item_use;
            foreach (KeyValuePair<int, int> data in consumeItemUse)
            {
                bool haveItemInBag = false;
                // Scans the whole list for each required id, so a missing id is detected only
                // after the loop ends.
                for (int i = 0; i < itemsDatas.Count; i++)
                {
                    if (itemsDatas[i].itemid == data.Key)
                    {
                        haveItemInBag = true;
                        // Any single matching entry that is short ends the whole check at once.
                        if (itemsDatas[i].num < data.Value)
                        {
                            return false;
                        }
                    }
                }
                // No entry with this id was found, so this step cannot be paid for.
                if (!haveItemInBag)
                {
                    return false;
                }
            }
            // Every required item was found in sufficient quantity.
            return true;
        }
    }
}
