namespace game.modules.guide
{
    public enum EnumPictureGuideType
    {
        /// <summary>
        /// Members after the first continue from 1, so ENUM_XING_YUN is 8.
        /// </summary>
        ENUM_TYPE_DWA = 1,       // dwa
        ENUM_TYPE_TRIAL,     // 试练之门
        ENUM_TYPE_DRIF,      // 布阵
        ENUM_TYPE_POOL,      // 游泳池比赛
        ENUM_TYPE_ARROW,     // 羽箭射击
        ENUM_TYPE_SSTASK,    // 星石任务
        ENUM_TYPE_KIZUNA,    // 羁绊
        ENUM_XING_YUN,    // 星运
    }
}
