/*
 * A tab button that swaps between a normal and a selected graphic and shows or hides its TabPage.
 * Clicks arrive through a PointerClickComponent added in Awake. They are forwarded as
 * OnSelectButtonClicked carrying the button itself, which TabController handles by calling Open on
 * every button with the chosen index.
 */
using game.modules.share;
using UnityEngine;

namespace jalvonia.game.common.ui.tabButton
{
  public class TabButton : MonoBehaviour
  {
    /// <summary>
    /// 按钮图片
    /// </summary>
    public GameObject Nomal;

    public GameObject Select;

    /// <summary>
    /// 目标Panel
    /// </summary>
    public TabPage TargetPanel;

    /// <summary>
    /// 唯一的Index
    /// </summary>
    public int Index;

    /// <summary>
    /// 是否限制预制代码,全局备用
    /// </summary>
    public System.Func<int, bool> PreFunc;

    /// <summary>
    /// 是否可以重复点击
    /// </summary>
    public bool CanBeRepeatClicked;

    //按钮选中回调
    public delegate void DOnSelectButtonClicked(TabButton self);

    public delegate bool DPreScaleButtonClicked(int index);

    //当选中按钮被按下的时候广播
    public event DOnSelectButtonClicked OnSelectButtonClicked;

    public event DPreScaleButtonClicked OnPreScaleButtonClicked;

    protected virtual void Awake()
    {
      // The button starts in the unselected look until Open is called.
      gameObject.AddComponent<PointerClickComponent>().OnClick = OnSelfClicked;
      if (null != Nomal)
      {
        Nomal.gameObject.SetActive(true);
      }
      if (null != Select)
      {
        Select.gameObject.SetActive(false);
      }
    }

    /// 自身按钮被点击
    protected void OnSelfClicked(GameObject obj)
    {
      if (null != OnSelectButtonClicked)
        OnSelectButtonClicked(this);
    }

    protected bool OnPreScaleSelfClicked()
    {
      // With no subscriber, scaling is allowed; with several subscribers, only the last handler's
      // return value counts.
      return OnPreScaleButtonClicked == null || OnPreScaleButtonClicked(Index);
    }

    //选中该按钮
    public void Open(int selectIndex)
    {
      // Both graphics must be assigned, otherwise nothing changes and TargetPanel is not notified
      // either.
      if (null != Nomal && null != Select)
      {
        Nomal.gameObject.SetActive(!(Index == selectIndex));
        Select.gameObject.SetActive(Index == selectIndex);
        if (null != TargetPanel)
        {
          if (Index == selectIndex)
          {
            TargetPanel.OnTabPageActive(Index);
          }
          else
          {
            TargetPanel.OnTabPageDeactive(Index);
          }
        }
      }
    }
  }
}
