/*
 * Keeps one persistent component that adds each frame's elapsed time to a running millisecond
 * total.
 */
using UnityEngine;
using game.common.timer;

namespace game.common.schedule
{
	public class FrameSchedule : MonoBehaviour
	{
        private long m_frameTime = 0;//帧次数
		public static FrameSchedule m_instance = null;

		static FrameSchedule()
        {
        }

		public static FrameSchedule Instance
        {
			get
            {
				if (m_instance == null)
                {
					GameObject go = new GameObject("FrameScheduleComponent");
					DontDestroyOnLoad(go);
					m_instance = (FrameSchedule)go.AddComponent<FrameSchedule>();
				}
				return m_instance;
			}
		}

		public void Update()
        {
            // The cast truncates each frame: a 0.0166 s frame adds 16 and drops the fraction.
            m_frameTime += (long)(Time.deltaTime * 1000f);
        }
	}
}
