/*
 * The month-card panel. It measures time left from month_card_ts, toggles the active and inactive
 * images, and shows either the days remaining or the configured length. It also shows the
 * month-charge price, the second '%' field of daily task 1501's first award, and the bonus from
 * MonthCardForeignObj 2. The button starts a month charge through MonthlyCardProxy.
 */
using jalvonia.game.common.manager;
using game.common.timer;
using game.modules.Shop;
using game.modules.vip;
using MsgPb;
using System;
using Assets.Scripts.utils;
using jalvonia.game.common;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oamonthcard
{
    public class UIOAMonthlySuperCardInfoCell : MonoBehaviour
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
        public UIOAMonthlySuperCardInfoCell()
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

            // Seconds until the month card expires; zero or less counts as inactive.
            long remainderTime = data.month_card_ts - ServerTime.Instance.GetTime();
            SetActiveState(remainderTime);

            // Dropping to int removes any fraction of the surface price.
            _chargeMoney.text = TextExtension.Loc("UI_Common_Text_278", (int)MonthlyCardProxy.Instance.GetMonthCharge().Rmb);
            DailyTaskObj dailyTask = StaticData.GetData<DailyTaskObj>(1501);
            // Expects at least two '%'-separated fields in the first award string and displays the
            // second.
            string[] getEntity = dailyTask.task_award[0].Split('%');
            m_DailyGetText.text = getEntity[1];

            MonthCardForeignObj monthCardForeignObj = StaticData.GetData<MonthCardForeignObj>(2);
            _zengSong.text = TextExtension.Loc("UI_Common_Text_274", monthCardForeignObj.buy_a_gift);
        }

        void OnChargeBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MonthlyCardProxy.Instance.RequestMonthCharge();
        }

        void SetActiveState(long remainderTime)
        {
            bool isActive = remainderTime > 0;
            m_ActiveImg.SetActive(isActive);
            _uNActiveImg.SetActive(!isActive);

            if (isActive)
            {
                // Any partial day counts as a whole one. For example, one day and one hour left
                // shows 2, and exactly three days shows 3.
                int day = (int)(remainderTime / SimpleDefine.DaytoSeconed) +
                      (remainderTime % SimpleDefine.DaytoSeconed == 0 ? 0 : 1);
                m_RemainderDaysText.text = TextCsv.Load("UI_Common_Text_277", day);
            }
            else
            {
                // Config 2 gives the month card's length, shown while the card is not active.
                MonthCardForeignObj monthCardForeignObj = StaticData.GetData<MonthCardForeignObj>(2);
                m_RemainderDaysText.text = TextExtension.Loc("UI_Common_Text_276", monthCardForeignObj.days);
            }
        }
        #endregion
    }
}
