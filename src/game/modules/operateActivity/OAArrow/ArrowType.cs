using System.Xml.Serialization;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 奖励状态
    /// </summary>
    public enum ArrowAwardState
    {
        /// <summary>
        /// Reward states, also used for the list-cell state elsewhere; each enum keeps its own
        /// order.
        /// </summary>
        CanGet,//可领取
        Unfinished,//未完成
        AlreadyGet//已领取
    }

    /// <summary>
    /// 大招按钮状态
    /// </summary>
    public enum ArrowBigSkillBtnState
    {
        /// <summary>
        /// Timer shows a countdown, which suggests the button is cooling down.
        /// </summary>
        Normal,//一般情况
        CanClick,//可点击状态
        BigAnim,//大招引导
        Timer//计时
    }

    /// <summary>
    /// 购买按钮状态
    /// </summary>
    public enum ArrowBuyBtnState
    {
        /// <summary>
        /// Purchase is blocked either by an unmet condition or by using up all attempts.
        /// </summary>
        ConditionNotEnough,//条件不满足
        CanBuy,//可以购买
        TimesNotEnough//次数不足
    }

    /// <summary>
    /// 赠送状态
    /// </summary>
    public enum ArrowSendState
    {
        /// <summary>
        /// The state after a gift has been sent.
        /// </summary>
        CanSend,//可以赠送
        AlreadSend,//已经赠送
        CanNotSend//不能赠送
    }

    /// <summary>
    /// 操作方向
    /// </summary>
    public enum PlayerAttackType
    {
        /// <summary>
        /// Aim lane chosen by the player, from top to bottom.
        /// </summary>
        Up,//上
        Middle,//中
        Down//下
    }

    /// <summary>
    /// 箭矢命中怪物部位
    /// </summary>
    public enum ArrowHitMonsterPart
    {
        /// <summary>
        /// Part a hit arrow struck, which suggests a different result per part.
        /// </summary>
        ArrowMonsterHead,//怪物头部
        ArrowMonsterBody//怪物身体
    }

}
