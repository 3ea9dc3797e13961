/*
 * Drives the card columns for one guild lottery roll. SetData shows either the target on every
 * column (before any roll has happened) or each column's own current option. BeginRock starts the
 * columns that need to spin, with staggered delays, and raises OnErnieWorkComplete when the last
 * started column finishes. A touch layer stays active under GuideLayer while the roll runs.
 */
using game.common.ui.events;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.guild.guildLottery
{
  public class WidgetGuildErnie : MonoBehaviour
  {
    public delegate void DOnErnieWorkComplete();
    public event DOnErnieWorkComplete OnErnieWorkComplete;

    [UIChild("single_model")]
    private WidgetSingleCard m_singleModel;

    [UIList("Panel_list_", 1, 6, false)]
    private List<WidgetOneListCards> m_listRows;

    [UIChild("TouchLayer")]
    private UIEventListener m_touchLayer;
    
    private int m_targetOption;
    /// <summary>
    /// True when every option was 0, meaning nothing has been rolled yet; on such a roll every
    /// column spins.
    /// </summary>
    private bool m_isFirstRock;
    private bool m_isTouch;

    public void SetData(List<int> listOption, int targetOption)
    {
      m_targetOption = targetOption;
      // A list of all zeros means nothing has been rolled yet.
      m_isFirstRock = CheckHaveNotYetBegun(listOption);
      if (m_isFirstRock)
      {
        for (int i = 0; i < m_listRows.Count; i++)
        {
          // Columns beyond the option list keep their current display.
          if (i < listOption.Count)
          {
            // Set before SetData, which uses it to decide whether the effect starts on.
            m_listRows[i].m_targetNum = targetOption;
            m_listRows[i].SetData(targetOption, m_isFirstRock);
          }
        }
      }
      else
      {
        for (int i = 0; i < m_listRows.Count; i++)
        {
          if (i < listOption.Count)
          {
            m_listRows[i].m_targetNum = targetOption;
            m_listRows[i].SetData(listOption[i], m_isFirstRock);
          }
        }
      }
    }

    public void BeginRock(List<int> listOption)
    {
      SoundPlay.Instance.PlayAvgVoice(63, AvgVoiceType.LoopVoice);
      m_touchLayer.gameObject.SetActive(true);
      // Reparented to the scene object named GuideLayer for the duration of the roll, and put back
      // under this widget when the work completes.
      m_touchLayer.transform.SetParent(GameObject.Find("GuideLayer").transform);
      m_isTouch = false;
      WidgetOneListCards last = null;
      int index = 0;
      for (int i = 0; i < m_listRows.Count; i++)
      {
        m_listRows[i].TimeScale = 1f;
        if (i < listOption.Count)
        {
          // On later rolls, a column that already shows the target with the same option keeps it
          // and does not spin.
          if (m_listRows[i].m_finalNum == listOption[i] && listOption[i] == m_targetOption && !m_isFirstRock)
          {
            continue;
          }
          // Delays count only spinning columns. With columns 2 and 4 of 6 skipped, the others get
          // 0, 0.3, 0.6 and 0.9 s.
          m_listRows[i].Begin(index * 0.3f, listOption[i]);
          // The last started column has the largest delay, which lengthens its constant-speed and
          // slow-down phases. It is therefore the one expected to stop last, and the only one
          // given a callback.
          last = m_listRows[i];
          index++;
        }
      }
      // If no row spins, no completion callback is hooked, so the work is completed on the next
      // frame, once the caller has finished setting up the roll.
      if (last == null)
      {
        Assets.Scripts.lib.superTween.SuperTween.Instance.NextFrameCall(() =>
        {
          SoundPlay.Instance.StopAvgVoice(AvgVoiceType.LoopVoice);
          if (OnErnieWorkComplete != null)
          {
            m_touchLayer.transform.SetParent(transform);
            m_touchLayer.gameObject.SetActive(false);
            OnErnieWorkComplete();
          }
        });
        return;
      }
      last.OnActionComplete = OnActionFinished;
    }

    private void OnActionFinished(WidgetOneListCards obj)
    {
      SoundPlay.Instance.StopAvgVoice(AvgVoiceType.LoopVoice);
      // Unhooked so that, in a later roll where this column is not the last to start, it does not
      // report completion.
      obj.OnActionComplete = null;
      if (OnErnieWorkComplete != null)
      {
        m_touchLayer.transform.SetParent(transform);
        m_touchLayer.gameObject.SetActive(false);
        OnErnieWorkComplete();
      }
    }

    private void Awake()
    {
      // Binds the UIChild and UIList fields before the touch layer is used.
      this.InitAllChildren();
      UIEventListener uiEventListener = m_touchLayer;
      m_touchLayer.gameObject.SetActive(false);
      uiEventListener.onClick = OnTouchLayerClicked;
    }

    private void OnTouchLayerClicked(GameObject obj)
    {
    }

    private void Start()
    {
      m_singleModel.gameObject.SetActive(false);
    }

    public static bool CheckHaveNotYetBegun(List<int> listOption)
    {
      // Returns true for an empty list as well.
      for (int i = 0; i < listOption.Count; i++)
      {
        if (listOption[i] != 0)
        {
          return false;
        }
      }
      return true;
    }
  }
}
