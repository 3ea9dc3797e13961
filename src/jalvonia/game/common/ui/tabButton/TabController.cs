/*
 * Keeps a list of TabButtons and subscribes to their events to enforce a single selection. A child
 * click passes the repeat and PreButtonClicked checks, plays a sound, raises OnButtonClicked, then
 * opens every button with that index. m_lastSelectBtn backs CurrentIndex. Buttons come from the
 * serialized list, direct children in Awake, and AddChild; Start can select DefaultIndex.
 */
using UnityEngine;
using System.Collections.Generic;

namespace jalvonia.game.common.ui.tabButton
{
  public class TabController : MonoBehaviour
  {
    public int DefaultIndex;

    public delegate void DOnButtonClicked(int index);

    public delegate bool DPreButtonClicked(int index);

    public delegate bool DPreScaleButtonClicked(int index);

    [SerializeField]
    private List<TabButton> m_listButtons = new List<TabButton>();

    private TabButton m_lastSelectBtn;

    //当选中按钮被按下的时候广播
    public event DOnButtonClicked OnButtonClicked;

    public event DPreButtonClicked PreButtonClicked;

    public event DPreScaleButtonClicked PreScaleButtonClicked;

    [Header("音响ID,等于0时不生效")]
    public int SoundId = 5;

    [Header("是否开始的时候复位")]
    [SerializeField]
    private bool ResetWithStart=true;

    public int CurrentIndex
    {
      get
      {
        if (null == m_lastSelectBtn)
        {
          // -1 means nothing is selected yet, or the selection was cleared by ClearLastSelectBtn.
          return -1;
        }
        return m_lastSelectBtn.Index;
      }
    }

    [Header("唤醒是否添加子级按钮")]
    [SerializeField]
    private bool AwakeAddChildTabBtn = true;

    private void Awake()
    {
      if (AwakeAddChildTabBtn)
        AddChildTabBtn();
    }

    void AddChildTabBtn()
    {
      // Only direct children are checked, and a child already in the serialized list is not added
      // twice.
      int n = gameObject.transform.childCount;
      List<TabButton> temList = new List<TabButton>();
      for (int i = 0; i < n; i++)
      {
        TabButton btn = gameObject.transform.GetChild(i).GetComponent<TabButton>();
        if (null == btn)
        {
          continue;
        }
        temList.Add(btn);
      }
      for (int i = 0, iMax = temList.Count; i < iMax; ++i)
      {
        if (!m_listButtons.Contains(temList[i]))
          m_listButtons.Add(temList[i]);
      }

      // Subscribes every listed button, including serialized ones, so this must run once per
      // controller or handlers attach twice.
      for (int i = 0; i < m_listButtons.Count; i++)
      {
        m_listButtons[i].OnSelectButtonClicked += OnChildBeClicked;
        m_listButtons[i].OnPreScaleButtonClicked += OnPreScaleChildBeClicked;
      }
    }

    void Start()
    {
      if (ResetWithStart)
        Reset();
    }

    /// <summary>
    /// 复位到默认的Index 按钮
    /// </summary>
    public void Reset()
    {
      // Unity also calls a method named Reset in the editor when the component is added or reset.
      // A matching button fires OnButtonClicked before m_lastSelectBtn is set; if none matches,
      // the old selection stays recorded.
      for (int i = 0; i < m_listButtons.Count; i++)
      {
        m_listButtons[i].Open(DefaultIndex);
        if (m_listButtons[i].Index == DefaultIndex)
        {
          if (OnButtonClicked != null)
          {
            OnButtonClicked(DefaultIndex);
          }
          m_lastSelectBtn = m_listButtons[i];
        }
      }
    }

    /// <summary>
    /// 复位到下标为index的按钮，并且触发其点击事件
    /// </summary>
    public void SetToButton(int index)
    {
      // Works like Reset with a given index, and raises OnButtonClicked even if that button is
      // already selected.
      for (int i = 0; i < m_listButtons.Count; i++)
      {
        m_listButtons[i].Open(index);
        if (m_listButtons[i].Index == index)
        {
          if (OnButtonClicked != null)
          {
            OnButtonClicked(index);
          }
          m_lastSelectBtn = m_listButtons[i];
        }
      }
    }

