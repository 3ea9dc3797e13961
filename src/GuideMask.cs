/*
 * Puts four panels (up, down, left, right) around a rectangular hole at center and resizes them
 * every LateUpdate so they fill the rest of the canvas. The panels stay transparent but still
 * catch taps outside the hole. A tap there counts as a mistake: it shows ring02 for a 0.6 delay,
 * plays the dialog's talk animation if the dialog is showing, and fades the panels in and out
 * through a chain of SuperTween calls. _tweenid and _errorTweenId hold the ids of the pending
 * tweens. Each id goes back to 0 when its chain finishes, and OnDisable and Dispose cancel any
 * still pending.
 */
using UnityEngine;
using Assets.Scripts.lib.superTween;
using game.common.ui.events;
using Assets.Scripts.lib.publicTools;
using game.modules.battle;
using game.common.guide;

/// <summary>
/// 引导遮罩用的
/// </summary>
public class GuideMask : MonoBehaviour {
    /// <summary>
    /// 引导点的位置
    /// </summary>
    [SerializeField]
    public RectTransform center;

    [SerializeField]
    private RectTransform up;
    [SerializeField]
    private RectTransform down;
    [SerializeField]
    private RectTransform left;
    [SerializeField]
    private RectTransform right;

    /// <summary>
    /// 按钮上的圆圈
    /// </summary>
    [SerializeField]
    private GameObject ring02;

    /// <summary>
    /// Half sizes of center and of the parent canvas; Init recomputes them at every Refrsh, so size
    /// changes are picked up.
    /// </summary>
    private float centerWidth;
    private float centerHeight;
    private float canvasWidth;
    private float canvasHeight;

    /// <summary>
    /// Id of the pending ring-hide delay; 0 means none is pending, because the delay's callback
    /// clears it.
    /// </summary>
    public int _tweenid;
    /// <summary>
    /// Id of whichever step of the flash chain is current; each step overwrites it, so removing
    /// this id stops the chain, and the last step sets it back to 0.
    /// </summary>
    public int _errorTweenId;

    [SerializeField]
    private GuideDialogAnimation _guideDialogAnimation;

    /// <summary>
    /// Cached CanvasGroups whose alpha ClickErrorTween animates together; Awake fills them, so
    /// Start, OnDisable and the tweens rely on Awake having run first.
    /// </summary>
    private CanvasGroup upImage;
    private CanvasGroup leftImage;
    private CanvasGroup downImage;
    private CanvasGroup rightImage;
    private CanvasGroup centerImage;


    /// <summary>
    /// Clicks and presses on the four surrounding panels are routed to the error handlers; center
    /// gets no listener here.
    /// </summary>
    private void Awake()
    {
        upImage = PublicTools.GetComponent<CanvasGroup>(up.gameObject);
        leftImage = PublicTools.GetComponent<CanvasGroup>(left.gameObject);
        downImage = PublicTools.GetComponent<CanvasGroup>(down.gameObject);
        rightImage = PublicTools.GetComponent<CanvasGroup>(right.gameObject);
        centerImage = PublicTools.GetComponent<CanvasGroup>(center.gameObject);


        UIEventListener.Get(up.gameObject).onClick = OnClickError;
        UIEventListener.Get(down.gameObject).onClick = OnClickError;
        UIEventListener.Get(left.gameObject).onClick = OnClickError;
        UIEventListener.Get(right.gameObject).onClick = OnClickError;
        UIEventListener.Get(up.gameObject).onDown = OnDownError;
        UIEventListener.Get(down.gameObject).onDown = OnDownError;
        UIEventListener.Get(left.gameObject).onDown = OnDownError;
        UIEventListener.Get(right.gameObject).onDown = OnDownError;
    }
	/// <summary>
	/// Starting at alpha 0 keeps the mask invisible until a wrong tap; in Unity, alpha alone
	/// doesn't stop a CanvasGroup from receiving raycasts, so the panels still catch taps.
	/// </summary>
	private void Start () {
        upImage.alpha = 0;
        leftImage.alpha = 0;
        downImage.alpha = 0;
        rightImage.alpha = 0;
        centerImage.alpha = 0;
	}

