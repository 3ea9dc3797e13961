/*
 * Popup for one chest on the beach festival box track. Awake builds a goods-icon prefab under each
 * award slot. Open stores the BeachFestivalAwardModel built by BeachFestivalBoxItem, and SetData
 * fills the cycle text, the item icons and a claim button whose look and click handler depend on
 * BoxState. Claiming sends a request with the box index. On success the view broadcasts a
 * box-refresh event, closes itself and opens the acquired-goods panel with the returned items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalvonia.game.common.ui;
using UI = UnityEngine.UI;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.modules.operateactivity.oabeachfestival.model;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using game.modules.operateactivity.oabeachestival;
using jalvonia.game.common.network;
using MsgPb;
using game.data;
using game.common.info.data;
using Assets.Scripts.lib.eventBus;
using game.modules.battle;
using Assets.Scripts.utils;
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalAwardView : ViewBase
    {
        [UIChild("Button_starlevel_close")]
        GameObject _closeButton;
        [UIChild("Text_nr")]
        UI.Text _circleNumText;
        [UIList("Image_jl_0", 1, 5)]
        List<Transform> _awardTransforms;
        [UIChild("Button_lq")]
        GameObject _getAwardBtn;
        [UIChild("Text_lq")]
        UI.Text _getText;

        /// <summary>
        /// One item head per award slot, in the same order as _awardTransforms, so index i in both
        /// lists is the same slot.
        /// </summary>
        private List<UIItemHead> _itemList = new List<UIItemHead>();
        private BeachFestivalAwardModel _model;


        public BeachFestivalAwardView()
        {

        }

        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(_closeButton).onClick = onCloseBtnClick;
            // The icons are built once per view instance, so reopening the view reuses them
            // instead of creating more.
            for (int i=0;i<_awardTransforms.Count;i++)
            {
                GameObject itemGameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", null, true);
                itemGameObject.transform.SetParent(_awardTransforms[i],false);
                _itemList.Add(itemGameObject.AddComponent<UIItemHead>());
            }
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _model = model as BeachFestivalAwardModel;
            SetData();
        }

        private void SetData()
        {
            _circleNumText.text = TextCsv.Load("Localize_Text_Manual_Replace_100", _model.CycleNum.ToString());

            // Slots past the item count are hidden; e.g. with three items, slots 0 to 2 show and
            // the rest are turned off.
            for (int i=0;i<_awardTransforms.Count;i++)
            {
                if (i < _model.ItemDatas.Count)
                {
                    _awardTransforms[i].gameObject.SetActive(true);
                    _itemList[i].SetItemInfo(_model.ItemDatas[i], true, true);
                }
                else
                {
                    _awardTransforms[i].gameObject.SetActive(false);
                }
            }

            // BoxState 0 shows a disabled button with the same text as state 1, state 1 shows an
            // active button, and any other value shows a disabled button with different text.
            // Handlers are set to null in the disabled cases so that a handler from an earlier
            // opening in state 1 does not stay attached.
            if (_model.BoxState == 0)
            {
                TextureUtil.SetImageWithPng(_getAwardBtn,"btn4_disable", GameUIPath.Button);
                _getText.text = TextCsv.Load("Localize_Text_Tool_246");

                _getAwardBtn.SetActive(true);
                UIEventListener.Get(_getAwardBtn).onClick = null;
            }
            else if (_model.BoxState == 1)
            {
                TextureUtil.SetImageWithPng(_getAwardBtn, "btn4_normal", GameUIPath.Button);
                _getText.text = TextCsv.Load("Localize_Text_Tool_246");

                _getAwardBtn.SetActive(true);
                UIEventListener.Get(_getAwardBtn).onClick = onGetAwardClick;
            }
            else
            {
                TextureUtil.SetImageWithPng(_getAwardBtn, "btn4_disable", GameUIPath.Button);
                _getText.text = TextCsv.Load("Localize_Text_Tool_252");

                _getAwardBtn.SetActive(true);
                UIEventListener.Get(_getAwardBtn).onClick = null;
            }
        }

        void onCloseBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        void onGetAwardClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Runs when the server replies. A non-OK code does nothing and leaves the popup open.
            Action<RetDynamicActivityGetAward> awardBack = (data) =>
            {
                if (data.ret_code == (int)ErrorCode.OK)
                {
                    UIAcquireGoodsModel acquireGoodsModel = new UIAcquireGoodsModel();
                    List<game.common.info.data.ItemData> itemList = new List<game.common.info.data.ItemData>();
                    // Each server award entry becomes an ItemData of item id and count for the
                    // acquired-goods panel.
                    for (int i = 0; i < data.award.item_awards.Count; i++)
                    {
                        itemList.Add(new game.common.info.data.ItemData(data.award.item_awards[i].item_id, data.award.item_awards[i].num));
                    }
                    acquireGoodsModel.dataType = DataType.ITEM;
                    acquireGoodsModel.itemList = itemList;

                    // Carries the box index so listeners can update the matching chest; _model is
                    // read when the reply arrives, not when the click happens.
                    SimpleEvent refreshBoxEvent = new SimpleEvent(BeachFestivalConst.BEACH_GETAWARDVIEW_REFRESHBOX);
                    refreshBoxEvent.data = new object[] { _model.Index };
                    EventBus.Instance.Dispatch(refreshBoxEvent);

                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.BeachFestivalAwardView);
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, acquireGoodsModel);
                }
            };

            BeachFestivalManager.Instance.ReqGetBoxAward(DynamicActivityId.DynamicActivity_BeachLife, _model.Index, awardBack);
        }

    }
}
