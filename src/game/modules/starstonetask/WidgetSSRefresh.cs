/*
 * Confirmation popup driven by an SSRefreshModel. Open shows the currency icon and amount from the
 * model and the manager's RefreshTaskTimes. Cancel only closes the popup; confirm closes it and
 * then runs the model's callback, if one is set.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.starstonetask
{
    public class WidgetSSRefresh : jalvonia.game.common.ui.ViewBase
    {
        [UIChildAttribute("Image_zs")]
        private GameObject m_imgCurrencyIcon;
        [UIChildAttribute("Text_zs_num")]
        private Text m_textCurrencyNum;
        [UIChildAttribute("Btn_close")]
        private GameObject m_btnCancel;
        [UIChildAttribute("btn_confirm")]
        private GameObject m_btnEnter;
        [UIChildAttribute("Text_sx_num")]
        private Text m_textRefreshTimes;

        private SSRefreshModel m_model;

        private void Awake()
        {
            this.InitAllChildren();
            game.common.ui.events.UIEventListener.Get(m_btnCancel).onClick = OnBtnCancelClicked;
            game.common.ui.events.UIEventListener.Get(m_btnEnter).onClick = OnBtnEnterClicked;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // A model of any other type makes this null, and the next line then throws a
            // NullReferenceException.
            m_model = model as SSRefreshModel;
            TextureUtil.SetImageWithPng(m_imgCurrencyIcon, game.common.ui.UICommonString.GetCurrencyIconName(m_model.CurrencyType), GameUIPath.Common);
            m_textCurrencyNum.text = m_model.Num.ToString();
            // The refresh count is read from the manager, not from the model.
            m_textRefreshTimes.text = StarStoneTaskManager.Instance.RefreshTaskTimes.ToString();
        }

        private void OnBtnCancelClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnBtnEnterClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Back is called before the callback, so whatever the callback does runs after this
            // popup has been asked to close.
            Back();
            if (m_model.ComfirmCallback != null)
            {
                m_model.ComfirmCallback.Invoke();
            }
        }
    }
}