    /// <summary>
    /// Cancels pending tweens so their callbacks don't run on a disabled mask, and puts the ring
    /// and alphas back to hidden so the next enable starts hidden.
    /// </summary>
    private void OnDisable()
    {
        if (_tweenid > 0)
        {
            SuperTween.Instance.Remove(_tweenid);
            ring02.SetActive(false);
        }
        if (_errorTweenId > 0)
        {
            SuperTween.Instance.Remove(_errorTweenId);
            upImage.alpha = 0;
            leftImage.alpha = 0;
            downImage.alpha = 0;
            rightImage.alpha = 0;
            centerImage.alpha = 0;
        }
    }

    /// <summary>
    /// At guide index 10017 or 10018, a press on the panels starts the battle view's guide combo
    /// instead of counting as a mistake; OnClickError returns early at the same indices, so nothing
    /// else runs for those taps.
    /// </summary>
    void OnDownError(GameObject obj)
    {
        if (Guide.isStart)
        {
            if (Guide.Instance.nowIndex == 10017 || Guide.Instance.nowIndex == 10018)
            {
                BattleManager.Instance.battleView.GuideCombo();
            }
        } 
    }

    void OnClickError(GameObject obj)
    {
        if (Guide.isStart)
        {
            if (Guide.Instance.nowIndex == 10017 || Guide.Instance.nowIndex == 10018)
            {
                return;
            }
        }

        // The ring is shown only if it is hidden, so repeated taps within the 0.6 delay don't
        // restart its timer.
        if (!ring02.activeSelf)
        {
            ring02.SetActive(true);
            _tweenid = SuperTween.Instance.DelayCall(0.6f, () => {
                _tweenid = 0;
                ring02.SetActive(false);
            });
            SuperTween.Instance.SetTag(_tweenid, "guide_tag");
        }

        if (_guideDialogAnimation != null && _guideDialogAnimation.gameObject.activeSelf)
        {
            _guideDialogAnimation.PalyAnim("Honoka_talk");
        }

        ClickErrorTween();
    }

    void ClickErrorTween()
    {

        // Removing the running step first makes a new wrong tap restart the flash rather than run
        // two chains that write the same alphas.
        if (_errorTweenId > 0)
        {
            SuperTween.Instance.Remove(_errorTweenId);
        }
        // The chain runs in order: a tween with arguments 0, 0.6, 0.5 raises the alphas; its
        // completion schedules a delay of 1; then a tween with 1, 0, 1 lowers them; the last
        // callback forces them to 0 and clears the id. Each step's new id replaces _errorTweenId
        // and gets the "guide_tag" tag again, because the tag was set on the previous id.
        _errorTweenId = SuperTween.Instance.To(0, 0.6f, 0.5f, (value) => { 
            upImage.alpha = value;
            leftImage.alpha = value;
            downImage.alpha = value;
            rightImage.alpha = value;
            centerImage.alpha = value;
        }, () => {
            _errorTweenId = SuperTween.Instance.DelayCall(1, () => {
                _errorTweenId = SuperTween.Instance.To(1, 0, 1, (value1) => {
                    upImage.alpha = value1;
                    leftImage.alpha = value1;
                    downImage.alpha = value1;
                    rightImage.alpha = value1;
                    centerImage.alpha = value1;
                }, () => {
                    upImage.alpha = 0;
                    leftImage.alpha = 0;
                    downImage.alpha = 0;
                    rightImage.alpha = 0;
                    centerImage.alpha = 0;
                    _errorTweenId = 0;
                }, true);
                SuperTween.Instance.SetTag(_errorTweenId, "guide_tag");
            }, true);
            SuperTween.Instance.SetTag(_errorTweenId, "guide_tag");
        }, true);
        SuperTween.Instance.SetTag(_errorTweenId, "guide_tag");
    }

    /// <summary>
    /// Unlike OnDisable, cancels the tweens without resetting the ring or alphas and leaves both
    /// ids unchanged.
    /// </summary>
    public void Dispose()
    {
        if (_tweenid > 0)
        {
            SuperTween.Instance.Remove(_tweenid);
        }

        if (_errorTweenId > 0)
        {
            SuperTween.Instance.Remove(_errorTweenId);
        }
    }

