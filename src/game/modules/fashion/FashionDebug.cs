/*
 * Routes fashion-module log messages to SuperDebug with a color for each kind of message. The
 * normal and warning methods log only while isOpenDebug is true, and LogError logs regardless.
 * FashionLogColor carries the color string to SuperDebug as an IDebugColor.
 */
using game.common;
using UnityEngine;

namespace game.modules.fashion
{
    public class FashionDebug
    {
        /// <summary>
        /// Shared switch for the client, server and warning logs; errors ignore it.
        /// </summary>
        private static bool isOpenDebug = true;
        /// <summary>
        /// 客户端NomnalLOG
        /// </summary>
        /// <param name="str"></param>
        public static void LogClientNomal(object str)
        {
            if (isOpenDebug)
                SuperDebug.Log(str, FashionLogColor.FashionClientLogColor);
        }
        /// <summary>
        /// 服务器Nomnal LOG
        /// </summary>
        /// <param name="str"></param>
        public static void LogServiceNomal(object str)
        {
            if (isOpenDebug) 
                SuperDebug.Log(str, FashionLogColor.FashionServiceLogColor);
        }
        /// <summary>
        /// 客户端警告
        /// </summary>
        /// <param name="str"></param>
        public static void LogWarning(object str)
        {
            if(isOpenDebug)
                SuperDebug.LogWarning(str, FashionLogColor.FashionClientLogColor);
        }
        /// <summary>
        /// 客户端严重性错误
        /// </summary>
        /// <param name="str"></param>
        public static void LogError(object str)
        {
            // Not gated by isOpenDebug, so errors such as an unknown fashion id are always passed
            // to SuperDebug.
            SuperDebug.LogError(str, FashionLogColor.FashionSeriousErrorColor);
        }
    }
    public class FashionLogColor : IDebugColor
    {
        /// <summary>
        /// Set by the constructor; each preset below passes its own string.
        /// </summary>
        public string _color { get; set; }
        public FashionLogColor(string color)
        {
            _color = color;
        }
        /// <summary>
        /// 时装模块客户端LOG颜色
        /// </summary>
        public static FashionLogColor FashionClientLogColor
        {
            get
            {
                // Each get creates a new FashionLogColor, so callers never share an instance.
                return new FashionLogColor("#D3FA98FF");
            }
        }
        /// <summary>
        /// 时装模块服务器LOG颜色
        /// </summary>
        public static FashionLogColor FashionServiceLogColor
        {
            get
            {
                return new FashionLogColor("#FA30DFFF");
            }
        }
        /// <summary>
        /// 时装模块严重性错误颜色
        /// </summary>
        public static FashionLogColor FashionSeriousErrorColor
        {
            get
            {
                return new FashionLogColor("'red'");
            }
        }
    }
}
