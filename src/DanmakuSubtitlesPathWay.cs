/*
 * One lane: vertical position, scroll speed per second, and its current item.
 */
using System;
using UnityEngine;

[Serializable]
public class DanmakuSubtitlesPathWay
{
    public float pathWayY;
    [Header("单位/秒")]
    public float speed;
    public DanmakuSubtitlesItem showItem;
}
