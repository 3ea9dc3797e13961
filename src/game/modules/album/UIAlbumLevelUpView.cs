/*
 * Drives the breakthrough popup for the album currently held by AlbumManager. Open reads that
 * album's info and fills either the max-quality panel or a before/after comparison with its item
 * and gold cost. The level-up button checks gold and items locally before asking AlbumManager for
 * the upgrade. The "RefreshLevelUpView" bus event then reloads the info and either redraws at once
 * or plays the breakthrough animations, which redraw on "end" and restore input on "effectEnd".
 */
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.ui.events;
using game.modules.hero;
using game.modules.share;
using game.modules.Shop;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.album
{
    public class UIAlbumLevelUpView : ViewBase
    {
        [UIChild("oldItem")]
        private UIAlbumItem _oldItem;
        [UIChild("oldName")]
        private Text _oldAlbumLevel;
        [UIChild("oldGrade")]
        private Text _oldGrade;
        [UIChild("newItem")]
        private UIAlbumItem _newItem;
        [UIChild("newName")]
        private Text _newAlbumLevel;
        [UIChild("newGrade")]
        private Text _newGrade;
        [UIChild("UIGoodsPrefabNew")]
        private UIItem _needItem;
        [UIChild("Text_album_num1")]
        private Text _needCoin;
        [UIChild("Btn_tp")]
        private GameObject _levelUpBtn;
        [UIChild("btn_close")]
        private GameObject _closeBtn;

        [UIChild("Panel_nr1")]
        private GameObject _noFullObj;
        [UIChild("Panel_nr2")]
        private GameObject _fullObj;

        [UIChild("Image_dj")]
        private PointerClickComponent _itemClick;

        [UIChild("maxItem")]
        private UIAlbumItem _maxItem;
        [UIChild("maxName")]
        private Text _maxAlbumLevel;

        [UIChild("eff_UIAlbumBreakthrough_xctp")]
        private Animator _anim;
        [UIChild("eff_UIAlbumBreakthrough_tpcg")]
        private Animator _levelUpEffect;

        [UIChild("maxGrade")]
        private Text _maxGrade;

        /// <summary>
        /// This is a snapshot of AlbumManager.CurAlbumInfo, taken by InitData on Open and on each
        /// bus refresh.
        /// </summary>
        private MsgPb.AlbumInfo _albumInfo;

        /// <summary>
        /// This holds the config for the current quality. album_quality_item holds the item
        /// template ID at 0 and the needed count at 1, and album_quality_coin holds the gold cost
        /// at 1. The cost display, the gold and item checks and the item click all read it.
        /// </summary>
        private AlbumQualityObj oldAlbumQualityObj;
        private AlbumObj oldAlbumObj;

        private AlbumQualityObj newAlbumQualityObj;
        private AlbumObj newAlbumObj;

        // Use this for initialization
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            UIEventListener.Get(_levelUpBtn).onClick = OnLevelUpBtnClick;
            UIEventListener.Get(_closeBtn).onClick = OnClose;

            EventBus.Instance.Add("GOLD_RESOURCE_CHANGE", UpdateCoinColor);
            EventBus.Instance.Add("RefreshLevelUpView", RefreshLevelUpView);
            // _anim's "end" reaches the SuperEvent overload of RefreshLevelUpView, which only
            // redraws; the bus event of the same name reaches the SimpleEvent overload.
            SuperFunction.Instance.AddEventListener(_anim.gameObject, "end", RefreshLevelUpView);
            SuperFunction.Instance.AddEventListener(_levelUpEffect.gameObject, "effectEnd", LevelUpOver);
        }

        private void Start()
        {

        }

        private void Update()
        {

        }

        public override void Open(PanelModelBase model)
        {
            // InitData must run before InitView, which reads _albumInfo.
            InitData();
            InitView();
            base.Open(model);
        }

        public override void Close()
        {
            // The cached config is dropped on close and InitView fills it again on the next Open.
            oldAlbumQualityObj = null;
            oldAlbumObj = null;
            newAlbumQualityObj = null;
            newAlbumObj = null;
            base.Close();
        }

        private void InitData()
        {
            _albumInfo = AlbumManager.Instance.CurAlbumInfo;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitView()
        {
            // At quality 25 only the max panel shows, with no cost and no next level. Any other
            // quality shows the current and next level together with the cost.
            if (_albumInfo.quality == 25)
            {
                _noFullObj.SetActive(false);
                _fullObj.SetActive(true);
                oldAlbumObj = StaticData.GetData<AlbumObj>(_albumInfo.id);
                oldAlbumQualityObj = AlbumManager.Instance.GetQuailtyObj(_albumInfo.id, _albumInfo.quality);
                _maxItem.SetData(_albumInfo.id, _albumInfo.quality);
                _maxAlbumLevel.text = TextCsv.Load("UI_album_shorthand_0" + oldAlbumObj.album_type) + "+" + oldAlbumQualityObj.album_quality_star;
                _maxAlbumLevel.color = HeroCommon.GetQualityColor(oldAlbumQualityObj.album_colour);
                _maxGrade.text = TextCsv.Load("UI_album_all_score2", oldAlbumQualityObj.album_quality_value);                   
            }
            else
            {
                // The red-dot index is the album ID's last decimal digit minus one; ID 1023 gives
                // 3-1=2.
                bool state = AlbumManager.Instance.GetOneAlbumBreakRedDot(_albumInfo.id % 10 - 1);
                RedDotCreater.Instance.SetRedDotState(state, _levelUpBtn, RedPosition.Top_Right, RedDotType.NormalRed);

                _noFullObj.SetActive(true);
                _fullObj.SetActive(false);
                oldAlbumObj = StaticData.GetData<AlbumObj>(_albumInfo.id);
                oldAlbumQualityObj = AlbumManager.Instance.GetQuailtyObj(_albumInfo.id, _albumInfo.quality);

                _oldItem.SetData(_albumInfo.id, _albumInfo.quality);
                _oldAlbumLevel.color = HeroCommon.GetQualityColor(oldAlbumQualityObj.album_colour);              
                _oldGrade.text = TextCsv.Load("UI_album_all_score2", oldAlbumQualityObj.album_quality_value);

                // Above quality 1, "+" and album_quality_star are appended to the album type
                // shorthand; at quality 1 the shorthand shows alone.
                if (_albumInfo.quality>1)
                {
                    _oldAlbumLevel.text = TextCsv.Load("UI_album_shorthand_0" + oldAlbumObj.album_type) + "+" + oldAlbumQualityObj.album_quality_star;
                }
                else
                {
                    _oldAlbumLevel.text = TextCsv.Load("UI_album_shorthand_0" + oldAlbumObj.album_type);
                }

                // The next level is read from the quality one above, so this branch compares the
                // current quality with current+1.
                newAlbumQualityObj = AlbumManager.Instance.GetQuailtyObj(_albumInfo.id, _albumInfo.quality + 1);
                newAlbumObj = StaticData.GetData<AlbumObj>(_albumInfo.id);

                _newItem.SetData(_albumInfo.id, _albumInfo.quality + 1);
                _newAlbumLevel.color = HeroCommon.GetQualityColor(newAlbumQualityObj.album_colour);
                _newGrade.text = TextCsv.Load("UI_album_all_score2", newAlbumQualityObj.album_quality_value);

                if (_albumInfo.quality +1> 1)
                {
                    _newAlbumLevel.text = TextCsv.Load("UI_album_shorthand_0" + newAlbumObj.album_type) + "+" + newAlbumQualityObj.album_quality_star;
                }
                else
                {
                    _newAlbumLevel.text = TextCsv.Load("UI_album_shorthand_0" + newAlbumObj.album_type);
                }

                ItemData itemData = BagManager.Instance.GetItemDataByTid(oldAlbumQualityObj.album_quality_item[0]);
                // A new ItemData carries the owned count from the bag plus needNum from config, so
                // the cost cell shows owned against needed while needNum is set only on this copy.
                ItemData itemNeed = new ItemData(itemData.itemObj.ID, itemData.num);
                itemNeed.needNum = oldAlbumQualityObj.album_quality_item[1];
                _needItem.SetItemInfo(itemNeed);
                _needCoin.text = oldAlbumQualityObj.album_quality_coin[1].ToString();

                // Gold at or above the cost shows white and below it shows red; UpdateCoinColor
                // repeats this test whenever gold changes.
                if (UserManager.Instance.UserInfo.gold >= oldAlbumQualityObj.album_quality_coin[1])
                {
                    _needCoin.color = ColorConst.TextQualityWhite;
                }
                else
                {
                    _needCoin.color = ColorConst.LackRed;
                }
            }

            // Clearing before assigning leaves one handler even though InitView runs on every Open
            // and refresh. The lambda reads oldAlbumQualityObj when clicked, so it follows the
            // latest quality.
            _itemClick.OnClick = null;
            _itemClick.OnClick = (GameObject go) =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                UIResourceJumpManager.Instance.OpenResourceJumpView(oldAlbumQualityObj.album_quality_item[0], 0, oldAlbumQualityObj.album_quality_item[1], null);
            };
        }

        /// <summary>
        /// 更新金币数量颜色
        /// </summary>
        private void UpdateCoinColor(SimpleEvent se)
        {
            // This acts only while the view's State is 1. The handler stays registered after
            // Close, when oldAlbumQualityObj is null.
            if (ModuleVoAssemble.albumLevelUpView.State == 1)
            {
                if (UserManager.Instance.UserInfo.gold >= oldAlbumQualityObj.album_quality_coin[1])
                {
                    _needCoin.color = ColorConst.TextQualityWhite;
                }
                else
                {
                    _needCoin.color = ColorConst.LackRed;
                }
                bool state = AlbumManager.Instance.GetOneAlbumBreakRedDot(_albumInfo.id % 10 - 1);
                RedDotCreater.Instance.SetRedDotState(state, _levelUpBtn, RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }

        private void RefreshLevelUpView(SimpleEvent se)
        {
            InitData();
            // At quality 25 or more the view redraws at once with no animation. Otherwise
            // raycasting is switched off, both breakthrough animations start, and the redraw waits
            // for _anim's "end" event. Input returns only in LevelUpOver, on the effect's
            // "effectEnd".
            if (_albumInfo.quality>= 25)
            {                
                InitView();
            }
            else
            {
                SuperGraphicRaycast.SetIsOpen(false, "UIAlbumLevelUpView->RefreshLevelUpView");
                SuperRaycast.SetIsOpen(false, "UIAlbumLevelUpView->RefreshLevelUpView");
                _anim.SetTrigger("show");
                _levelUpEffect.SetTrigger("show");
                SoundPlay.Instance.PlayEffectByID(56);
            }
        }

        private void RefreshLevelUpView(SuperEvent se)
        {
            InitView();        
        }

        private void LevelUpOver(SuperEvent se)
        {
            SuperGraphicRaycast.SetIsOpen(true, "UIAlbumLevelUpView->LevelUpOver");
            SuperRaycast.SetIsOpen(true, "UIAlbumLevelUpView->LevelUpOver");
        }


        /// <summary>
        /// 按钮点击回调
        /// </summary>
        /// <param name="go"></param>
        private void OnLevelUpBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Gold is checked first, then items, and either shortage stops here with a prompt. A
            // sent request redraws later through the "RefreshLevelUpView" bus event.
            if (UserManager.Instance.UserInfo.gold < oldAlbumQualityObj.album_quality_coin[1])
            {
                ShopTool.DoubleConfirmOpenAddGold();
                return;
            }

            ItemData itemData = BagManager.Instance.GetItemDataByTid(oldAlbumQualityObj.album_quality_item[0]);
            if (itemData.num < oldAlbumQualityObj.album_quality_item[1])
            {
                AlertPup.Instance().AlertOfTextID("Tips_hero_skillup_lack_point3");
                return;
            }

            AlbumManager.Instance.ReqUpGradeAlbum();
        }

        private void OnClose(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.albumLevelUpView);
        }
    }
}
