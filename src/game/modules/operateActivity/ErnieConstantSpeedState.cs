/*
 * Moves one digit strip downward at a fixed speed across the middle share of its height, then
 * hands over to the slow-down phase. Execute sets the distance and replaces the controller's
 * speed; Update subtracts each scaled frame step until the distance is used up.
 */
namespace game.modules.operateActivity
{
    using UnityEngine;

    public class ErnieConstantSpeedState : ErnieStateBase
    {
        public ErnieConstantSpeedState(WidgetOneListNumbers controller, EErnieStateType type) : base(controller, type)
        {
            this.m_canChangeState.Add(EErnieStateType.SlowDown);
            this.m_canChangeState.Add(EErnieStateType.Idle);
        }

        public override void Execute()
        {
            base.Execute();
            this.m_open = false;
            this.m_distance = base.FSMController.ConstantDisdancePercent * base.FSMController.AllDataHeight;
            // Overwrites the speed reached while accelerating: the same distance is spread over
            // ConstanceTime + DelayTime, so rows with larger delays move slower here and stop
            // later. E.g. 2700 over 1 + 0.3 s gives about 2077.
            base.FSMController.CurrentSpeed = this.m_distance / (base.FSMController.ConstanceTime + base.FSMController.DelayTime);
            this.m_open = true;
        }

        public override void Update()
        {
            base.Update();
            if (this.m_open && (this.m_distance > 0f))
            {
                float num = base.FSMController.CurrentSpeed * base.DeltaTime;
                this.m_distance -= num;
                Vector3 localPosition = base.FSMController.m_superList.Container.transform.localPosition;
                base.FSMController.m_superList.Container.transform.localPosition = new Vector3(localPosition.x, localPosition.y - num);
            }
            else
            {
                this.m_open = false;
                base.FSMController.ChangeState(base.FSMController.GetState(EErnieStateType.SlowDown));
            }
        }
    }
}
