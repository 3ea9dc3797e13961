/*
 * Ends a spin by announcing completion on the event bus with the controller as data and calling
 * the controller's OnActionComplete callback if one is set. It then returns the strip to Idle.
 */
namespace game.modules.operateActivity
{
    using Assets.Scripts.lib.eventBus;

    public class ErnieStopState : ErnieStateBase
    {
        public ErnieStopState(WidgetOneListNumbers controller, EErnieStateType type) : base(controller, type)
        {
            this.m_canChangeState.Add(EErnieStateType.Idle);
        }

        public override void Execute()
        {
            base.Execute();
            SimpleEvent einstance = new SimpleEvent("OA_FORTUNE_CAT_ERNIE_COMPLETE");
            einstance.data = new object[] { base.FSMController };
            EventBus.Instance.Dispatch(einstance);
            if (base.FSMController.OnActionComplete != null)
            {
                base.FSMController.OnActionComplete(base.FSMController);
            }
            // Idle is the only state that accepts Start, so this switch is what lets the next
            // Begin run.
            base.FSMController.ChangeState(base.FSMController.GetState(EErnieStateType.Idle));
        }
    }
}
