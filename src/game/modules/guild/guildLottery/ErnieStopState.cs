/*
 * Final state of a spin. It plays a sound when the result matches the target, broadcasts the
 * lottery-complete event with the controller as its only data item, calls the controller's
 * completion callback and returns to Idle.
 */
using Assets.Scripts.lib.eventBus;

using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class ErnieStopState : ErnieStateBase
  {
    public ErnieStopState(WidgetOneListCards controller, EErnieStateType type) : base(controller, type)
    {
      m_canChangeState.Add(EErnieStateType.Idle);
    }

    public override void Execute()
    {
      base.Execute();
      if (FSMController.m_finalNum == FSMController.m_targetNum)
      {
        SoundPlay.Instance.PlayEffectByID(112);
      }
      // WidgetSingleCard cells listen for this event name and compare data[0] with their own
      // controller.
      SimpleEvent simpleEvent = new SimpleEvent("IS_GUILD_LOTTERY_COMPLETE");
      simpleEvent.data = new object[]
      {
        FSMController
      };
      EventBus.Instance.Dispatch(simpleEvent);
      if (FSMController.OnActionComplete != null)
      {
        FSMController.OnActionComplete(FSMController);
      }
      // Returning to Idle is what lets the next Begin enter Start.
      FSMController.ChangeState(FSMController.GetState(EErnieStateType.Idle));
    }
  }
}
