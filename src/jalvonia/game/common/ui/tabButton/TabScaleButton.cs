/*
 * A TabButton that grows to 1.1 scale while pressed and returns to 1 on release, each only when
 * the pre-scale check allows it. It raises its click event from a coroutine after yielding
 * Yielders.EndOfFrame.
 */
using System.Collections;
using game.modules.share;
using UnityEngine;
using utils;

namespace jalvonia.game.common.ui.tabButton
{
  public class TabScaleButton : TabButton
  {
    protected virtual void Awake()
    {
      // This wires its own OnSelfClicked, which hides the base one, so every click goes through
      // the coroutine.
      var comp= gameObject.AddComponent<PointerClickComponent>();
      comp.OnClick = OnSelfClicked;
      comp.OnPress = OnSelfPress;
      comp.OnUp = OnSelfUp;
      if (null != Nomal)
      {
        Nomal.gameObject.SetActive(true);
      }
      if (null != Select)
      {
        Select.gameObject.SetActive(false);
      }
    }
    IEnumerator ClickCoroutine(GameObject obj)
    {
      yield return Yielders.EndOfFrame;
      base.OnSelfClicked(obj);
    }
    protected new void OnSelfClicked(GameObject obj)
    {
      Assets.Scripts.game.common.ui.StartCoroutineManager.Start(ClickCoroutine(obj));
    }

    /// <summary>
    /// 自身按钮被按下
    /// </summary>
    /// <param name="obj"></param>
    protected void OnSelfPress(GameObject obj)
    {
      // Under a TabController this check is false unless its PreScaleButtonClicked handler returns
      // true.
      if (OnPreScaleSelfClicked())
      {
        gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
      }
    }

    /// <summary>
    /// 自身按钮被放开
    /// </summary>
    /// <param name="obj"></param>
    protected void OnSelfUp(GameObject obj)
    {
      if (OnPreScaleSelfClicked())
      {
        gameObject.transform.localScale = Vector3.one;
      }
    }

    //选中该按钮
    public new void Open(int selectIndex)
    {
      base.Open(selectIndex);
    }
  }
}
