/*
 * Press-and-hold stepper for a bounded number. While OpenUpdate is true, Update waits
 * m_waitRespondTime, then moves CurrentNum one step toward the max or min each time the step
 * interval elapses. With acceleration on, the interval shrinks as the hold lengthens. Setting
 * OpenUpdate to false resets the timers, and every accepted change raises OnNumChange.
 */
using UnityEngine;
using jalvonia.game.common.manager;

namespace game.common.ui
{
    public class CommonGetNumWithTime : MonoBehaviour
    {

        private bool m_isOpenUpdate;
        private bool m_isNumAdd = true;
        private int m_currentNum;
        private int m_maxNum;
        private int m_minNum;

        private float m_currentTime;
        private float m_pressTime;

        private bool m_isAccelerated;

        /// <summary>
        /// Seconds between steps. It is zero until the first step, so that step fires on the first
        /// frame after the wait, and it keeps its last value across releases.
        /// </summary>
        private float m_addOneCountNeedTime;

        public delegate void DOnNumChange(int currentNum);
        public event DOnNumChange OnNumChange;

        private float m_initialValue;
        private float m_waitRespondTime = 0.3f;
        /// <summary>
        /// 加速度
        /// </summary>
        private float m_accelerateSpeed;
        /// <summary>
        /// 最低速度
        /// </summary>
        private float m_minSpeed;
        /// <summary>
        /// 快速等待frame数
        /// </summary>
        private int m_fastSpeedWaitFrame = 2;

        /// <summary>
        /// Bounds must be set before CurrentNum because the setter checks them; an out-of-range
        /// currentNum is ignored and the old value stays.
        /// </summary>
        public void Setup(int minNum, int maxNum, int currentNum, bool isAccelerated)
        {
            m_minNum = minNum;
            m_maxNum = maxNum;
            CurrentNum = currentNum;
            m_isAccelerated = isAccelerated;
        }
        public bool OpenUpdate
        {
            set { m_isOpenUpdate = value; }
        }
        public bool NumAdd
        {
            get { return m_isNumAdd; }
            set
            {
                m_isNumAdd = value;
            }
        }
        public int CurrentNum
        {
            get { return m_currentNum; }
            set
            {
                // Out-of-range values are dropped silently with no event, while an in-range value
                // raises OnNumChange even when it is unchanged.
                if (value > m_maxNum || value < m_minNum)
                {
                    return;
                }

                m_currentNum = value;
                if (OnNumChange != null)
                {
                    OnNumChange(value);
                }
            }
        }
        public float WaitRespondTime
        {
            set { m_waitRespondTime = value; }
        }

        /// <summary>
        /// 快速模式等待针数
        /// </summary>
        /// <value>The fast speed wait frame.</value>
        public int FastSpeedWaitFrame
        {
            set { m_fastSpeedWaitFrame = value; }
        }
        public int MaxNum
        {
            get { return m_maxNum; }
        }
        void Awake()
        {
			this.InitAllChildren ();

            var data = StaticData.GetData<CommonObj>(1);
            m_initialValue = data.lxsy_first;
            m_accelerateSpeed = data.lxsy_acc;
            m_minSpeed = data.lxsy_min;
        }
        void Update()
        {
            if (m_isOpenUpdate)
            {
                m_pressTime += Time.deltaTime;
                m_currentTime += Time.deltaTime;
                if (m_pressTime >= m_waitRespondTime)
                {
                    if (m_currentTime >= m_addOneCountNeedTime)
                    {
                        // Checking the bound here keeps the setter from discarding the step at the
                        // limit.
                        if (m_isNumAdd && CurrentNum < m_maxNum)
                        {
                            CurrentNum += 1;
                        }
                        if (!m_isNumAdd && CurrentNum > m_minNum)
                        {
                            CurrentNum -= 1;
                        }
                        // The interval is max(initial − (hold − wait)×acc, min). With initial 0.5,
                        // acc 0.2 and min 0.05, one second past the wait gives 0.3. Without
                        // acceleration, every step uses the minimum.
                        m_addOneCountNeedTime = m_isAccelerated ? Mathf.Max(m_initialValue - (m_pressTime - m_waitRespondTime)*m_accelerateSpeed, m_minSpeed) : m_minSpeed;

                        m_currentTime = 0;
                    }
                }
                return;
            }
            m_pressTime = 0;
            m_currentTime = 0;
        }
    }
}