    /// <summary>
    /// Same ring flash as a wrong tap, without the dialog animation or alpha flash; does nothing
    /// while the ring is already showing.
    /// </summary>
    public void ShowRing()
    {
        if (!ring02.activeSelf)
        {
            ring02.SetActive(true);
            _tweenid = SuperTween.Instance.DelayCall(0.6f, () =>
            {
                _tweenid = 0;
                ring02.SetActive(false);
            });
            SuperTween.Instance.SetTag(_tweenid, "guide_tag");
        }
    }

    /// <summary>
    /// Stores half sizes, since Refrsh measures edges as offsets from center's anchored position;
    /// the canvas is the nearest Canvas above center.
    /// </summary>
    void Init()
    {
        centerWidth = (center as RectTransform).rect.width / 2;
        centerHeight = (center as RectTransform).rect.height / 2;
        Canvas canvas = (center as RectTransform).GetComponentInParent<Canvas>();
        canvasWidth = (canvas.transform as RectTransform).rect.width / 2;
        canvasHeight = (canvas.transform as RectTransform).rect.height / 2;
    }

    /// <summary>
    /// Running after Update lets the panels follow center when it moved earlier in the same frame.
    /// </summary>
    void LateUpdate()
    {
        Refrsh();
    }

    /// <summary>
    /// For each side, pw and ph are the size that reaches from a corner of the hole to the canvas
    /// edge; if either is negative the hole is past that edge and the panel is hidden, and
    /// SetActive is called only on a change. Example: a half canvas of 540 x 960 and center at
    /// (100, 200) with half size 50 x 50 and scale 1 give up a size of 540 − 100 + 50 = 490 by 960
    /// − 200 − 50 = 710, placed at (50, 250).
    /// </summary>
    public void Refrsh()
    {
        Init();
        // Scale multiplies the half sizes, so a scaled center still gets a hole that matches it.
        float width = centerWidth * center.transform.localScale.x;
        float height = centerHeight * center.transform.localScale.y;
        //up
        float pw = canvasWidth - center.anchoredPosition.x + width;
        float ph = canvasHeight - center.anchoredPosition.y - height;
        if (pw < 0 || ph < 0)
        {
            if (up.gameObject.activeSelf)
            {
                up.gameObject.SetActive(false);
            }
        }
        else
        {
            up.anchoredPosition = new Vector2(center.anchoredPosition.x - width, center.anchoredPosition.y + height);
            up.sizeDelta = new Vector2(pw, ph);
            if (!up.gameObject.activeSelf)
            {
                up.gameObject.SetActive(true);
            }
        }
        //down
        pw = canvasWidth + center.anchoredPosition.x + width;
        ph = canvasHeight + center.anchoredPosition.y - height;
        if (pw < 0 || ph < 0)
        {
            if (down.gameObject.activeSelf)
            {
                down.gameObject.SetActive(false);
            }
        }
        else
        {
            down.anchoredPosition = new Vector2(center.anchoredPosition.x + width, center.anchoredPosition.y - height);
            down.sizeDelta = new Vector2(pw, ph);
            if (!down.gameObject.activeSelf)
            {
                down.gameObject.SetActive(true);
            }
        }
        //left
        pw = canvasWidth + center.anchoredPosition.x - width;
        ph = canvasHeight - center.anchoredPosition.y + height;
        if (pw < 0 || ph < 0)
        {
            if (left.gameObject.activeSelf)
            {
                left.gameObject.SetActive(false);
            }
        }
        else
        {
            left.anchoredPosition = new Vector2(center.anchoredPosition.x - width, center.anchoredPosition.y - height);
            left.sizeDelta = new Vector2(pw, ph);
            if (!left.gameObject.activeSelf)
            {
                left.gameObject.SetActive(true);
            }
        }
        //right
        pw = canvasWidth - center.anchoredPosition.x - width;
        ph = canvasHeight + center.anchoredPosition.y + height;
        if (pw < 0 || ph < 0)
        {
            if (right.gameObject.activeSelf)
            {
                right.gameObject.SetActive(false);
            }
        }
        else
        {
            right.anchoredPosition = new Vector2(center.anchoredPosition.x + width, center.anchoredPosition.y + height);
            right.sizeDelta = new Vector2(pw, ph);
            if (!right.gameObject.activeSelf)
            {
                right.gameObject.SetActive(true);
            }
        }
    }


}
