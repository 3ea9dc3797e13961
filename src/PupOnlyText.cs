/*
 * Shows one line of caution text under the top pop-up layer and reports when its effect ends.
 * Awake binds the child references, reparents the object and forwards the effect trigger's end
 * event. Callers then call Setup to place the text and icon and Play to fire the animator trigger,
 * and OnEffectCompletePlay is raised when the effect finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PupOnlyText : MonoBehaviour
{
    public delegate void DOnEffectCompletePlay();
    public event DOnEffectCompletePlay OnEffectCompletePlay;

    [UIChild("Text_caution")]
    private Text m_textContent;
    [UIChild("Image_report")]
    private RectTransform _reportIcon;
    [UIChild("mian")]
    private game.common.effect.UIEffectTrigger m_effectTrigger;
    [UIChild("mian")]
    private Animator _anim;

    void Awake()
    {
        this.InitAllChildren();
        Transform top = GameObject.Find("TopPopLayer").GetComponent<Transform>();
        transform.SetParent(top, false);
        m_effectTrigger.OnAnimationPlayEnd += OnEffectPlayEndCallback;
        // With unscaled time, the animation keeps running even when Time.timeScale is zero.
        _anim.updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    public void Setup(string strContent)
    {
        m_textContent.text = strContent;
        // The icon sits left of the text's centre by half the text's preferred width plus 90, e.g.
        // a 200-wide text puts it at x = -(100 + 90) = -190.
        _reportIcon.anchoredPosition = new Vector2(-(m_textContent.preferredWidth / 2 + 90f), 0);
    }

    public void Play()
    {
        _anim.SetTrigger("show");
    }

    private void OnEffectPlayEndCallback()
    {
        if (OnEffectCompletePlay != null)
        {
            OnEffectCompletePlay();
        }
    }
}
