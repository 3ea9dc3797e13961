/*
 * A task tab button that switches between a grey locked look and a normal look and can play an
 * entry animation. Awake binds children, keeps the animation off until PlayAction, and greys the
 * locked child. Unlock shows exactly one of the two children and stores the condition text for
 * callers.
 */
namespace game.modules.task {
  using UnityEngine;
  using utils;

  public class TaskTabButtom : MonoBehaviour {
    [UIChild("this")]
    private Animation m_anim;
    public bool IsUnlock { get; private set; }
    public string UnlockCondition { get; private set; }

    [UIChild("Panel_yeqian_daily_grey")]
    private GameObject compLock;

    [UIChild("Panel_yeqian_daily_nor")]
    private GameObject compUnlock;

    public TaskTabButtom() { }

    private void Awake() {
      this.InitAllChildren();
      this.m_anim.enabled = false;

      UiUtils.SetGaryMaskMaterial(this.compLock, false);
      UiUtils.SetGaryMask(this.compLock, 1);
    }

    public void Unlock(bool isUnock, string condition) {
      this.IsUnlock = isUnock;
      this.UnlockCondition = condition;
      this.compLock.SetActive(!isUnock);
      this.compUnlock.SetActive(isUnock);
    }

    public void PlayAction() {
      this.m_anim.enabled = true;
      this.m_anim.Play("formpage_in_UITask");
      // Resetting time to 0 after Play starts the clip from its beginning.
      this.m_anim["formpage_in_UITask"].time = 0;
      this.m_anim.clip = this.m_anim.GetClip("formpage_in_UITask");
    }
  }
}
