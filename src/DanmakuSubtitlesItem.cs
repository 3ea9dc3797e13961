/*
 * Base scrolling danmaku entry: caches its RectTransform on Awake and records its lane index;
 * SetData does nothing here.
 */
using UnityEngine;

public class DanmakuSubtitlesItem : MonoBehaviour
{
    public RectTransform rectTransform { get; protected set; }

    public int pathWayIndex;

    protected virtual void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    public virtual void SetData(object _data)
    {

    }
}
