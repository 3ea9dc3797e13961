/*
 * Stamina info panel. OnEnable fills the fixed parts each time the panel is shown: buys today over
 * the daily limit, minutes per recovered point, and the energy limit from CommonObj row 1. Update
 * then refreshes two countdowns about once a second, throttled by m_currentTime. OnDisable resets
 * that timer to 1, so the first frame after re-enabling updates at once.
 */
using UnityEngine;
using jalvonia.game.common.manager;
using game.common.timer;
using game.modules.vip;
using MsgPb;

namespace game.modules.resouce
{
    public class PhyTips : MonoBehaviour
    {
        [UIChildAttribute("Text_num1")]
        private UnityEngine.UI.Text m_textCanBuy;

        [UIChildAttribute("Text_num2")]
        private UnityEngine.UI.Text m_textPhyCountDown;

        [UIChildAttribute("Text_num3")]
        private UnityEngine.UI.Text m_textAllPhyTime;

        [UIChildAttribute("Text_num4")]
        private UnityEngine.UI.Text m_textNextPhyTime;

        [UIChildAttribute("Text_num5")]
        private UnityEngine.UI.Text m_textPhyLimit;

        /// <summary>
        /// Starts at the delay value so the first Update refreshes immediately.
        /// </summary>
        private float m_currentTime = 1;

        private readonly float m_delayTime = 1;

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void OnEnable()
        {
            PlayerLevelExpObj playerLevelExpObj = StaticData.GetData<PlayerLevelExpObj>(
                                                      UserManager.Instance.UserInfo.level);
            //今日已购买次数
            int myTodayBuyCount = UserManager.Instance.UserInfo.today_phy_buy_times;

            int maxbuyCount = playerLevelExpObj.max_buy_engry + VipDataManager.Instance
                              .GetVipFuncWithCount(VipDataManager.Instance.VipLevel, VipFuncType.VipFuncType_BuyPhyCount);

            m_textCanBuy.text = myTodayBuyCount + "/" + maxbuyCount;
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            // power_recover is in seconds, and integer division by 60 drops the remainder. For
            // example, 390 shows as 6.
            m_textNextPhyTime.text = (commonObj.power_recover / 60) +
                                    TextCsv.Load("Localize_Text_Manual_Replace_102");
            m_textPhyLimit.text = (commonObj.user_energy_limit).ToString();
        }

        private void OnDisable()
        {
            m_currentTime = 1;
        }

        private void Update()
        {
            // deltaTime accumulates until it reaches one second. Resetting to 0 rather than
            // subtracting drops the overshoot, so each interval runs slightly over a second.
            if (m_currentTime < m_delayTime)
            {
                m_currentTime += Time.deltaTime;
                return;
            }
            m_currentTime = 0;

            //体力
            int myPhy = UserManager.Instance.UserInfo.phy;
            //体力上限
            int maxPhy = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level).max_power;
            //回复1点体力需要的时长
            int phyRecoveryTime = StaticData.GetData<CommonObj>(1).power_recover;

            //回复满体力所需时间
            int recoveryFullPhyNeedTime = 0;
            //剩余体力全部回复所需时间
            int recoveryAllPhyNeedTime = 0;

            // At or above max stamina, both values stay 0 and display as zero time.
            if (myPhy < maxPhy)
            {
                // The next point arrives one recovery period after phy_reset_time. For example,
                // reset 1000, period 300 and now 1100 give 200 seconds.
                recoveryFullPhyNeedTime = UserManager.Instance.UserInfo.phy_reset_time + phyRecoveryTime
                                          - ServerTime.Instance.GetTime();
                // Each remaining point after the next takes a full period. For example, max 100
                // and phy 97 give 200 + 2 * 300 = 800 seconds.
                recoveryAllPhyNeedTime = recoveryFullPhyNeedTime + (maxPhy - myPhy - 1) * phyRecoveryTime;
            }
            m_textPhyCountDown.text = TimeUtils.SecondsToHHMMSS(recoveryFullPhyNeedTime);
            m_textAllPhyTime.text = TimeUtils.SecondsToHHMMSS(recoveryAllPhyNeedTime);
        }
    }
}
