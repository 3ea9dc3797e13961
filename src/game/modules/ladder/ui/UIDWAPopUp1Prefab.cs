/*
 * Shows a general popup. Open copies the caption, the visibility of the two buttons and an
 * optional OK callback from a LadderPanelModel. OK closes the popup and then runs the callback.
 * The close and cancel buttons only close it.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    /// <summary>
    /// 普通提示弹窗(弹窗 中间 蓝色按钮)
    /// </summary>
    public class UIDWAPopUp1Prefab : ViewBase
    {
        [UIChildAttribute("Text_caption")]
        public Text mTxtText_caption;
        [UIChildAttribute("Text_qd")]
        public Text mTxtText_qd;
        [UIChildAttribute("Text_qx")]
        public Text mTxtText_qx;

        [UIChildAttribute("btn_close")]
        public Button mBtnbtn_close;
        [UIChildAttribute("btn_qd_cz")]
        public Button mBtnbtn_qd_cz;
        [UIChildAttribute("btn_qx")]
        public Button mBtnbtn_qx;

        System.Action mOkCallback;

        public UIDWAPopUp1Prefab()
        {
        }

        /// <summary>
        /// Subscribers and the model's callback share the single mOkCallback delegate.
        /// </summary>
        public event System.Action OnClickOk
        {
            add
            {
                mOkCallback += value;
            }
            remove
            {
                mOkCallback -= value;
            }
        }

        void Awake()
        {
            this.InitAllChildren();

            // The close and cancel buttons both lead to OnCancel.
            UIEventListener.Get(mBtnbtn_close.gameObject).onClick += OnCancel;
            UIEventListener.Get(mBtnbtn_qd_cz.gameObject).onClick += OnOK;
            UIEventListener.Get(mBtnbtn_qx.gameObject).onClick += OnCancel;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            var m = model as LadderPanelModel;
            if (m != null)
            {
                if (m.Callback != null)
                {
                    // The model's callback replaces any handlers added through OnClickOk. A null
                    // callback keeps the existing ones, including those from an earlier opening,
                    // since nothing clears them.
                    mOkCallback = m.Callback;
                }

                mTxtText_caption.text = m.content;

                mBtnbtn_qd_cz.gameObject.SetActive(m.ShowOK);
                mBtnbtn_qx.gameObject.SetActive(m.ShowCancel);
            }
        }

        /// <summary>
        /// 弹窗确定(充值)
        /// </summary>
        void OnOK(GameObject go)
        {
            // Back runs first, and the callback runs after the popup has been sent back.
            Back();
            if (mOkCallback != null)
            {
                mOkCallback();
            }
        }

        /// <summary>
        /// 弹窗取消
        /// </summary>
        void OnCancel(GameObject go)
        {
            Back();
        }
    }
}
