/*
 * Shows a player's lineup detail. Open takes a RetLadderFormatDetail from a LadderPanelModel,
 * fills in name, level, online state and win/loss record, and then shows either the TTS or the GJS
 * subview according to show_mode. Awake hides both subviews, and each Display method turns one on
 * and the other off.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;

namespace game.modules.ladder.ui
{
    /// <summary>
    /// 查看战力界面
    /// </summary>
    public class UIDWALineUpPrefab : LadderViewBase
    {
        [UIChildAttribute("Text_zx")]
        public UnityEngine.UI.Text mTxtText_zx;
        [UIChildAttribute("Text_name")]
        public UnityEngine.UI.Text mTxtText_name;
        [UIChildAttribute("Text_lv")]
        public UnityEngine.UI.Text mTxtText_lv;
        [UIChildAttribute("Text_zk")]
        public UnityEngine.UI.Text mTxtText_zk;
        [UIChildAttribute("Text_zk_num")]
        public UnityEngine.UI.Text mTxtText_zk_num;
        [UIChildAttribute("Panel_tts")]
        public UIDWALineUpTTS TTS;
        [UIChildAttribute("Panel_gjs")]
        public UIDWALineUpGJS GJS;

        MsgPb.RetLadderFormatDetail detail;

        public UIDWALineUpPrefab()
        {
        }

        void Awake()
        {
            this.InitAllChildren();

            mTxtText_zk.text = TextCsv.Load("dwa_currency_27");
            TTS.gameObject.SetActive(false);
            GJS.gameObject.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // A model of any other type leaves the detail from the last opening in place, and that
            // detail is shown again.
            var m = model as LadderPanelModel;
            if (m != null)
            {
                detail = m.FormatDetail;
            }

            Refresh();
        }

        void Refresh()
        {
            if (detail != null)
            {
                mTxtText_name.text = detail.user_name;
                // Appends a "{0}" placeholder to the loaded label, so the level number comes right
                // after the label text.
                mTxtText_lv.text = string.Format(TextCsv.Load("UI_ArenaTheirRanks_4") + "{0}", detail.user_lv);

                // Only the value 1 counts as online; any other value shows the offline text.
                if (detail.is_online == 1)
                {
                    mTxtText_zx.text = LadderManager.GetText("dwa_currency_37");
                }
                else
                {
                    mTxtText_zx.text = LadderManager.GetText("dwa_currency_38");
                }

                // The record text takes two arguments, the win count and the loss count.
                mTxtText_zk_num.text = TextCsv.Load("dwa_currency_28", detail.count_win, detail.count_los);

                // Any mode other than TTS falls through to the GJS view.
                if (detail.show_mode == (int)MsgPb.EFormatMode.FORMAT_MODE_TTS)
                {
                    DisplayTTS(detail);
                }
                else
                {
                    DisplayGJS(detail);
                }
            }
        }

        void DisplayTTS(MsgPb.RetLadderFormatDetail msg)
        {
            TTS.gameObject.SetActive(true);
            GJS.gameObject.SetActive(false);

            TTS.SetData(msg.heroes);
        }

        void DisplayGJS(MsgPb.RetLadderFormatDetail msg)
        {
            TTS.gameObject.SetActive(false);
            GJS.gameObject.SetActive(true);

            // GJS ignores data with fewer than ten heroes in heroes_c or fewer than three entries
            // in champion_bt_rets.
            GJS.SetData(msg.heroes_c, msg.champion_bt_rets);
        }
    }
}
