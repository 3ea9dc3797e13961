/*
 * Timer for a using block: records real time at construction and logs the elapsed seconds on
 * Dispose, unaffected by time scale.
 */
using System;
using UnityEngine;
namespace game.common.tools
{
    public class GetRunTime : IDisposable
    {
        public GetRunTime()
        {
            _startTime = Time.realtimeSinceStartup;
        }

        public void Dispose()
        {
            SuperDebug.LogWarning("time delta : " + (Time.realtimeSinceStartup - _startTime));
        }

        private float _startTime;
    }
}
