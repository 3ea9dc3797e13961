/*
 * Logs a fixed debug message each time its 3D-touch handler method is invoked.
 */
using UnityEngine;

namespace utils
{
    public class TestThreeDTouch : MonoBehaviour, I3DTouchEventHandler {
        public void OnThreeDTouch()
        {
            SuperDebug.Log("3D touch!!!");
        }
    }

}
