/*
 * Emits growing step sizes while a hold continues. Once StartAccumulate has been true for longer
 * than limitTime, each elapsed sampleInterval raises OnNumChange with a step that rises with
 * accumulated time. Awake loads the tuning fields from config row 1, overwriting any inspector
 * values. Turning the flag on or off, or re-enabling the component, resets the counters.
 */
using game.common.config;
using UnityEngine;


namespace game.common.ui {
    public class ExpGetNumWithTime : MonoBehaviour {
        public float accumulateTime;
        public float sampleInterval;
        public float sampleTime;
        public int initialValue;
        public float acceleration;
        public int maxValue;
        public float limitTime;
        public float limitTimeCounter;

        public bool StartAccumulate
        {
            get { return mStartAccumulate; }
            set
            {
                mStartAccumulate = value;
                Clear();
            }
        }
        private bool mStartAccumulate;
        public event System.Action<int> OnNumChange;

        void Awake()
        {
            var data = StaticData.GetData<CommonObj>(1);
            sampleInterval = data.syjyp_unit_time;
            initialValue = data.syjyp_first;
            acceleration = data.syjyp_acc;
            maxValue = data.syjyp_max;
            limitTime = data.syjyp_limit_time;
        }
        void OnEnable()
        {
            mStartAccumulate = false;
            Clear();
        }
        void Update()
        {
            if (mStartAccumulate)
            {
                limitTimeCounter += Time.deltaTime;
                // Accumulation starts only after the hold passes limitTime. maxValue caps the
                // step.
                if (limitTimeCounter > limitTime)
                {
                    accumulateTime += Time.deltaTime;
                    sampleTime += Time.deltaTime;

                    // Catches up on every whole interval in a long frame: an interval of 0.1 with
                    // 0.25 s accumulated raises two events and leaves 0.05. sampleInterval must be
                    // positive for the loop to end.
                    while (sampleTime > sampleInterval)
                    {
                        sampleTime -= sampleInterval;
                        // The step grows by 1 per 1/acceleration seconds accumulated, and is
                        // capped at maxValue.
                        int acc = Mathf.Min(1 + Mathf.FloorToInt(accumulateTime * acceleration), maxValue);
                        if (OnNumChange != null)
                        {
                            OnNumChange(acc);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 清楚好关闭界面会重新调用OnEnable	根据策划需求不用清楚等重新调用。
        /// </summary>
        void Clear()
        {
            accumulateTime = 0;
            sampleTime = 0;
            limitTimeCounter = 0;
        }
    }
}
