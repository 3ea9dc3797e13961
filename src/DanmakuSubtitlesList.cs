/*
 * Scrolls queued data right to left across horizontal lanes, holding at most one item per lane.
 * Entries wait in a FIFO list; TryPlay gives the front ones to idle lanes, and LateUpdate moves
 * each live item at its lane's speed, pools it once it clears the left edge, then refills that
 * lane from the queue. A lane is busy while its showItem is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DanmakuSubtitlesList : MonoBehaviour
{
    [SerializeField, Header("弹幕预置")]
    private DanmakuSubtitlesItem m_prefab;

    [SerializeField, Header("弹幕容器")]
    private RectTransform m_contener;

    [SerializeField, Header("弹幕轨道")]
    private List<DanmakuSubtitlesPathWay> m_pathWay;

    Queue<DanmakuSubtitlesItem> m_pool = new Queue<DanmakuSubtitlesItem>();

    List<object> m_datas = new List<object>();

    List<DanmakuSubtitlesItem> m_items = new List<DanmakuSubtitlesItem>();

    public void Init(DanmakuSubtitlesItem _prefab, RectTransform _parent, List<DanmakuSubtitlesPathWay> _pathWay)
    {
        m_prefab = _prefab;
        m_contener = _parent;
        m_pathWay = _pathWay;
    }

    public void SetData(List<object> _datas)
    {
        Dispose();
        if (_datas.Count <= 0)
        {
            return;
        }
        // The caller's list is kept by reference, not copied, so later AddData calls, playback and
        // Dispose add to, drain and clear that same list.
        m_datas = _datas;
        TryPlay();
    }

    public void AddData(List<object> _datas)
    {
        if (_datas.Count <= 0)
        {
            return;
        }
        m_datas.AddRange(_datas);
        TryPlay();
    }

    public void AddData(object _data)
    {
        m_datas.Add(_data);
        TryPlay();
    }

    /// <summary>
    /// Fills idle lanes in index order from the front of the queue; e.g. with three lanes, lane 1
    /// busy and five items queued, lanes 0 and 2 take the first two and three stay queued.
    /// </summary>
    private void TryPlay()
    {
        for (int i = 0; i < m_pathWay.Count; i++)
        {
            if (m_pathWay[i].showItem != null)
            {
                continue;
            }
            if (m_datas.Count <= 0)
            {
                break;
            }
            object _data = m_datas[0];
            m_datas.RemoveAt(0);
            Play(_data, i);
        }
    }

    private void Play(object _data, int _pathWayIndex)
    {
        DanmakuSubtitlesItem nowItem = GetItem();
        nowItem.pathWayIndex = _pathWayIndex;
        nowItem.SetData(_data);
        // Starts half the item width plus half the container width right of center; e.g. a
        // 200-wide item in an 800-wide container starts at x = 500.
        nowItem.transform.localPosition = new Vector3((nowItem.rectTransform.sizeDelta.x + m_contener.sizeDelta.x) / 2, m_pathWay[_pathWayIndex].pathWayY, 0);

        m_items.Add(nowItem);

        m_pathWay[_pathWayIndex].showItem = nowItem;
    }

    void LateUpdate()
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            int pathWayIndex = m_items[i].pathWayIndex;
            // An item keeps moving while x is at least -(itemWidth + containerWidth) / 2; with the
            // numbers above it is recycled once x drops below -500.
            if (m_items[i].rectTransform.anchoredPosition3D.x >= (-(m_items[i].rectTransform.sizeDelta.x + m_contener.sizeDelta.x) / 2))
            {
                m_items[i].transform.localPosition = m_items[i].transform.localPosition - new Vector3(m_pathWay[pathWayIndex].speed * Time.deltaTime, 0, 0);
            }
            else
            {
                RecycleItem(m_items[i]);
                m_items.RemoveAt(i);

                m_pathWay[pathWayIndex].showItem = null;
                // Steps back because RemoveAt shifted the next item into slot i; an item started
                // by Play below is appended to the end and so still moves this frame.
                i--;
                if (m_datas.Count > 0)
                {
                    var _data = m_datas[0];
                    m_datas.RemoveAt(0);
                    Play(_data, pathWayIndex);
                }
                else
                {
                    // Nothing is queued, so the lane stays idle and the pass goes on to the later
                    // items.
                    continue;
                }
            }
        }
    }

    private DanmakuSubtitlesItem GetItem()
    {
        DanmakuSubtitlesItem _item;
        if (m_pool.Count > 0)
        {
            _item = m_pool.Dequeue();
        }
        else
        {
            _item = GameObject.Instantiate(m_prefab);
            _item.transform.SetParent(m_contener.transform, false);
        }
        _item.gameObject.SetActive(true);
        return _item;
    }

    private void RecycleItem(DanmakuSubtitlesItem _item)
    {
        _item.gameObject.SetActive(false);
        m_pool.Enqueue(_item);
    }

    public void Dispose()
    {
        for (int i = 0; i < m_pathWay.Count; i++)
        {
            m_pathWay[i].showItem = null;
        }
        for (int i = 0; i < m_items.Count; i++)
        {
            RecycleItem(m_items[i]);
        }
        m_items.Clear();
        m_datas.Clear();
    }

    public void Show()
    {
        m_contener.gameObject.SetActive(true);
    }

    public void Hide()
    {
        m_contener.gameObject.SetActive(false);
    }
}
