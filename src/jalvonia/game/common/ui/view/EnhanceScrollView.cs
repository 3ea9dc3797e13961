using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace jalvonia.game.common.ui.view
{
    /// <summary>
    /// A carousel of the EnhanceItem cards below this object: one card is in the centre (its
    /// SetSelectState gets true, the others false). The arrows step the centre one card to either
    /// side, going round at the ends; a click on a side card brings it to the centre.
    /// </summary>
    public class EnhanceScrollView : MonoBehaviour
    {
        public List<EnhanceItem> listEnhanceItems = new List<EnhanceItem>();

        private int centerIndex;

        /// <summary>
        /// The cards below this object are the carousel's from the start (as they stand in its prefab).
        /// </summary>
        private void Awake()
        {
            listEnhanceItems.AddRange(GetComponentsInChildren<EnhanceItem>(true));
        }

        /// <summary>
        /// Gives the cards their data in order; cards beyond the data are hidden.
        /// </summary>
        public void InitData(IList _data)
        {
            listEnhanceItems.Clear();
            EnhanceItem[] items = GetComponentsInChildren<EnhanceItem>(true);
            for (int i = 0; i < items.Length; i++)
            {
                if (i < _data.Count)
                {
                    items[i].gameObject.SetActive(true);
                    items[i].scrollView = this;
                    items[i].CurveOffSetIndex = listEnhanceItems.Count;
                    items[i].SetData(_data[i]);
                    listEnhanceItems.Add(items[i]);
                }
                else
                {
                    items[i].gameObject.SetActive(false);
                }
            }
            filled = true;
            SetCenterIndex(centerIndex);
        }

        // The cards tell their centre state once they hold data.
        private bool filled;

        /// <summary>
        /// Puts the card at the index in the centre (kept inside the cards).
        /// </summary>
        public void SetCenterIndex(int _index)
        {
            centerIndex = _index;
            if (listEnhanceItems.Count == 0 || !filled)
            {
                return;
            }
            centerIndex = Mathf.Clamp(_index, 0, listEnhanceItems.Count - 1);
            for (int i = 0; i < listEnhanceItems.Count; i++)
            {
                listEnhanceItems[i].SetSelectState(i == centerIndex);
            }
        }

        /// <summary>
        /// The cards move left: the next card comes to the centre.
        /// </summary>
        public void OnBtnLeftClick()
        {
            Step(1);
        }

        /// <summary>
        /// The cards move right: the previous card comes to the centre.
        /// </summary>
        public void OnBtnRightClick()
        {
            Step(-1);
        }

        private void Step(int _step)
        {
            int count = listEnhanceItems.Count;
            if (count == 0)
            {
                return;
            }
            SetCenterIndex(((centerIndex + _step) % count + count) % count);
        }

        /// <summary>
        /// Brings the card to the centre.
        /// </summary>
        public void SetHorizontalTargetItemIndex(EnhanceItem _item)
        {
            int index = listEnhanceItems.IndexOf(_item);
            if (index >= 0)
            {
                SetCenterIndex(index);
            }
        }
    }
}
