using jalvonia.game.common.ui.view;
using UnityEngine;

/// <summary>
/// One card of an EnhanceScrollView carousel. CurveOffSetIndex is its place in the carousel; the
/// carousel gives it its data and tells it whether it is in the centre.
/// </summary>
public class EnhanceItem : MonoBehaviour
{
    public int CurveOffSetIndex;

    public EnhanceScrollView scrollView;

    private void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }

    public virtual void SetData(object data)
    {
    }

    public virtual void SetSelectState(bool isCenter)
    {
    }

    /// <summary>
    /// A click on the card: its carousel brings it to the centre.
    /// </summary>
    protected void OnClickEnhanceItem()
    {
        if (scrollView != null)
        {
            scrollView.SetHorizontalTargetItemIndex(this);
        }
    }
}
