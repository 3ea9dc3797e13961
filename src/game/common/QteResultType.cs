using System.Security.Cryptography;
using UnityEngine;

namespace game.common
{
    /// <summary>
    /// qte 全部按键分为三类
    /// 结果分一般四类
    /// </summary>
    public enum QteResultType
    {
        /// <summary>
        /// The unnamed members continue from 0, so Success is 1, Fail is 2 and TimeOut is 3.
        /// </summary>
        None = 0,
        Success,
        Fail,
        TimeOut
    }
}
