/*
 * Sets up a new spin and passes straight on to acceleration. Execute rebuilds the controller's
 * card list: the first entry is the new result, the last is the previous result, and the entries
 * between are random options. It then resets the speed, hands the list to SuperList and places the
 * container at the far end of the list's height, from where the later states scroll it down.
 */
using Assets.Scripts.lib.superList;

using System.Collections.Generic;
using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class ErnieStartState : ErnieStateBase
  {
    public ErnieStartState(WidgetOneListCards controller, EErnieStateType type) : base(controller, type)
    {
      m_canChangeState.Add(EErnieStateType.Accelerate);
      m_canChangeState.Add(EErnieStateType.Idle);
    }

    public override void Execute()
    {
      base.Execute();
      FSMController.m_allDatas = new List<SingleCardData>();
      SingleCardData singleData;
      for (int i = 0; i < FSMController.DataCount; i++)
      {
        singleData = new SingleCardData();
        if (i == 0)
        {
          // Only this first card carries the controller and the win flag, which WidgetSingleCard
          // matches against the completion event.
          singleData.Index = FSMController.m_finalNum;
          singleData.NeedEffect = FSMController.m_finalNum == FSMController.m_targetNum;
          singleData.FSM = FSMController;
        }
        else if (i == FSMController.DataCount - 1)
        {
          singleData.Index = FSMController.m_lastNum;
        }
        else
        {
          // UnityEngine.Random.Range with int bounds excludes the upper bound, so this yields 1 to
          // 6.
          singleData.Index = Random.Range(1, 7);
        }
        FSMController.m_allDatas.Add(singleData);
      }
      // Acceleration starts from rest.
      FSMController.CurrentSpeed = 0;
      FSMController.m_superList.SetData(FSMController.m_allDatas);
      Vector3 oldPosition = FSMController.m_superList.Container.transform.localPosition;
      // For example, 50 cards of 100 units give Y = 5000 - 50 = 4950.
      FSMController.m_superList.Container.transform.localPosition = new Vector3(oldPosition.x, FSMController.AllDataHeight - FSMController.SingleDataHeight / 2f);
      // Execute runs with this state already current, so the Start to Accelerate transition passes
      // the controller's check.
      FSMController.ChangeState(FSMController.GetState(EErnieStateType.Accelerate));
    }
  }
}