    //刷新当前按钮对应的页面，直接触发按钮点击事件
    public void RefreshPage()
    {
      if (null == m_lastSelectBtn)
      {
        return;
      }
      // Re-raises OnButtonClicked and reactivates the page without changing the graphics.
      if (OnButtonClicked != null)
      {
        OnButtonClicked(m_lastSelectBtn.Index);
      }
      if (null == m_lastSelectBtn.TargetPanel)
        return;
      m_lastSelectBtn.TargetPanel.OnTabPageActive(m_lastSelectBtn.Index);
    }

    public void ClearLastSelectBtn()
    {
      m_lastSelectBtn = null;
    }

    //子按钮被点击
    void OnChildBeClicked(TabButton self)
    {
      //如果不能重复点击，则进行判断
      if (!self.CanBeRepeatClicked && self == m_lastSelectBtn)
        return;

      //如果没通过检测
      if (null != PreButtonClicked && !PreButtonClicked(self.Index))
        return;

      if (0 != SoundId)
      {
        SoundPlay.Instance.PlayEffectByID(SoundId);
      }
      // Listeners run before the buttons are reopened and before m_lastSelectBtn changes, so they
      // still read the old CurrentIndex.
      if (null != OnButtonClicked)
      {
        OnButtonClicked(self.Index);
      }
      for (int i = 0; i < m_listButtons.Count; i++)
      {
        m_listButtons[i].Open(self.Index);
      }

      m_lastSelectBtn = self;
    }

    //子按钮放开
    bool OnPreScaleChildBeClicked(int index)
    {
      // Unlike TabButton's own check, a missing handler here means false, so registered buttons
      // scale only if a controller handler returns true.
      return null != PreScaleButtonClicked && PreScaleButtonClicked(index);
    }

    /// <summary>
    /// 增加按钮
    /// </summary>
    /// <param name="childButton"></param>
    public void AddChild(TabButton childButton, int index)
    {
      // A button already in the list is ignored and keeps its old Index; a new one is not opened,
      // so it keeps its look until the next selection.
      if (!m_listButtons.Contains(childButton))
      {
        childButton.Index = index;
        childButton.OnSelectButtonClicked += OnChildBeClicked;
        childButton.OnPreScaleButtonClicked += OnPreScaleChildBeClicked;
        m_listButtons.Add(childButton);
      }
    }

    /// <summary>
    /// 如果已经添加存按钮,去掉移除列表中的指定按钮
    /// </summary>
    /// <param name="childButton"></param>
    public void Remove(TabButton childButton)
    {
      // Does not clear m_lastSelectBtn, so CurrentIndex may still report a removed button.
      if (m_listButtons.Contains(childButton))
      {
        childButton.OnSelectButtonClicked -= OnChildBeClicked;
        childButton.OnPreScaleButtonClicked -= OnPreScaleChildBeClicked;
        m_listButtons.Remove(childButton);
      }
    }

    /// <summary>
    /// 如果已经添加存按钮，按下标移除列表中的指定按钮
    /// </summary>
    /// <param name="index"></param>
    public void RemoveAt(int index)
    {
      // The index here is the list position, not TabButton.Index.
      if (m_listButtons.Count > index)
      {
        m_listButtons[index].OnSelectButtonClicked -= OnChildBeClicked;
        m_listButtons[index].OnPreScaleButtonClicked -= OnPreScaleChildBeClicked;
        m_listButtons.RemoveAt(index);
      }
    }

    /// <summary>
    /// 移除所有绑定的按钮
    /// </summary>
    public void RemoveAll()
    {
      for (int i = 0; i < m_listButtons.Count; i++)
      {
        m_listButtons[i].OnSelectButtonClicked -= OnChildBeClicked;
        m_listButtons[i].OnPreScaleButtonClicked -= OnPreScaleChildBeClicked;
      }
      m_listButtons.Clear();
    }

    /// 获得处于激活状态的TabButton个数
    public int GetActiveCount()
    {
      int count = 0;
      // i holds the count and iMax is the counter; only active, enabled buttons are counted.
      for (int i = m_listButtons.Count, iMax = 0; iMax < i; ++iMax)
      {
        if (!m_listButtons[iMax].isActiveAndEnabled)
          continue;
        count++;
      }
      return count;
    }
  }
}
