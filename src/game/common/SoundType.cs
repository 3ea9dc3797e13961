using System.Security.Cryptography;

namespace game.common
{
    // 音效类型
    public enum SoundType
    {
        /// <summary>
        /// Music is 0, which is the default.
        /// </summary>
        Music = 0,    //背景
        CvSound = 1,  //战斗相关
        // SoundObj ids the shop plays by this enum: 51 the common button, 52 closing.
        OpenWindow = 51,
        CloseDefault = 52,
    }
}
