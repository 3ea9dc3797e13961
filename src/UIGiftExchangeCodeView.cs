/*
 * Lets the player type a redemption code and exchange it with the server for items. Awake wires
 * the buttons and copies the field's text into m_InputStr only when editing ends. The confirm
 * handler checks that string, sends it in a reqUseActcode request and registers ResUseExchangeCode
 * for the reply. On success the view closes itself and, at the end of the frame, opens the
 * acquire-goods panel listing the returned items. On a rejected format or a nonzero server code it
 * shows an alert and clears the input.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.network;
using MsgPb;
using jalvonia.game.common.manager;
using game.modules;
using UnityEngine.UI;


    public partial class UIGiftExchangeCodeView : ViewBase
    {
        #region 成员变量

        [UIChild("Panel_exchange")]
        private InputField m_InputCode;

        [UIChild("btn_qd")]
        private Button m_ConfirmBtn;

        [UIChild("btn_qx")]
        private Button m_CancelBtn;

        [UIChild("Btn_close")]
        private Button m_CloseBtn;

        /// <summary>
        /// Holds the last text committed by the field's end-edit event; this string, not the
        /// field's live text, is what gets validated and sent.
        /// </summary>
        private string m_InputStr = string.Empty;

        #endregion

        #region 生命周期方法

        private void Awake()
        {
            this.InitAllChildren();
            m_ConfirmBtn.onClick.AddListener(OnBtnConfirmClicked);
            m_CancelBtn.onClick.AddListener(OnBtnCancelClicked);
            m_CloseBtn.onClick.AddListener(OnBtnCancelClicked);

            m_InputCode.onEndEdit.AddListener(OnInputCompleted);
        }

        public override void Open(PanelModelBase model)
        {
            // Clearing before base.Open means a reopened panel never shows or resubmits the
            // previous code.
            ResetInput();
            base.Open(model);
        }

        public override void Back()
        {
            base.Back();
        }

        #endregion

        #region 私有方法

        private bool CheckInput()
        {
            // Accepts digits and uppercase letters only, so "AB12" passes and "ab12" fails; the *
            // quantifier also lets an empty string pass.
            var regex = new Regex("^[0-9A-Z]*$");
            if (!regex.IsMatch(m_InputStr))
            {
                return false;
            }

            return true;
        }

        private void ResetInput()
        {
            m_InputCode.text = string.Empty;
            m_InputStr = string.Empty;
        }

        #endregion

        #region 事件委托

        private void OnBtnConfirmClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (!CheckInput())
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_190");
                ResetInput();
                return;
            }

            reqUseActcode msg = new reqUseActcode();
            msg.code = m_InputStr;
            // The reply is handled by ResUseExchangeCode; nothing is reset here, so m_InputStr
            // still holds the sent code when a successful reply is counted.
            DOAService.Instance.CallRemote(Command.REQ_USEACTCODE, msg, 
                                           Command.RET_USEACTCODE,ResUseExchangeCode);
        }

        private void ResUseExchangeCode(byte[] data)
        {
            retUseActcode msg = jalvonia.game.common.network.ProtobufHelper.DeSerialize<retUseActcode>(data);
            int retCode = msg.retcode;
            // 兑换失败
            if (retCode != 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_190");
                ResetInput();
                return;
            }
            
            game.modules.phpcount.PhpCountManager.Instance.ReedomCodeCount(m_InputStr);
            Back();
            // Started after Back, so the items panel is requested once this view has been asked to
            // close; the item list comes straight from the reply.
            StartCoroutineManager.Start(OpenGetItemsUI(msg.items));
        }
        
        private System.Collections.IEnumerator OpenGetItemsUI(List<ItemStruct> items)
        {
            // Delays by one end-of-frame, so the panel opens after the Back() call made in the
            // same frame has been processed.
            yield return utils.Yielders.EndOfFrame;
            var dataList = new System.Collections.Generic.List<game.common.info.data.ItemData>();
            for (int idx = 0; idx < items.Count; ++idx)
            {
                // Each reply entry becomes one ItemData of id and count, in reply order; an empty
                // list still opens the panel.
                dataList.Add(new game.common.info.data.ItemData(items[idx].item_id, items[idx].num));
            }
                
            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            model.itemList = dataList;
            model.dataType = DataType.ITEM;
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, model);
        }

        private void OnBtnCancelClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnInputCompleted(string content)
        {
            m_InputStr = content;
        }

        #endregion
    }
