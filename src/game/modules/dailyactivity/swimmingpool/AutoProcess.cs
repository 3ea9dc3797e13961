
/*
 * Declares Init and StartAutoJump for a SwimmingRole with empty bodies, so both calls do nothing.
 */
namespace game.modules.dailyactivity.swimmingpool
{
    /// <summary>
    /// 管理游泳池玩法中的自动化过程
    /// </summary>
    public class AutoProcess
    {
        public void Init()
        {
        }

        public void StartAutoJump(SwimmingRole role)
        {
        }
    }
}
