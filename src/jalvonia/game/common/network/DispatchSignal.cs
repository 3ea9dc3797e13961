/*
 * A MonoBehaviour that moves socket-thread work onto Unity's main thread. Each Update first runs a
 * pending disconnectHandler once, then drains msgList and callBackList as pairs in first-in,
 * first-out order. Producers add to both lists under lock(msgList).
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace jalvonia.game.common.network
{
    public class DispatchSignal : MonoBehaviour
    {
        public Action disconnectHandler;

        public List<byte[]> msgList = new List<byte[]>();
        public List<Action<byte[]>> callBackList = new List<Action<byte[]>>();
        public void Update()
        {
            if(disconnectHandler != null)
            {
                // The field is cleared before the call, so each disconnect is handled only once.
                Action _handler = disconnectHandler;
                disconnectHandler = null;
                _handler();
            }
            while (true)
            {

                Action<byte[]> action = null;
                byte[] data = null;

                lock (msgList)
                {
                    if (msgList.Count > 0)
                    {
                        data = msgList[0];
                        msgList.RemoveAt(0);
                        action = callBackList[0];
                        callBackList.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                // The callback runs outside the lock, so it can enqueue more work without
                // blocking, and that work is drained in the same Update.
                if (data != null)
                {
                    action(data);
                }
            }
        }
    }
}
