/*
 * Lays out list cells in a horizontal carousel around a fractional index, CurIndexPos, and scales
 * each cell by its distance from the center. SetData reuses cells or creates them from the obj
 * prefab, binds each data item and resets the position to 0; RecalcPosition then places every
 * cell. Dragging changes CurIndexPos directly, and on release MoveToIndex tweens it to the nearest
 * whole index through SuperTween. After that it raises OnSelectItem with that item's data and
 * marks that cell selected. Children and tmpDatas are kept index-aligned, which the selection code
 * relies on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.superList;

namespace game.modules.fashion.view
{
    public class FashionDressView : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        [SerializeField]
        public float MaxScale = 1f;
        [SerializeField]
        public float MinScale = 0.5f;
        [SerializeField]
        public float viewWidth;
        [SerializeField]
        public float unitWidth;

        /// <summary>
        /// Cell i of Children shows tmpDatas[i]; SetData keeps the two lists the same length.
        /// </summary>
        private List<RectTransform> Children = new List<RectTransform>();
        private List<object> tmpDatas = new List<object>();

        [SerializeField]
        public float CurIndexPos;
        [SerializeField]
        public float TargetIndexPos;
        [SerializeField]
        public float MoveToTargetTime = 0.5f;
        [SerializeField]
        public GameObject obj;
        [SerializeField]
        public float Speed = 1f;


        /// <summary>
        /// Holds the id of the running SuperTween, with 0 meaning none; it is removed before a new
        /// tween or a drag, so the old tween does not keep writing CurIndexPos.
        /// </summary>
        private int tweenID = 0;

        /// <summary>
        /// Falls back to 1 when unitWidth is unset or not positive, so the divisions in OnDrag stay
        /// finite.
        /// </summary>
        private float UnitWidth
        {
            get
            {
                return unitWidth > 0 ? unitWidth : 1;
            }
        }
        private float HalfUnitWidth
        {
            get
            {
                return unitWidth / 2;
            }
        }

        private float ViewWidth
        {
            get
            {
                return viewWidth > 0 ? viewWidth : 1;
            }
        }

        public void Start()
        {
            RectTransform transform = this.GetComponent<RectTransform>();
            // At Start, viewWidth is taken from the RectTransform's size and replaces the
            // serialized value.
            this.viewWidth = transform.sizeDelta.x;
        }

        public void SetData<T>(List<T> datas)
        {
            // Clear trims the cells to the new count, and the loop rebinds the rest and creates
            // more as needed; for example, 5 cells and 3 items destroy 2, while 2 cells and 4
            // items create 2.
            this.Clear(datas.Count);
            // Stops any tween and puts the carousel back at index 0.
            this.Reset();

            this.tmpDatas.Clear();
            for (int i = 0; i < datas.Count; ++i)
            {
                if (i < this.Children.Count)
                {
                    SuperListCell cell = this.Children[i].GetComponent<SuperListCell>();
                    cell.SetData(datas[i]);
                }
                else
                {
                    GameObject g = GameObject.Instantiate(obj);
                    g.transform.SetParent(this.gameObject.transform, false);

                    SuperListCell cell = g.GetComponent<SuperListCell>();
                    cell.SetData(datas[i]);

                    RectTransform rt = g.GetComponent<RectTransform>();
                    this.Children.Add(rt);
                }
                this.tmpDatas.Add(datas[i]);
            }

            // unitWidth is read from the first cell's width only after the cells exist.
            this.RecalcChildren();
        }

        public event Action<System.Object> OnSelectItem;

        private void Clear(int n)
        {
            //remove cells
            for (int index = this.Children.Count - n, i = this.Children.Count - 1; i >= 0 && index > 0; i--, index--)
            {
                GameObject.Destroy(this.Children[i].gameObject);
                this.Children.RemoveAt(i);
            }
        }

        private void Reset()
        {
            if (this.tweenID != 0)
            {
                SuperTween.Instance.Remove(this.tweenID);
            }
            this.TargetIndexPos = this.CurIndexPos = 0;
        }

        public int SetIndex(int idx)
        {
            int n = this.Children.Count;
            // Clamps the index into 0..n-1; with 4 cells, 9 becomes 3 and -2 becomes 0.
            idx = Mathf.Max(0, Mathf.Min(idx, n - 1));
            // Jumps without a tween and raises OnSelectItem at once.
            this.TargetIndexPos = this.CurIndexPos = idx;
            if (OnSelectItem != null)
            {
                OnSelectItem(this.tmpDatas[idx]);
            }
            for (int i = 0; i < this.Children.Count; ++i)
            {
                int curidx = (int)(this.TargetIndexPos);
                SuperListCell cell = this.Children[i].GetComponent<SuperListCell>();
                cell.SetSelected(i == curidx);
            }
            RecalcPosition();
            return idx;
        }

        private void RecalcChildren()
        {
            if (this.Children.Count <= 0)
            {
                return;
            }
            unitWidth = Children[0].sizeDelta.x;
            RecalcPosition();
        }

        private float SampleScale(float pos)
        {
            float dist = Mathf.Abs(pos);
            float percent = dist / HalfUnitWidth;

            return Mathf.Lerp(this.MaxScale, this.MinScale, percent);
        }

        private void Move(float x)
        {
            // Speed scales the drag step, and RecalcPosition clamps the result.
            this.CurIndexPos += x * Speed;
            RecalcPosition();
        }

        private void RecalcPosition()
        {

            int n = this.Children.Count;
            if (n <= 0)
            {
                return;
            }

            // Clamping here keeps both drags and tweens between the first and the last cell.
            CurIndexPos = Mathf.Max(0, Mathf.Min(CurIndexPos, n - 1));

            for (int i = 0; i < n; ++i)
            {
                // pos is the cell's signed offset from the center in index units; for example,
                // CurIndexPos 1.25 gives cell 0 a pos of -1.25 and cell 2 a pos of 0.75.
                float pos = i - CurIndexPos;
                // The scale falls linearly from MaxScale at the center to MinScale one index away,
                // and Lerp clamps, so cells farther out stay at MinScale.
                float scale = Mathf.Lerp(MaxScale, MinScale, Mathf.Abs(pos));
                this.Children[i].localScale = new Vector3(scale, scale, 1);

                // (int) truncates toward zero, so the fractional part keeps pos's sign and moves
                // the cell by up to half a full-size plus half a minimum-size width. With MaxScale
                // 1, MinScale 0.5 and unitWidth 200, pos 0.75 gives 112.5.
                float x = (pos - (int)pos) * HalfUnitWidth * (MaxScale + MinScale);
                if (Mathf.Abs(pos) >= 1)
                {
                    scale = Mathf.Lerp(MaxScale, MinScale, Mathf.Abs(pos - (int)pos));
                    // Cells one or more indices away get a neighbour step sized by their own
                    // fractional scale; with the same numbers, pos 1 gives 150 and pos -1.25 gives
                    // -37.5 - 137.5 = -175.
                    x += Mathf.Sign(pos) * HalfUnitWidth * (scale + MinScale);
                }
                // Each whole index beyond the first adds one minimum-size width, so pos 2 lands at
                // 250, and Max keeps nearer cells from getting a negative count.
                x += Mathf.Sign(pos) * Mathf.Max(0, Mathf.Floor(Mathf.Abs(pos)) - 1) * UnitWidth * MinScale;

                Vector3 tmp = this.Children[i].localPosition;
                // Only x is computed; y is forced to 0 and z is kept.
                this.Children[i].localPosition = new Vector3(x, 0, tmp.z);
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            //如果当tween还存在就清理掉
            if (this.tweenID != 0)
            {
                SuperTween.Instance.Remove(this.tweenID);
            }

            for (int i = 0; i < this.Children.Count; ++i)
            {
                SuperListCell cell = this.Children[i].GetComponent<SuperListCell>();
                cell.SetSelected(false);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // speed is how many indices one view width spans: one full-size cell plus as many
            // minimum-size ones as fit; with ViewWidth 800, UnitWidth 200 and scales 1 and 0.5 it
            // is 7, so a 100-pixel drag to the left adds 0.875.
            var speed = (ViewWidth - (UnitWidth * MaxScale)) / (UnitWidth * MinScale) + 1;
            float value = -eventData.delta.x / ViewWidth * speed;
            this.Move(value);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (this.tmpDatas.Count <= 0)
            {
                return;
            }
            // Snaps to the nearest whole index, so 2.4 becomes 2 and 2.6 becomes 3.
            this.MoveToIndex(Mathf.RoundToInt(this.CurIndexPos));
        }

        private void CellClick(SuperListCell cell)
        {
            for (int i = 0; i < this.Children.Count; ++i)
            {
                SuperListCell _cell = this.Children[i].GetComponent<SuperListCell>();
                if (_cell == cell)
                {
                    this.MoveToIndex(i);
                    break;
                }
            }
        }



        private void MoveToIndex(int index)
        {
            for (int i = 0; i < this.Children.Count; ++i)
            {
                // Every cell is deselected first; selection comes back only once the target is
                // reached.
                SuperListCell cell = this.Children[i].GetComponent<SuperListCell>();
                cell.SetSelected(false);
            }
            this.TargetIndexPos = index;
            // t is the distance in indices and scales the tween time; from 1.6 to 3 with
            // MoveToTargetTime 0.5, the tween takes 0.7. Within 0.01 the move counts as done and
            // the item is selected without a tween.
            float t = Mathf.Abs(this.CurIndexPos - this.TargetIndexPos);
            if (t <= 0.01f)
            {
                if (OnSelectItem != null)
                {
                    int curidx = (int)(this.TargetIndexPos);
                    OnSelectItem(this.tmpDatas[curidx]);
                }
                for (int i = 0; i < this.Children.Count; ++i)
                {
                    int curidx = (int)(this.TargetIndexPos);
                    SuperListCell cell = this.Children[i].GetComponent<SuperListCell>();
                    cell.SetSelected(i == curidx);
                }
            }
            else
            {
                if (this.tweenID != 0)
                {
                    SuperTween.Instance.Remove(this.tweenID);
                }

                this.tweenID = SuperTween.Instance.To(this.CurIndexPos, this.TargetIndexPos, this.MoveToTargetTime * t, val =>
                {
                    this.CurIndexPos = val;
                    this.RecalcPosition();
                }, () =>
                {
                    // The end callback sets the exact target before notifying and selecting, so
                    // listeners get the item only after the carousel stops.
                    this.CurIndexPos = this.TargetIndexPos;
                    RecalcPosition();
                    if (OnSelectItem != null)
                    {
                        int curidx = (int)(this.TargetIndexPos);
                        OnSelectItem(this.tmpDatas[curidx]);
                    }
                    for (int i = 0; i < this.Children.Count; ++i)
                    {
                        int curidx = (int)(this.TargetIndexPos);
                        SuperListCell cell = this.Children[i].GetComponent<SuperListCell>();
                        cell.SetSelected(i == curidx);
                    }
                });
            }

        }
    }
}
