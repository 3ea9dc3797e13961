/*
 * Prepares a digit strip for a spin and moves straight on to acceleration. Execute rebuilds the
 * controller's card list, resets the speed, pushes the cards to the list and places the container
 * at its starting height before requesting Accelerate.
 */
namespace game.modules.operateActivity
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ErnieStartState : ErnieStateBase
    {
        public ErnieStartState(WidgetOneListNumbers controller, EErnieStateType type) : base(controller, type)
        {
            this.m_canChangeState.Add(EErnieStateType.Accelerate);
            this.m_canChangeState.Add(EErnieStateType.Idle);
        }

        public override void Execute()
        {
            base.Execute();
            base.FSMController.m_allDatas = new List<FCatSingleCardData>();
            for (int i = 0; i < base.FSMController.DataCount; i++)
            {
                FCatSingleCardData item = new FCatSingleCardData();
                if (i == 0)
                {
                    // Card 0 holds the new target and a back-reference to the controller; the last
                    // card holds the previous target, which Begin copied into m_lastNum.
                    item.number = base.FSMController.m_finalNum;
                    item.FSM = base.FSMController;
                }
                else if (i == (base.FSMController.DataCount - 1))
                {
                    item.number = base.FSMController.m_lastNum;
                }
                else
                {
                    // Random.Range with ints excludes the upper bound, so the filler cards get
                    // random digit characters '0' to '9'.
                    item.number = (char) UnityEngine.Random.Range(0x30, 0x3a);
                }
                base.FSMController.m_allDatas.Add(item);
            }
            base.FSMController.CurrentSpeed = 0f;
            base.FSMController.m_superList.SetData<FCatSingleCardData>(base.FSMController.m_allDatas);
            Vector3 localPosition = base.FSMController.m_superList.Container.transform.localPosition;
            // Starts the container at the full strip height minus half a card, e.g. 2950 for 30
            // cards of 100; the later phases move it down until the slow-down phase ends at half a
            // card.
            base.FSMController.m_superList.Container.transform.localPosition = new Vector3(localPosition.x, base.FSMController.AllDataHeight - (base.FSMController.SingleDataHeight / 2f));
            base.FSMController.ChangeState(base.FSMController.GetState(EErnieStateType.Accelerate));
        }
    }
}
