/*
 * Resting state. It accepts only Start, so a new spin can begin only from here.
 */
using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class ErnieIdleState : ErnieStateBase
  {
    public ErnieIdleState(WidgetOneListCards controller, EErnieStateType type) : base(controller, type)
    {
      m_canChangeState.Add(EErnieStateType.Start);
    }
  }
}
