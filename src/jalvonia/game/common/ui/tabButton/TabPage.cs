/*
 * The default tab page activates or deactivates its GameObject; subclasses may override both
 * hooks, which receive the tab index.
 */
using UnityEngine;

namespace jalvonia.game.common.ui.tabButton
{
  public class TabPage : MonoBehaviour
  {
 
    //页面打开的时候
    public virtual void OnTabPageActive(int index)
    {
      gameObject.SetActive(true);
    }

    //页面关闭的时候
    public virtual void OnTabPageDeactive(int index)
    {
      gameObject.SetActive(false);
    }
  }
}
