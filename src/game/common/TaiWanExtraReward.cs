/*
 * Zero-based kinds of extra reward, so Rate is the default value.
 */
namespace game.common
{
    public enum TaiWanExtraReward
    {
        Rate = 0,//美杜扎汇率奖励
        AddFans = 1,//等值粉丝奖励
    }
}
