/*
 * Shared base of the spin states. Each subclass lists the states it may hand over to, and the
 * controller checks that list on every change. Update refreshes a scaled frame time before a
 * subclass moves the list. m_distance holds the distance left in the current phase, and m_open
 * marks it as live.
 */
using Assets.Scripts.lib.eventBus;

using System.Collections.Generic;
using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class ErnieStateBase : IState<WidgetOneListCards>
  {
    protected float m_distance;
    protected bool m_open;
    /// <summary>
    /// These are the allowed targets of a transition out of this state.
    /// </summary>
    protected List<EErnieStateType> m_canChangeState = new List<EErnieStateType>();

    public ErnieStateBase(WidgetOneListCards controller, EErnieStateType type)
    {
      FSMController = controller;
      StateType = type;
    }

    public EErnieStateType StateType { get; protected set; }
    public float TimeScale
    {
      get
      {
        return FSMController.TimeScale;
      }
    }

    protected float DeltaTime { get; private set; }
    public WidgetOneListCards FSMController { get; protected set; }

    public bool CheckStateCanChange(EErnieStateType type)
    {
      if (!m_canChangeState.Contains(type))
      {
        return false;
      }
      return true;
    }

    public virtual void Execute()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Stop()
    {
      // Every concrete state except Idle lists Idle as an allowed target, so stopping returns them
      // all to rest.
      FSMController.ChangeState(FSMController.GetState(EErnieStateType.Idle));
    }

    public virtual void Update()
    {
      // Subclasses call this first, so the distance they move uses this frame's time multiplied by
      // the controller's TimeScale.
      DeltaTime = Time.deltaTime * TimeScale;
    }
  }
}
