/*
 * Popup listing items that can be opened, with a close icon and two buttons. The close icon and
 * the Zbkq button run the caller's callback and go back. The Yjkq button sends one use-item
 * request covering every listed item by uid. On success, the gained items are shown in the
 * acquire-goods panel, and this popup runs the callback and goes back only after that panel
 * closes. Failures log an error, show an alert and leave the popup open.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using System;
using Assets.Scripts.game.common.ui;

namespace game.modules.firstly
{
    public class UIFirstlyOpenItemsPopup : ViewBase
    {
        [UIChild("Iamge_close")]
        private GameObject m_CloseBtn;
        
        [UIChild("Button_zbkq")]
        private Button m_ZbkqBtn;
        
        [UIChild("Button_yjkq")]
        private Button m_YjkqBtn;
        
        [UIChild("SuperList_goods")]
        private SuperList m_SuperList;

        [UIChild("Panel_goods_model")]
        private GameObject m_ItemObj;

        private Action m_CallBack;

        private FirstlyOpenItemsModel m_ModelData;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_CloseBtn).onClick = OnCloseBtnClicked;
            m_ZbkqBtn.onClick.AddListener(OnZbkqBtnClicked);
            m_YjkqBtn.onClick.AddListener(OnYjkqBtnClicked);
            // The goods model object is hidden on wake; list cells activate themselves when they
            // receive data.
            m_ItemObj.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            m_ModelData = model as FirstlyOpenItemsModel;
            InitView();
            base.Open(model);
        }

        private void InitView()
        {
            // The callback is cached here, so later handlers call the one from the most recent
            // Open.
            m_CallBack = m_ModelData.CallBack;
            m_SuperList.SetData(m_ModelData.ItemList);
        }

        private void OnCloseBtnClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            if (m_CallBack != null)
            {
                m_CallBack();
            }
            Back();
        }

        private void OnZbkqBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            if (m_CallBack != null)
            {
                m_CallBack();
            }
            Back();
        }

        private void OnYjkqBtnClicked()
        {
            ReqUseItem msg = new ReqUseItem();
            // Each entry names an item by uid with its full listed count, and use_uid is true.
            // This differs from the experience slot, which sends an item id with use_uid false.
            for (int i = 0; i < m_ModelData.ItemList.Count; i++)
            {
                Iteminfo _item = new Iteminfo();
                _item.uid = m_ModelData.ItemList[i].uid;
                _item.num = m_ModelData.ItemList[i].num;
                msg.item_info.Add(_item);
            }
            msg.use_uid = true;
            DOAService.Instance.CallRemote(Command.REQ_USEITEM, msg, Command.RET_USEITEM, (bytes) => {
                
                RetUseItem _ret = ProtobufHelper.DeSerialize<RetUseItem>(bytes);
                // A reply that cannot be read logs an error and leaves the popup open.
                if (_ret == null)
                {
                    SuperDebug.LogError("error use item callback : obj = null");
                    return;
                }

                switch (_ret.retcode)
                {
                    case (int)RetCode.RET_OK:
                        {
                            List<game.common.info.data.ItemData> _list = new System.Collections.Generic.List<game.common.info.data.ItemData>();
                            // Every newly added item is shown, but changed stacks are shown only
                            // when they grew. For example, a change of +5 is listed, while a
                            // change of -2 for a consumed stack is not.
                            for (int i = 0; i < _ret.use_chg.add_item.Count; i++)
                            {
                                var _itemData = new game.common.info.data.ItemData(_ret.use_chg.add_item[i].item.itemid, _ret.use_chg.add_item[i].item.num);
                                _list.Add(_itemData);
                            }
                            for (int i = 0; i < _ret.use_chg.chg_item.Count; i++)
                            {
                                if (_ret.use_chg.chg_item[i].num_chg > 0)//只有获得的数据需要播放
                                {
                                    var _itemData = new game.common.info.data.ItemData(_ret.use_chg.chg_item[i].itemid, _ret.use_chg.chg_item[i].num_chg);
                                    _list.Add(_itemData);
                                }
                            }
                            UIAcquireGoodsModel _model = new UIAcquireGoodsModel();
                            _model.itemList = _list;
                            _model.dataType = DataType.ITEM;
                            // On success, the popup closes only through this handler, once the
                            // acquire-goods panel is dismissed.
                            _model.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelClosed;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, _model);
                            break;
                        }

      
                    // Both failure branches show the same alert text and keep the popup open.
                    case (int)RetCode.RET_FAIL:
                        SuperDebug.LogError("error use item callback : failed");
                        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_42"));
                        break;

                    default:
                        SuperDebug.LogError("error use item callback : type of retcode not found:" + _ret.retcode);
                        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_42"));
                        break;
                }

            });
        }

        private void OnAcquireGoodsPanelClosed(UIAcquireGoodsModel self)
        {
            // Unsubscribing first keeps this handler from staying attached to the model.
            self.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelClosed;
            StartCoroutineManager.Start(CloseSelf());
        }

        private IEnumerator CloseSelf()
        {
            // The callback and Back wait for one end-of-frame yield, so they run after the
            // acquire-goods close event has returned.
            yield return utils.Yielders.EndOfFrame;
            if (m_CallBack != null)
            {
                m_CallBack();
            }
            Back();
        }
    }
}
