/*
 * Scrolls the column at a fixed speed over the configured share of its height, with the rolling
 * effect shown. The speed is recomputed from distance and time rather than carried over from
 * acceleration. When the distance runs out, the state hands over to slow-down.
 */
using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class ErnieConstantSpeedState : ErnieStateBase
  {
    public ErnieConstantSpeedState(WidgetOneListCards controller, EErnieStateType type) : base(controller, type)
    {
      m_canChangeState.Add(EErnieStateType.SlowDown);
      m_canChangeState.Add(EErnieStateType.Idle);
    }

    public override void Execute()
    {
      base.Execute();
      m_open = false;
      FSMController.m_effectRoll.SetActive(true);
      // For example, 0.9 * 5000 = 4500.
      m_distance = FSMController.ConstantDisdancePercent * FSMController.AllDataHeight;
      // The column's start delay stretches this phase. With a delay of 0.3 and 5 s, the speed is
      // 4500 / 5.3 ≈ 849 per second, below the 900 reached while accelerating, so later-started
      // columns roll longer.
      FSMController.CurrentSpeed = m_distance / (FSMController.ConstanceTime + FSMController.DelayTime);
      m_open = true;
    }

    public override void Update()
    {
      base.Update();
      if (m_open && m_distance > 0)
      {
        float dis = FSMController.CurrentSpeed * DeltaTime;
        m_distance -= dis;
        Vector3 position = FSMController.m_superList.Container.transform.localPosition;
        FSMController.m_superList.Container.transform.localPosition = new Vector3(position.x, position.y - dis);
      }
      else
      {
        m_open = false;
        FSMController.ChangeState(FSMController.GetState(EErnieStateType.SlowDown));
      }
    }
  }
}
