/*
 * Controller for one digit strip, built as a state machine over a scrolling list. Awake creates
 * one state object per EErnieStateType and starts in Idle. Begin records the target and delay and
 * requests Start, after which each state switches to the next: Start, Accelerate, ConstantSpeed,
 * SlowDown, Stop, then back to Idle. ChangeState lets a switch through only if the current state
 * lists the target. The height and speed properties are the shared data the states read and write.
 */
namespace game.modules.operateActivity
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.ui;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class WidgetOneListNumbers : FSMManager<WidgetOneListNumbers>
    {
        [HideInInspector, UIChild("this")]
        public SuperList m_superList;
        [HideInInspector]
        public char m_finalNum { get; private set; }
        [HideInInspector]
        public char m_lastNum { get; private set; }
        public float DelayTime { get; private set; }
        public float TimeScale
        {
            get
            {
                return this.m_timeScale;
            }
            set
            {
                this.m_timeScale = value;
            }
        }
        public int DataCount
        {
            get
            {
                return this.m_dataCount;
            }
        }

        [HideInInspector]
        public float CurrentSpeed { get; set; }

        public float AllDataHeight
        {
            get
            {
                // Depends on how many cards were last set: one after SetData, and DataCount after
                // the Start state rebuilds the list.
                return (this.m_allDatas.Count * this.SingleDataHeight);
            }
        }

        public float SingleDataHeight
        {
            get
            {
                // Height of one card, taken from the size of the RectTransform on m_superList.go.
                return ((RectTransform) this.m_superList.go.transform).sizeDelta.y;
            }
        }

        public float ConstantDisdancePercent
        {
            get
            {
                return this.m_constantDisdancePercent;
            }
        }

        public float ConstanceTime
        {
            get
            {
                return this.m_constantSpeedTime;
            }
        }

        public float SuperListContainerY
        {
            get
            {
                return this.m_superList.Container.transform.localPosition.y;
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            this.m_allState.Add(EErnieStateType.Idle, new ErnieIdleState(this, EErnieStateType.Idle));
            this.m_allState.Add(EErnieStateType.Start, new ErnieStartState(this, EErnieStateType.Start));
            this.m_allState.Add(EErnieStateType.Accelerate, new ErnieAccelerateState(this, EErnieStateType.Accelerate));
            this.m_allState.Add(EErnieStateType.ConstantSpeed, new ErnieConstantSpeedState(this, EErnieStateType.ConstantSpeed));
            this.m_allState.Add(EErnieStateType.SlowDown, new ErnieSlowDownState(this, EErnieStateType.SlowDown));
            this.m_allState.Add(EErnieStateType.Stop, new ErnieStopState(this, EErnieStateType.Stop));
            this.CurrentState = this.m_allState[EErnieStateType.Idle];
        }

        public void Begin(float delayTime, char finalNumber)
        {
            this.DelayTime = delayTime;
            // The previous target moves to m_lastNum, which the Start state puts on the last card.
            // These fields are written before the switch is checked, so they change even if Start
            // is refused.
            this.m_lastNum = this.m_finalNum;
            this.m_finalNum = finalNumber;
            this.CurrentSpeed = 0f;
            // Only Idle allows Start, so a Begin during a spin logs an error and the current spin
            // continues.
            this.ChangeState(this.GetState(EErnieStateType.Start));
        }

        public override void ChangeState(IState<WidgetOneListNumbers> state)
        {
            ErnieStateBase base2 = state as ErnieStateBase;
            SuperDebug.Log("当前状态 " + base2.StateType);
            // The check uses the current state's allowed list, not the target's.
            if (((ErnieStateBase) this.CurrentState).CheckStateCanChange(base2.StateType))
            {
                base.ChangeState(state);
            }
            else
            {
                SuperDebug.LogError(string.Format(game.modules.guild.GuildTextConst.GuildOneListCardText1, ((ErnieStateBase) this.CurrentState).StateType, base2.StateType));
            }
        }

        public ErnieStateBase GetState(EErnieStateType type)
        {
            if (this.m_allState.ContainsKey(type))
            {
                return this.m_allState[type];
            }
            SuperDebug.LogError("找不到该状态： type = " + type);
            return null;
        }

        public void SetData(char number, bool isNotYetBegin = true)
        {
            // Stored as the target, so a later Begin puts it on the last card as the previous
            // digit.
            this.m_finalNum = number;
            this.m_allDatas = new List<FCatSingleCardData>();
            FCatSingleCardData item = new FCatSingleCardData();
            item.number = number;
            this.m_allDatas.Add(item);
            this.m_superList.SetData<FCatSingleCardData>(this.m_allDatas);
        }

        public override void Update()
        {
            base.Update();
        }

        public Action<WidgetOneListNumbers> OnActionComplete;
        public List<FCatSingleCardData> m_allDatas;
        [SerializeField, HeaderAttribute("数据长度")]
        private int m_dataCount = 30;
        [SerializeField, HeaderAttribute("匀速时间")]
        private float m_constantSpeedTime = 1f;
        /// <summary>
        /// Share of the strip height crossed at constant speed; the acceleration phase covers half
        /// of the rest.
        /// </summary>
        [SerializeField, RangeAttribute(0f, 0.9f), HeaderAttribute("匀速整体距离百分比")]
        private float m_constantDisdancePercent = 0.9f;
        private float m_timeScale = 1f;
        public readonly int AccelerationCard = 3;
        private Dictionary<EErnieStateType, ErnieStateBase> m_allState = new Dictionary<EErnieStateType, ErnieStateBase>();
    }
}
