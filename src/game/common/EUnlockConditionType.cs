namespace game.common
{
    /// <summary>
    /// Values start at 1, so 0 names no condition.
    /// </summary>
    public enum EUnlockConditionType
    {

        PlayerLevel = 1,//达到玩家等级

        ThroughTheGate = 2,//通过关卡

        RegisterDay = 3,//注册天数

        OpenServerDay = 4,//开服天数
    }
}
