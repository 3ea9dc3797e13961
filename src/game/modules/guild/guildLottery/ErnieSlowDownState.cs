/*
 * Brakes the column to a stop. Execute measures how far the container still lies above half a card
 * height, then picks a uniform deceleration that brings the current speed to zero over that
 * distance. Update scrolls and slows down each frame, then hands over to the stop state. The
 * rolling effect is hidden on entry.
 */
using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class ErnieSlowDownState : ErnieStateBase
  {
    protected float m_acceleratedSpeed;
    private float m_decelerateSpeed = 3f;

    public ErnieSlowDownState(WidgetOneListCards controller, EErnieStateType type) : base(controller, type)
    {
      m_canChangeState.Add(EErnieStateType.Stop);
      m_canChangeState.Add(EErnieStateType.Idle);
    }

    public override void Execute()
    {
      base.Execute();
      FSMController.m_effectRoll.SetActive(false);
      m_open = false;
      // Tracing a 5000-unit list of 100-unit cards: the container starts at 4950 and drops 250 and
      // then 4500, leaving Y = 200. That leaves 150 to go to reach 50.
      m_distance = FSMController.SuperListContainerY - FSMController.SingleDataHeight / 2;
      // This mirrors the acceleration math. With 849 per second: 2 * 150 / 849 ≈ 0.353 s.
      float time = 2 * m_distance / FSMController.CurrentSpeed;
      // 849 / 0.353 ≈ 2403 units per second squared, reaching zero speed as the distance runs out.
      m_acceleratedSpeed = FSMController.CurrentSpeed / time;
      GuildDebug.LogClientNomal("加速度 = " + m_acceleratedSpeed + "  估计最大速度 = " + FSMController.CurrentSpeed);
      m_open = true;
    }

    public override void Update()
    {
      base.Update();
      if (m_distance > 0 && m_open)
      {
        float dis = FSMController.CurrentSpeed * DeltaTime;
        FSMController.CurrentSpeed -= m_acceleratedSpeed * DeltaTime;
        m_distance -= dis;
        Vector3 position = FSMController.m_superList.Container.transform.localPosition;
        FSMController.m_superList.Container.transform.localPosition = new Vector3(position.x, position.y - dis);
      }
      else
      {
        m_open = false;
        // If the container is already at or below the end point, the first Update goes straight to
        // Stop.
        FSMController.ChangeState(FSMController.GetState(EErnieStateType.Stop));
      }
    }
  }
}
