using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.lib.superList
{
    /// <summary>
    /// A list of cells made from one cell template, one cell per data item, filled through
    /// SuperListCell.SetData. The template is cellSource, else the first child of the Container
    /// (it is hidden and kept as the template). Init&lt;T&gt; names the cell script the cells get when
    /// the template lacks it. A click on a cell selects it and calls CellClickHandle with its data,
    /// CellClickIndexHandle with its index and CellClickCellHandle with the cell.
    /// </summary>
    public class SuperList : MonoBehaviour
    {
        /// <summary>
        /// The cell template; when unset, the first child of the Container is used.
        /// </summary>
        public GameObject cellSource;

        public Action<object> CellClickHandle;
        public Action<int> CellClickIndexHandle;
        public Action<SuperListCell> CellClickCellHandle;
        public Action<object> Cell3DTouchHandle;
        public Action<Vector2> ScrollRectOnScroll;

        private Type cellType;
        private GameObject container;
        private ScrollRect scrollRect;
        private List<object> data = new List<object>();
        private List<SuperListCell> cells = new List<SuperListCell>();
        private int selectedIndex = -1;
        private int _showIndex;
        private float horizontalGap;
        private float verticalGap;

        /// <summary>
        /// The first item shown (the last one DisplayIndex scrolled to).
        /// </summary>
        public int showIndex
        {
            get { return _showIndex; }
        }

        /// <summary>
        /// The cell template: its callers hide it right after Init and then fill the list.
        /// </summary>
        public GameObject go
        {
            get { return GetTemplate(); }
        }

        /// <summary>
        /// The object the cells are placed under: the ScrollRect's content, else this object.
        /// </summary>
        public GameObject Container
        {
            get
            {
                if (container == null)
                {
                    scrollRect = GetComponent<ScrollRect>();
                    if (scrollRect != null)
                    {
                        scrollRect.onValueChanged.AddListener(OnScroll);
                        if (scrollRect.content != null)
                        {
                            container = scrollRect.content.gameObject;
                        }
                    }
                    if (container == null)
                    {
                        container = gameObject;
                    }
                }
                return container;
            }
        }

        /// <summary>
        /// Names the cell script T that every cell gets when its template lacks one.
        /// </summary>
        public void Init<T>() where T : SuperListCell
        {
            cellType = typeof(T);
        }

        /// <summary>
        /// Shows the items from the first one on.
        /// </summary>
        public void SetData<T>(IEnumerable<T> _data)
        {
            Fill(_data);
            _showIndex = 0;
        }

        /// <summary>
        /// Shows the items and stays where the list was.
        /// </summary>
        public void SetDataAndKeepLocation<T>(IEnumerable<T> _data)
        {
            Fill(_data);
            _showIndex = Clamp(_showIndex);
        }

        private void Fill<T>(IEnumerable<T> _data)
        {
            data.Clear();
            if (_data != null)
            {
                foreach (T item in _data)
                {
                    data.Add(item);
                }
            }
            while (cells.Count > data.Count)
            {
                SuperListCell cell = cells[cells.Count - 1];
                cells.RemoveAt(cells.Count - 1);
                Destroy(cell.gameObject);
            }
            while (cells.Count < data.Count)
            {
                cells.Add(CreateCell());
            }
            if (selectedIndex >= data.Count)
            {
                selectedIndex = -1;
            }
            // A hidden list's cells are not awake yet: they take their data once the list is shown (LateUpdate).
            dataPending = !gameObject.activeInHierarchy;
            if (!dataPending)
            {
                ShowData();
            }
        }

        private bool dataPending;

        private void LateUpdate()
        {
            if (dataPending)
            {
                dataPending = false;
                ShowData();
            }
        }

        private void ShowData()
        {
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].index = i;
                cells[i].SetData(data[i]);
                if (cells[i].selected != (i == selectedIndex))
                {
                    cells[i].SetSelected(i == selectedIndex);
                }
            }
        }

        private SuperListCell CreateCell()
        {
            GameObject template = GetTemplate();
            GameObject cellGo = Instantiate(template, Container.transform, false);
            cellGo.name = template.name;
            cellGo.SetActive(true);
            SuperListCell cell = null;
            if (cellType != null)
            {
                cell = cellGo.GetComponent(cellType) as SuperListCell;
                if (cell == null)
                {
                    cell = cellGo.AddComponent(cellType) as SuperListCell;
                }
            }
            else
            {
                cell = cellGo.GetComponent<SuperListCell>();
                if (cell == null)
                {
                    cell = cellGo.AddComponent<SuperListCell>();
                }
            }
            cell.superList = this;
            cell.InitCreate();
            return cell;
        }

        private GameObject GetTemplate()
        {
            if (cellSource == null)
            {
                Transform parent = Container.transform;
                if (parent.childCount > 0)
                {
                    cellSource = parent.GetChild(0).gameObject;
                }
                else
                {
                    // In a list whose art is missing the template is looked up like any other child.
                    Transform found = transform.Find("cell");
                    cellSource = found != null ? found.gameObject : new GameObject("cell", typeof(RectTransform));
                    cellSource.transform.SetParent(transform, false);
                }
                cellSource.SetActive(false);
            }
            return cellSource;
        }

        /// <summary>
        /// Scrolls so that the item is the first one shown; the index is kept inside the list.
        /// </summary>
        public void DisplayIndex(int _index)
        {
            _showIndex = Clamp(_index);
        }

        private int Clamp(int _index)
        {
            if (_index > data.Count - 1)
            {
                _index = data.Count - 1;
            }
            if (_index < 0)
            {
                _index = 0;
            }
            return _index;
        }

        /// <summary>
        /// Removes every cell and item and the selection.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < cells.Count; i++)
            {
                Destroy(cells[i].gameObject);
            }
            cells.Clear();
            data.Clear();
            selectedIndex = -1;
            _showIndex = 0;
        }

        /// <summary>
        /// Moves the highlight to the item (-1: none). When the selection changes to an item and
        /// _dispatch is true, the click handlers are called as for a click on it.
        /// </summary>
        public void SetSelectedIndex(int _index, bool _dispatch = true)
        {
            bool changed = _index != selectedIndex;
            selectedIndex = _index;
            for (int i = 0; i < cells.Count; i++)
            {
                if (cells[i].selected != (i == selectedIndex))
                {
                    cells[i].SetSelected(i == selectedIndex);
                }
            }
            if (changed && _dispatch && selectedIndex >= 0 && selectedIndex < cells.Count)
            {
                Dispatch(cells[selectedIndex]);
            }
        }

        public int GetSelectedIndex()
        {
            return selectedIndex;
        }

        /// <summary>
        /// Forgets the selection and takes the highlight off every cell, without calling handlers.
        /// </summary>
        public void ResetSelectIndex()
        {
            SetSelectedIndex(-1, false);
        }

        /// <summary>
        /// Replaces one item and shows it in its cell.
        /// </summary>
        public void UpdateItemAt(int _index, object _data)
        {
            if (_index < 0 || _index >= data.Count)
            {
                return;
            }
            data[_index] = _data;
            cells[_index].SetData(_data);
        }

        public void RefreshRedDot()
        {
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].RefreshRedDot();
            }
        }

        /// <summary>
        /// The space between the cells, across and down.
        /// </summary>
        public void SetHorizontalAndVerticalGap(float _horizontalGap, float _verticalGap)
        {
            horizontalGap = _horizontalGap;
            verticalGap = _verticalGap;
        }

        /// <summary>
        /// A click on a cell: it becomes the selected one and the click handlers are called.
        /// </summary>
        public void CellClick(SuperListCell _cell)
        {
            SetSelectedIndex(_cell.index, false);
            Dispatch(_cell);
        }

        private void Dispatch(SuperListCell _cell)
        {
            if (CellClickHandle != null)
            {
                CellClickHandle(_cell.dch);
            }
            if (CellClickIndexHandle != null)
            {
                CellClickIndexHandle(_cell.index);
            }
            if (CellClickCellHandle != null)
            {
                CellClickCellHandle(_cell);
            }
        }

        /// <summary>
        /// A cell reports a 3D touch (SendMessageUpwards "Cell3DTouch"); its data goes to
        /// Cell3DTouchHandle.
        /// </summary>
        public void Cell3DTouch(SuperListCell _cell)
        {
            if (Cell3DTouchHandle != null)
            {
                Cell3DTouchHandle(_cell.dch);
            }
        }

        private void OnScroll(Vector2 _value)
        {
            if (ScrollRectOnScroll != null)
            {
                ScrollRectOnScroll(_value);
            }
        }
    }
}
