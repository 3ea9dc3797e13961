/*
 * Brings one digit strip to rest. Execute measures the distance from the container's current
 * height down to half a card and picks a constant deceleration that takes the current speed to
 * zero over exactly that distance; Update applies it each frame and then switches to Stop.
 */
namespace game.modules.operateActivity
{
    using UnityEngine;

    public class ErnieSlowDownState : ErnieStateBase
    {
        private float m_decelerateSpeed = 3f;
        protected float m_acceleratedSpeed;

        public ErnieSlowDownState(WidgetOneListNumbers controller, EErnieStateType type) : base(controller, type)
        {
            this.m_canChangeState.Add(EErnieStateType.Stop);
            this.m_canChangeState.Add(EErnieStateType.Idle);
        }

        public override void Execute()
        {
            base.Execute();
            this.m_open = false;
            // E.g. a container at y = 100 with cards 100 high leaves 50 to travel.
            this.m_distance = base.FSMController.SuperListContainerY - (base.FSMController.SingleDataHeight / 2f);
            float num = (2f * this.m_distance) / base.FSMController.CurrentSpeed;
            // The stopping time is 2 * distance / speed, since the average speed is half the entry
            // speed; the deceleration is speed / time, i.e. speed² / (2 * distance). At 2700 over
            // 50 that is 0.037 s and about 72900.
            this.m_acceleratedSpeed = base.FSMController.CurrentSpeed / num;
            object[] objArray1 = new object[] { "加速度 = ", this.m_acceleratedSpeed, "  估计最大速度 = ", base.FSMController.CurrentSpeed };
            SuperDebug.Log(string.Concat(objArray1));
            this.m_open = true;
        }

        public override void Update()
        {
            base.Update();
            if ((this.m_distance > 0f) && this.m_open)
            {
                float num = base.FSMController.CurrentSpeed * base.DeltaTime;
                WidgetOneListNumbers fSMController = base.FSMController;
                fSMController.CurrentSpeed -= this.m_acceleratedSpeed * base.DeltaTime;
                this.m_distance -= num;
                Vector3 localPosition = base.FSMController.m_superList.Container.transform.localPosition;
                base.FSMController.m_superList.Container.transform.localPosition = new Vector3(localPosition.x, localPosition.y - num);
            }
            else
            {
                this.m_open = false;
                base.FSMController.ChangeState(base.FSMController.GetState(EErnieStateType.Stop));
            }
        }
    }
}
