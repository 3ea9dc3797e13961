/*
 * Fades a caution pop-up in, holds it, fades it out and then destroys it. Init must run first: it
 * caches the CanvasGroup, the background and the text, and moves the object to the end of the top
 * pop-up layer. AlertPop sets the text and arms the pop-up, and the next Update starts the tween
 * chain. StartAlert does the same at once, and after that isPoped keeps StartAlert from starting
 * it again.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using UnityEngine.UI;

public class PupScript:MonoBehaviour
{
    /// <summary>
    /// 单位:像素
    /// </summary>
    public float moveDistance = 30f;
    
    private Text showMsg;
    private Image bg;
    private bool isPop;
    private bool isPoped;
    private CanvasGroup cg;

    public void Init()
    {
        cg = gameObject.GetComponent<CanvasGroup>();
        bg = PublicTools.FindChild(gameObject,"Image_caution_bg").GetComponent<Image>();
        showMsg = PublicTools.FindChild(gameObject,"Text_caution").GetComponent<Text>();

        Transform top = GameObject.Find("TopPopLayer").GetComponent<Transform>();
        transform.SetParent(top);
        transform.position = top.position;
        transform.SetAsLastSibling();
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
    }

    void Update()
    {
        if (isPop)
        {
            Tween();
            isPop = false;
            isPoped = true;
        }
    }

    public void AlertPop(string title,bool isAlert)
    {
        showMsg.text = title;
        isPop = isAlert;
    }

    public bool StartAlert()
    {
        // Returns false without restarting anything once the tween has been started through
        // Update.
        if (!isPoped)
        {
            isPop = true;
            Update();
            return true;
        }
        return false;
    }

    private void Tween()
    {
        // The chain fades alpha from 0 to 1 over 0.2, waits 2, then fades from 1 to 0 over 1, and
        // TweenEnd destroys the object when the fade-out completes.
        SuperTween.Instance.To(0, 1, .2f, (value) =>
        {
            cg.alpha = value;
        }, () => 
        {
            SuperTween.Instance.DelayCall(2, () => 
            {
                SuperTween.Instance.To(1, 0, 1, TweenDel, TweenEnd);
            });
        });
    }

    private void TweenDel(float delta)
    {
        cg.alpha = delta;
    }

    private void TweenEnd()
    {
        Destroy(gameObject);
    }
}
