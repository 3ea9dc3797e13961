/*
 * Raises timed events on its own GameObject through the inherited AnimationTrigger calls:
 * effect_start on enable, effect_hit at each hitTime offset with its hitParam entry split on '$',
 * and effect_stop once stopPoint seconds have passed. Enabling it again restarts the timeline from
 * the first hit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game.common.effect
{
    public class EffectTrigger : AnimationTrigger
    {
        [SerializeField]
        public List<float> hitTime;
        [SerializeField]
        public List<string> hitParam;
        [SerializeField]
        public float stopPoint;
        private float startTime;
        private int curHit;

        void OnEnable()
        {
            startTime = Time.time;
            curHit = 0;
            Trigger("effect_start");
        }

        void Update()
        {
            // A startTime of -1 marks a finished timeline, so effect_stop is raised only once per
            // enable.
            if (startTime != -1)
            {
                // Seconds since enabling, in scaled Time.time. For example, hitTime [0.2, 0.5]
                // with stopPoint 1 gives hits at about 0.2 s and 0.5 s and the stop at 1 s.
                float disTime = Time.time - startTime;
                if (hitTime != null && hitTime.Count > curHit)
                {
                    // Only one hit is raised per frame, so several hit times passed in one frame
                    // come out over consecutive frames; once stopPoint is reached all due hits are raised.
                    while (hitTime.Count > curHit && disTime >= hitTime[curHit])
                    {
                        string[] param = null;
                        if (hitParam != null && hitParam.Count > curHit)
                        {
                            param = hitParam[curHit].Split('$');
                        }
                        TriggerParam("effect_hit", param);
                        curHit++;
                        if (disTime < stopPoint)
                        {
                            break;
                        }
                    }
                }
                if (disTime >= stopPoint)
                {
                    startTime = -1;
                    Trigger("effect_stop");
                }

            }
        }
    }
}
