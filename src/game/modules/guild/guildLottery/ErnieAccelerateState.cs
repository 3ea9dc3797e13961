/*
 * Ramps the column's scroll speed up from rest over the first part of a spin. Execute works out a
 * uniform acceleration that reaches the constant-phase speed after covering half of the height not
 * spent at constant speed. Update steps the container down each frame until that distance is used
 * up, then hands over to the constant-speed state.
 */
using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class ErnieAccelerateState : ErnieStateBase
  {
    protected float m_acceleratedSpeed;

    public ErnieAccelerateState(WidgetOneListCards controller, EErnieStateType type) : base(controller, type)
    {
      m_canChangeState.Add(EErnieStateType.ConstantSpeed);
      m_canChangeState.Add(EErnieStateType.Idle);
    }

    public override void Execute()
    {
      base.Execute();
      m_open = false;
      // For example, 50 cards of 100 units with a 0.9 share give 5000 * 0.1 / 2 = 250.
      m_distance = FSMController.AllDataHeight * (1 - FSMController.ConstantDisdancePercent) / 2f;
      // This is the target speed for the constant phase: 0.9 * 5000 / 5 s = 900 per second.
      float speed = FSMController.ConstantDisdancePercent * FSMController.AllDataHeight / FSMController.ConstanceTime;
      // Starting from rest, covering d under uniform acceleration takes 2d / v: 2 * 250 / 900 ≈
      // 0.556 s.
      float time = 2 * m_distance / speed;
      // 900 / 0.556 ≈ 1620 units per second squared.
      m_acceleratedSpeed = speed / time;
      m_open = true;
    }

    public override void Update()
    {
      base.Update();
      if (m_distance > 0 && m_open)
      {
        // The distance uses the speed from before this frame's increase.
        float dis = FSMController.CurrentSpeed * DeltaTime;
        FSMController.CurrentSpeed += m_acceleratedSpeed * DeltaTime;
        m_distance -= dis;
        Vector3 position = FSMController.m_superList.Container.transform.localPosition;
        FSMController.m_superList.Container.transform.localPosition = new Vector3(position.x, position.y - dis);
      }
      else
      {
        m_open = false;
        FSMController.ChangeState(FSMController.GetState(EErnieStateType.ConstantSpeed));
      }
    }
  }
}
