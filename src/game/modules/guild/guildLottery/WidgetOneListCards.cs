/*
 * One scrolling column of lottery cards, shown through a SuperList and animated by the Ernie
 * states. Awake binds the UI, registers one state per type and starts in Idle. Begin stores the
 * previous and new results and enters Start, after which the states chain on their own through
 * acceleration, constant speed, slow-down and stop. ChangeState refuses any transition the current
 * state does not list, and the geometry properties below supply the heights, share and time used
 * in the states' speed math.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;

using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

namespace game.modules.guild.guildLottery
{
  public class WidgetOneListCards : FSMManager<WidgetOneListCards>
  {
    [UIChild("eff_rolling")]
    [NonSerialized]
    public GameObject m_effectRoll;

    [HideInInspector]
    [UIChild("this")]
    public SuperList m_superList; // SuperList控件

    /// <summary>
    /// Cards of the current display. SetData rebuilds it with one card, and the Start state with
    /// DataCount cards.
    /// </summary>
    public List<SingleCardData> m_allDatas;
    /// <summary>
    /// Called by the Stop state once the column has stopped.
    /// </summary>
    public Action<WidgetOneListCards> OnActionComplete;

    [Header("数据长度")]
    [SerializeField]
    private int m_dataCount = 50;

    [SerializeField]
    [Header("匀速时间")]
    private float m_constantSpeedTime = 5f;

    [Range(0, 0.9f)]
    [Header("匀速整体距离百分比")]
    [SerializeField]
    private float m_constantDisdancePercent = 0.9f;

    private float m_timeScale = 1f;
    public readonly int AccelerationCard = 3;
    /// <summary>
    /// Start delay of this column, set by Begin; the constant-speed state adds it to that phase's
    /// duration.
    /// </summary>
    public float DelayTime { get; private set; }

    [HideInInspector]
    public int m_lastNum { get; private set; }
    [HideInInspector]
    public int m_finalNum { get; private set; }
    /// <summary>
    /// The result that counts as a win; it is compared with m_finalNum for the effects and the
    /// sound.
    /// </summary>
    public int m_targetNum { get; set; }

    private Dictionary<EErnieStateType, ErnieStateBase> m_allState = new Dictionary<EErnieStateType, ErnieStateBase>();

    //速度拨动当作放大镜放大 小于1时效果为缩小
    public float TimeScale
    {
      get
      {
        return m_timeScale;
      }
      set
      {
        m_timeScale = value;
      }
    }

    public int DataCount
    {
      get
      {
        return m_dataCount;
      }
    }
    public float AllDataHeight
    {
      get
      {
        // For example, 50 * 100 = 5000. Needs m_allDatas to be set.
        return m_allDatas.Count * SingleDataHeight;
      }
    }

    public float SingleDataHeight
    {
      get
      {
        // Height of the RectTransform of m_superList.go.
        return ((RectTransform)m_superList.go.transform).sizeDelta.y;
      }
    }

    public float ConstantDisdancePercent
    {
      get
      {
        return m_constantDisdancePercent;
      }
    }

    public float ConstanceTime
    {
      get
      {
        return m_constantSpeedTime;
      }
    }

    public float SuperListContainerY
    {
      get
      {
        // Local Y of the scrolled container; the slow-down state measures its remaining distance
        // from this.
        return m_superList.Container.transform.localPosition.y;
      }
    }

    [HideInInspector]
    public float CurrentSpeed { get; set; }

    private void Awake()
    {
      this.InitAllChildren();
      m_effectRoll.SetActive(false);
      // Each state gets this column as its controller. Idle is the entry state, so the first
      // change accepted is to Start.
      m_allState.Add(EErnieStateType.Idle, new ErnieIdleState(this, EErnieStateType.Idle));
      m_allState.Add(EErnieStateType.Start, new ErnieStartState(this, EErnieStateType.Start));
      m_allState.Add(EErnieStateType.Accelerate, new ErnieAccelerateState(this, EErnieStateType.Accelerate));
      m_allState.Add(EErnieStateType.ConstantSpeed, new ErnieConstantSpeedState(this, EErnieStateType.ConstantSpeed));
      m_allState.Add(EErnieStateType.SlowDown, new ErnieSlowDownState(this, EErnieStateType.SlowDown));
      m_allState.Add(EErnieStateType.Stop, new ErnieStopState(this, EErnieStateType.Stop));
      CurrentState = m_allState[EErnieStateType.Idle];
    }

    public void Begin(float delayTime, int index)
    {
      DelayTime = delayTime;
      // The old result moves to m_lastNum before the new one is stored, so the Start state can
      // build its card list from both.
      m_lastNum = m_finalNum;
      m_finalNum = index;
      CurrentSpeed = 0;
      // Start's Execute chains straight to Accelerate inside this call.
      ChangeState(GetState(EErnieStateType.Start));
      // Set after the spin has begun; the states read it only in Update.
      TimeScale = StaticData.GetData<CommonObj>(1).sociaty_bar_animation_accelerate;
    }

    public void SetData(int option, bool isNotYetBegin = true)
    {
      // This also becomes the m_lastNum of the next Begin.
      m_finalNum = option;
      m_allDatas = new List<SingleCardData>();
      SingleCardData singleData = new SingleCardData();
      singleData.Index = option;
      // The effect starts on only after a roll has happened and this option is the target, so
      // m_targetNum must be set first.
      singleData.initEffectOpen = !isNotYetBegin && option == m_targetNum;
      m_allDatas.Add(singleData);
      m_superList.SetData(m_allDatas);
    }

    public override void ChangeState(IState<WidgetOneListCards> state)
    {
      ErnieStateBase stateBase = state as ErnieStateBase;
      GuildDebug.LogClientNomal("当前状态 " + stateBase.StateType);
      // Every change goes through the current state's list. For example, Idle accepts only Start,
      // so a Begin while a spin is running is refused and logged.
      if (!((ErnieStateBase)CurrentState).CheckStateCanChange(stateBase.StateType))
      {
        GuildDebug.LogError(string.Format(GuildTextConst.GuildOneListCardText1, ((ErnieStateBase)CurrentState).StateType, stateBase.StateType));
        return;
      }
      base.ChangeState(state);
    }

    public override void Update()
    {
      base.Update();
    }

    public ErnieStateBase GetState(EErnieStateType type)
    {
      if (!m_allState.ContainsKey(type))
      {
        GuildDebug.LogError("找不到该状态： type = " + type);
        return null;
      }
      return m_allState[type];
    }
  }
}
