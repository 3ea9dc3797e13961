/*
 * Resting state of a digit strip; its only permitted next state is Start, which Begin requests.
 */
namespace game.modules.operateActivity
{
    public class ErnieIdleState : ErnieStateBase
    {
        public ErnieIdleState(WidgetOneListNumbers controller, EErnieStateType type) : base(controller, type)
        {
            this.m_canChangeState.Add(EErnieStateType.Start);
        }
    }
}
