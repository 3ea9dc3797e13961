/*
 * Shared base for the digit-strip states. Each state holds its controller, its type and a list of
 * the states it may switch to, which the controller's ChangeState checks before switching.
 * Subclasses use m_distance and m_open for their motion and rely on Update to refresh DeltaTime.
 */
namespace game.modules.operateActivity
{
    using Assets.Scripts.lib.superList;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ErnieStateBase : IState<WidgetOneListNumbers>
    {
        protected float m_distance;
        /// <summary>
        /// Cleared while a state recomputes its motion and set afterwards; the subclasses' Update
        /// only moves the container while it is true.
        /// </summary>
        protected bool m_open;
        protected List<EErnieStateType> m_canChangeState = new List<EErnieStateType>();

        public ErnieStateBase(WidgetOneListNumbers controller, EErnieStateType type)
        {
            this.FSMController = controller;
            this.StateType = type;
        }

        public bool CheckStateCanChange(EErnieStateType type)
        {
            return this.m_canChangeState.Contains(type);
        }

        public virtual void Execute()
        {
        }

        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
            // Allowed from every state except Idle, whose list holds only Start.
            this.FSMController.ChangeState(this.FSMController.GetState(EErnieStateType.Idle));
        }

        public virtual void Update()
        {
            // Scaled by the controller's TimeScale, which the roll widget raises on a tap to speed
            // up every phase; subclasses must call this before using DeltaTime.
            this.DeltaTime = Time.deltaTime * this.TimeScale;
        }

        public EErnieStateType StateType { get; protected set; }

        public float TimeScale
        {
            get
            {
                return this.FSMController.TimeScale;
            }
        }

        protected float DeltaTime { get; private set; }

        public WidgetOneListNumbers FSMController { get; protected set; }
    }
}
