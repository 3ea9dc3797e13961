/*
 * Shows the possible rewards of a draw pool in two tabs, one for items and one for heroes. Open
 * picks the starting tab from the pool's big type. Open and both tab buttons go through
 * ShowClickBtn, which swaps the selected and normal button images and the visible content root.
 * The item tab feeds the gold or diamond item list from DrawCardDataManager into a SuperList. The
 * hero tab builds one row per non-empty hero group on its first display and afterwards refreshes
 * those rows in place.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.info.data;
using game.common.ui.events;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace jalvonia.game.modules.DrawCard
{
    public class UIDrawCardResView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("btn_tabs2")]
        private GameObject _itemAwardBtnRoot;

        [UIChild("btn_tabs1")]
        private GameObject _heroAwradBtnRoot;

        [UIChild("Panel_djjl")]
        private GameObject _itemContentRoot;

        [UIChild("Panel_gdj")]
        private GameObject _heroContentRoot;

        [UIChild("Content")]
        private SuperList _itemContentSuperList;

        [UIChild("Image_normal_2")]
        private GameObject _itemBtnUnClick;

        [UIChild("Image_select_2")]
        private GameObject _itemBtnClick;

        [UIChild("Image_normal_1")]
        private GameObject _heroBtnUnClick;

        [UIChild("Image_select_1")]
        private GameObject _heroBtnClick;

        [UIChild("btn_close")]
        private GameObject _closeBtn;

        [UIChild("HeroContent")]
        private GameObject _heroContent;

        [UIChild("Panel_frame_cell")]
        private GameObject Panel_frame_cell;

        [UIChild("ScrollView")]
        private ScrollRect _diaHeroScrollRect;

        private DrawCardAwardType _curDrawType;
        private DrawCardListModel _model;

        /// <summary>
        /// Rows built on the first hero-tab display, in dictionary enumeration order; later
        /// refreshes index into this list by position.
        /// </summary>
        private List<UIDrawDiaItem> _diaHeroItem = new List<UIDrawDiaItem>();

        private Dictionary<int, List<int>> _diaHeroDic;
        /// <summary>
        /// Reset only in Awake, so later opens of the same instance refresh the existing rows
        /// instead of building new ones.
        /// </summary>
        private bool _isFirst = true;


        public UIDrawCardResView() : base() { }


        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(_itemAwardBtnRoot).onClick = new Action<GameObject>(OnItemBtnClick);
            UIEventListener.Get(_heroAwradBtnRoot).onClick = new Action<GameObject>(OnHeroBtnClick);
            UIEventListener.Get(_closeBtn).onClick = new Action<GameObject>(OnCloseBtnClick);
            _isFirst = true;
        }

        private void Start()
        {
            Panel_frame_cell.SetActive(false);
        }



        void Update()
        {

        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            _model = model as DrawCardListModel;

            // Diammond pools open on the hero tab, and every other type opens on the item tab.
            if (_model.bigType == DrawCardBigType.Diammond)
            {
                _curDrawType = DrawCardAwardType.hero;
            }
            else
            {
                _curDrawType = DrawCardAwardType.Item;
            }
            InitView();
            base.Open(model);
        }

        private void InitView()
        {
            ShowClickBtn(_curDrawType);

        }


        private void OnItemBtnClick(GameObject go)
        {
            // Clicking the tab already shown does nothing, so no sound plays and nothing is
            // reloaded.
            if (_curDrawType == DrawCardAwardType.Item)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(5);
            _curDrawType = DrawCardAwardType.Item;
            ShowClickBtn(_curDrawType);

        }



        private void OnHeroBtnClick(GameObject go)
        {
            if (_curDrawType == DrawCardAwardType.hero)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(5);
            _curDrawType = DrawCardAwardType.hero;
            ShowClickBtn(_curDrawType);
        }

        private void OnCloseBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.drawCardRes);
        }

        private void ShowClickBtn(DrawCardAwardType type)
        {
            if (type == DrawCardAwardType.Item)
            {       //道具
                _itemBtnClick.SetActive(true);
                _itemBtnUnClick.SetActive(false);
                _heroBtnClick.SetActive(false);
                _heroBtnUnClick.SetActive(true);
                _itemContentRoot.SetActive(true);
                _heroContentRoot.SetActive(false);
                // Gold pools hide the hero tab button and list gold items; other pools keep the
                // button and list diamond items.
                if (_model.bigType == DrawCardBigType.Gold)
                {
                    _heroAwradBtnRoot.SetActive(false);
                    _itemContentSuperList.SetData<ItemData>(DrawCardDataManager.Instance.GoldItemList);
                }
                else
                {
                    _heroAwradBtnRoot.SetActive(true);
                    _itemContentSuperList.SetData<ItemData>(DrawCardDataManager.Instance.DiaItemlist);
                }
            }
            else
            {          //英雄
                _itemBtnClick.SetActive(false);
                _itemBtnUnClick.SetActive(true);
                _heroBtnClick.SetActive(true);
                _heroBtnUnClick.SetActive(false);
                _itemContentRoot.SetActive(false);
                _heroContentRoot.SetActive(true);
                _heroAwradBtnRoot.SetActive(true);
                // First display: one prefab row for each group with at least one entry, parented
                // under _heroContent.
                if (_isFirst)
                {
                    _isFirst = false;
                    _diaHeroDic = DrawCardDataManager.Instance.DiaHeroDic;

                    foreach (var item in _diaHeroDic)
                    {
                        if (item.Value.Count > 0)
                        {
                            GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIDiammondHeroItemNew.prefab");
                            UIDrawDiaItem diaitem = go.GetComponent<UIDrawDiaItem>();
                            diaitem.InteView(item.Key, item.Value);
                            go.transform.SetParent(_heroContent.transform, false);
                            _diaHeroItem.Add(diaitem);
                        }
                    }
                }
                else
                {
                    // Later displays scroll back to the top and update rows by position, which
                    // needs the non-empty groups in the same order and no more of them than on the
                    // first display.
                    int index = 0;
                    _diaHeroScrollRect.verticalNormalizedPosition = 1;
                    _diaHeroDic = DrawCardDataManager.Instance.DiaHeroDic;
                    foreach (var item in _diaHeroDic)
                    {
                        if (item.Value.Count > 0)
                        {
                            _diaHeroItem[index].UpdataItem(item.Key, item.Value);
                            index++;
                        }
                    }
                }

            }
        }
    }
}
