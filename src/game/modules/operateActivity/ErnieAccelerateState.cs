/*
 * Drives the first motion phase of one digit strip: starting from the controller's current speed,
 * it scrolls the list container downward while raising the speed at a fixed rate, then hands over
 * to the constant-speed phase. Execute derives the distance and acceleration from the strip height
 * and constant-speed settings, and Update, which relies on base.Update for the scaled frame time,
 * applies them each frame.
 */
namespace game.modules.operateActivity
{
    using UnityEngine;

    public class ErnieAccelerateState : ErnieStateBase
    {
        protected float m_acceleratedSpeed;

        public ErnieAccelerateState(WidgetOneListNumbers controller, EErnieStateType type) : base(controller, type)
        {
            this.m_canChangeState.Add(EErnieStateType.ConstantSpeed);
            this.m_canChangeState.Add(EErnieStateType.Idle);
        }

        public override void Execute()
        {
            base.Execute();
            this.m_open = false;
            // Half of the strip height not covered at constant speed; e.g. 30 cards of height 100
            // with a 0.9 share give 3000 * 0.1 / 2 = 150.
            this.m_distance = (base.FSMController.AllDataHeight * (1f - base.FSMController.ConstantDisdancePercent)) / 2f;
            float constantSpeed = (base.FSMController.ConstantDisdancePercent * base.FSMController.AllDataHeight) / base.FSMController.ConstanceTime;
            // Time to cover the distance when starting from rest and ending at speed constantSpeed, since
            // the average speed is constantSpeed / 2. The acceleration is constantSpeed divided by that time.
            float accelerateTime = (2f * this.m_distance) / constantSpeed;
            // Continuing the example: constantSpeed = 0.9 * 3000 / 1 = 2700, time = 300 / 2700 ≈
            // 0.111 s, acceleration ≈ 24300 per second squared.
            this.m_acceleratedSpeed = constantSpeed / accelerateTime;
            this.m_open = true;
        }

        public override void Update()
        {
            base.Update();
            if ((this.m_distance > 0f) && this.m_open)
            {
                // The step uses the speed from before this frame's increase; the last step may
                // carry m_distance below zero, and the else branch then switches phase on the next
                // frame.
                float moveDistance = base.FSMController.CurrentSpeed * base.DeltaTime;
                WidgetOneListNumbers fSMController = base.FSMController;
                fSMController.CurrentSpeed += this.m_acceleratedSpeed * base.DeltaTime;
                this.m_distance -= moveDistance;
                Vector3 localPosition = base.FSMController.m_superList.Container.transform.localPosition;
                base.FSMController.m_superList.Container.transform.localPosition = new Vector3(localPosition.x, localPosition.y - moveDistance);
            }
            else
            {
                this.m_open = false;
                base.FSMController.ChangeState(base.FSMController.GetState(EErnieStateType.ConstantSpeed));
            }
        }
    }
}
