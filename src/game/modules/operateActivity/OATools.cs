/*
 * Static checks that decide whether an operate activity is shown, unlocked and currently running.
 * The show and unlock checks read the activity's config row for a gating feature type and pass
 * that type to the user manager. An activity with no row, or with no gating feature, passes both
 * checks. The opening check treats a few activities as special cases and asks the activity manager
 * about the rest.
 */
using game.common;
using jalvonia.game.common.manager;
using game.common.manager;
using MsgPb;

namespace game.modules.operateActivity
{
    public class OATools
    {
        public static EFuncUnlockType GetEFuncUnlockType(DynamicActivityId oAId)
        {
            // Returns -1 when the id has no config row, and the callers below treat that value as
            // ungated.
            return StaticData.IsIDExists<OperateActivityObj>((int)oAId) ? (EFuncUnlockType)StaticData.GetData<OperateActivityObj>((int)oAId).activity_unlock_funcId : (EFuncUnlockType)(-1);
        }

        /// <summary>
        /// 检查活动是否显示在运营活动界面
        /// </summary>
        /// <param name="oAId"></param>
        /// <returns></returns>
        public static bool CheckIsInOAView(DynamicActivityId oAId)
        {
            return StaticData.IsIDExists<OperateActivityObj>((int)oAId) ? StaticData.GetData<OperateActivityObj>((int)oAId).activity_is_show_to_OA_view : false;
        }

        /// <summary>
        /// 检查可见性
        /// </summary>
        /// <param name="oAId"></param>
        /// <returns></returns>
        public static bool CheckCanShow(DynamicActivityId oAId)
        {
            EFuncUnlockType funcType = GetEFuncUnlockType(oAId);
            // Both zero and the -1 from a missing row mean no feature gates this activity, so it
            // counts as visible.
            if (funcType <= 0)
            {
                return true;
            }
            return UserManager.Instance.CheckFuncShow(funcType);
        }

        /// <summary>
        /// 检查活动是否解锁
        /// </summary>
        /// <param name="oAId"></param>
        /// <returns></returns>
        public static bool CheckUnlock(DynamicActivityId oAId)
        {
            EFuncUnlockType funcType = GetEFuncUnlockType(oAId);
            // Follows the same rule as CheckCanShow, but asks whether the feature is unlocked
            // instead of whether it is shown.
            if (funcType <= 0)
            {
                return true;
            }
            return UserManager.Instance.CheckFuncUnlock(funcType);
        }

        /// <summary>
        /// 检查活动开始时间
        /// </summary>
        /// <param name="oAId"></param>
        /// <returns></returns>
        public static bool CheckIsOpening(DynamicActivityId oAId)
        {
            // Fund, month card and buy-fund always count as running, so the time check below is
            // skipped for them.
            if (
                oAId == DynamicActivityId.DynamicActivity_fund
                || oAId == DynamicActivityId.DynamicActivity_MonthCard
                || oAId == DynamicActivityId.DynamicActivity_buy_fund
            )
            {
                return true;
            }

            if (oAId == DynamicActivityId.DynamicActivity_workday_welfare)
            {
                // Workday welfare has its own opening rule, which the welfare data manager holds.
                return OAWelfareDataManager.Instance.CheckWorkDayWelfareIsOpening();
            }

            if (OperateActivityManager.Instance.OAIsOpening(oAId))
            {
                return true;
            }
            // Reached only when none of the rules above reports the activity as open. The id is
            // logged before returning false.
            SuperDebug.Log(string.Format("oAId:{0},活动未开放", oAId));
            return false;
        }
    }
}
