/*
 * Fires a one-shot callback for a UI pointer click or press on this object; after a non-null
 * callback runs, the component destroys itself so later pointer events stop reaching it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 新手引导集体组件
/// </summary>
public class GuideMouseClickScript : MonoBehaviour,IPointerClickHandler,IPointerDownHandler
{
    public System.Action callBack;
    public System.Action callBackDown;
    

    public void OnPointerClick(PointerEventData eventData)
    {
        if (callBack != null)
        {
            callBack();
            Destroy(this);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (callBackDown != null)
        {
            callBackDown();
            Destroy(this);
        }
    }
}
