/*
 * The week-card panel. It measures time left from month_card_plus_ts, toggles the active and
 * inactive images, and shows either the days remaining or the configured length. It also shows the
 * week-charge price, the second '%' field of daily task 1502's first award, and the bonus from
 * MonthCardForeignObj 1. The button starts a week charge through MonthlyCardProxy.
 */
using jalvonia.game.common.manager;
using game.common.timer;
using game.modules.vip;
using MsgPb;
using System;
using game.common;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oamonthcard
{
    public class UIOAMonthlyNormalCardInfoCell : MonoBehaviour
    {
        [UIChild("Button_cz")]
        private Button _chargeBtn = null;

        [UIChild("Text_ChargeMoney")]
        private Text _chargeMoney = null;

        [UIChild("Image_activated")]
         private GameObject m_ActiveImg = null;

        [UIChild("Image_unactivated")]
        private GameObject _uNActiveImg;

        [UIChild("Text_cx30t")]
        private Text m_RemainderDaysText = null;

        [UIChild("Text_ZengSong")]
        private Text _zengSong;

        [UIChild("Text_100z")]
        private Text m_DailyGetText = null;

        #region unity
        public UIOAMonthlyNormalCardInfoCell()
        { }

        private void Awake()
        {
            this.InitAllChildren();
            _chargeBtn.onClick.AddListener(OnChargeBtnClicked);
        }
        #endregion

        #region function
        public void SetData(RetMonthCardData data)
        {
            // Seconds until expiry; zero or less counts as inactive.
            long remainderTime = data.month_card_plus_ts - ServerTime.Instance.GetTime();
            SetActiveState(remainderTime);

            // The price is cast to int, so any fractional part of Rmb is dropped.
            _chargeMoney.text = TextExtension.Loc("UI_Common_Text_278", (int)MonthlyCardProxy.Instance.GetWeekCharge().Rmb);
            DailyTaskObj dailyTask = StaticData.GetData<DailyTaskObj>(1502);
            // The first award string needs at least two '%'-separated fields; the second field is
            // shown as the daily amount.
            string[] getEntity = dailyTask.task_award[0].Split('%');
            m_DailyGetText.text = getEntity[1];

            MonthCardForeignObj monthCardForeignObj = StaticData.GetData<MonthCardForeignObj>(1);
            _zengSong.text = TextExtension.Loc("UI_Common_Text_274", monthCardForeignObj.buy_a_gift);
        }

        void OnChargeBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MonthlyCardProxy.Instance.RequestWeekCharge();
        }

        void SetActiveState(long remainderTime)
        {
            bool isActive = remainderTime > 0;
            m_ActiveImg.SetActive(isActive);
            _uNActiveImg.SetActive(!isActive);

            SuperDebug.Log("remainderTime / 86400:" + (remainderTime / (float)SimpleDefine.DaytoSeconed));
            if (isActive)
            {

                // Days are rounded up. Exactly one day left shows 1, while two days plus one
                // second shows 3.
                int day = (int)(remainderTime / SimpleDefine.DaytoSeconed) +
                          (remainderTime % SimpleDefine.DaytoSeconed == 0 ? 0 : 1);
                m_RemainderDaysText.text = TextCsv.Load("UI_Common_Text_277", day);
            }
            else
            {
                MonthCardForeignObj monthCardForeignObj = StaticData.GetData<MonthCardForeignObj>(1);
                // When inactive, the card's configured length is shown instead of a countdown.
                m_RemainderDaysText.text = TextExtension.Loc("UI_Common_Text_276", monthCardForeignObj.days);
            }
        }
        #endregion
    }
}
