/*
 * Measures the average frame rate over unscaled time. About every 60 seconds it reports that rate
 * together with device hardware details through PhpCountManager. The instance is a component
 * created on first access on a GameObject marked DontDestroyOnLoad, so measurement continues
 * across scene changes. Update accumulates frames and elapsed time until the interval is reached.
 */
using System;
using lib.PerformanceAnalysis;

namespace lib.PerformanceAnalysis
{
    public class PerformanceAnalyze : UnityEngine.MonoBehaviour
    {
        public static PerformanceAnalyze Instance
        {
            get
            {
                if (_Instance == null)
                {
                    UnityEngine.GameObject obj = new UnityEngine.GameObject("PerformanceAnalyzeGameObject");
                    UnityEngine.Object.DontDestroyOnLoad(obj);
                    _Instance = obj.AddComponent<PerformanceAnalyze>();
                    _Instance._totalFrame = 0;
                    _Instance._totalAnalizeTime = 0;
                }

                return _Instance;
            }
        }

        public void Init()
        {  
        }

        /// <summary>
        /// Discards the current partial window without reporting it.
        /// </summary>
        public void Reset()
        {
            _totalFrame = 0;
            _totalAnalizeTime = 0;
        }

        private static float ANALYZE_INTERVAL_TIME = 60;
        private int _totalFrame;
        private float _totalAnalizeTime;
        private static PerformanceAnalyze _Instance = null;


        public void RecordFps(float averageFps)
        {
            game.modules.phpcount.PhpCountManager.Instance.PerformanceStatistic(averageFps.ToString("#0.00"), UnityEngine.SystemInfo.deviceModel, UnityEngine.SystemInfo.operatingSystem, UnityEngine.SystemInfo.systemMemorySize, UnityEngine.SystemInfo.graphicsDeviceName, UnityEngine.SystemInfo.graphicsDeviceType, UnityEngine.SystemInfo.graphicsDeviceVersion, UnityEngine.SystemInfo.graphicsMemorySize);
            _totalFrame = 0;
            _totalAnalizeTime = 0;
        }

        private void Update()
        {
           
            // A frame longer than 2 seconds is skipped completely, neither counted nor timed, so
            // scene-load stalls do not lower the average.
            if (UnityEngine.Time.unscaledDeltaTime > 2.0f)
            {
                //切换场景约莫2秒
                return;
            }
            _totalFrame++;
            _totalAnalizeTime += UnityEngine.Time.unscaledDeltaTime;

            if (_totalAnalizeTime >= ANALYZE_INTERVAL_TIME)
            {
                // Example: 3000 frames in 60.02 s gives 49.98, formatted with "#0.00". RecordFps
                // resets both totals, so the next window starts empty.
                RecordFps(_totalFrame / _totalAnalizeTime);
            }
        }

    }
}
