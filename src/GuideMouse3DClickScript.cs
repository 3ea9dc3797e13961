/*
 * Runs a one-shot callback when SuperFunction dispatches "GetMouseClick" or "GetMouseButtonDown"
 * on this object. Assigning CallBack or CallBackDown registers the matching listener. Each handler
 * removes its own listener, runs its callback and destroys the component, and OnDestroy drops both
 * listeners.
 */
using UnityEngine;
using Assets.Scripts.lib.superFunction;

/// <summary>
/// 新手引导Mouse 3D组件
/// </summary>
public class GuideMouse3DClickScript : MonoBehaviour
{
    System.Action _callBack;
    System.Action _callBackDown;

    public System.Action CallBack
    {
        set
        {
            SuperFunction.Instance.AddEventListener(gameObject, "GetMouseClick", Click);
            _callBack = value;
        }
    }
    public System.Action CallBackDown
    {
        set
        {
            SuperFunction.Instance.AddEventListener(gameObject, "GetMouseButtonDown", Down);
            _callBackDown = value;
        }
    }
    void Start()
    {
    }
    /// <summary>
    /// The listener is removed even when no callback is stored; in that case the component is not
    /// destroyed.
    /// </summary>
    public void Click(Assets.Scripts.lib.superFunction.SuperEvent e)
    {
        SuperFunction.Instance.RemoveEventListener(gameObject, "GetMouseClick", Click);
        if (_callBack != null)
        {
            _callBack();
            Destroy(this);
        }
    }
    /// <summary>
    /// A handled press also drops the click listener, so a press followed by a click fires only the
    /// down callback.
    /// </summary>
    public void Down(Assets.Scripts.lib.superFunction.SuperEvent e)
    {
        SuperFunction.Instance.RemoveEventListener(gameObject, "GetMouseButtonDown", Down);
        if (_callBackDown != null)
        {
            _callBackDown();
            if (_callBack != null)
            {
                SuperFunction.Instance.RemoveEventListener(gameObject, "GetMouseClick", Click);
            }
            Destroy(this);
        }
    }
    void OnDestroy()
    {
        // Guide.GuideOver also destroys this component; its listeners go with it.
        SuperFunction.Instance.RemoveEventListener(gameObject, "GetMouseClick", Click);
        SuperFunction.Instance.RemoveEventListener(gameObject, "GetMouseButtonDown", Down);
    }
}
