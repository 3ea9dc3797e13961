using MsgPb;
using game.data;

namespace game.modules.operateActivity
{
    /// <summary>
    /// Ernie状态类型
    /// </summary>
    public enum EErnieStateType
    {
        /// <summary>
        /// Phases of the lottery spin animation, normally run in this order: Start, Accelerate,
        /// ConstantSpeed, SlowDown, Stop.
        /// </summary>
        Idle,//闲置状态
        Start,//启动
        Accelerate,//加速状态
        ConstantSpeed,//匀速
        SlowDown,//减速
        Stop//抽奖已完成
    }

    /// <summary>
    /// 奖励算法改变类型
    /// </summary>
    public enum EErnieChangeType
    {
        /// <summary>
        /// Whether a shown reward value jumps to its new value at once or moves toward it over
        /// several steps.
        /// </summary>
        Immediate,//立即改变
        StepByStep//逐步改变
    }

    public enum ReqFundEnableErrorCodeType
    {
        /// <summary>
        /// Succeed is 0; the other codes each give a reason a fund purchase is refused.
        /// </summary>
        Succeed,//能够购买
        CurrencyNotEnough,//货币不足
        VIPNotEnough,//vip等级不满足
        AlreadyBuy//之前已完成购买
    }
}
