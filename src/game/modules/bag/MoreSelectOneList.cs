/*
 * Shows a pooled row of attachment cells for picking one. SetData fills the cells from data,
 * cloning m_itemMode under this transform only when the pool is short, and hides any leftover
 * cells. SelectItem goes through CellClick, which records the chosen cell, plays a sound and
 * raises OnCellClicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.modules.email;

namespace game.modules.bag {
    public class MoreSelectOneList : MonoBehaviour {
        [SerializeField]
        List<EmailAttachmentCell> m_items = new List<EmailAttachmentCell>();
        /// <summary>
        /// Cleared by SetData, so after a reload, picking the same cell raises the callback again.
        /// </summary>
        EmailAttachmentCell m_nowSelect;

        // delegate
        public Action<EmailAttachmentCell> OnCellClicked;
        public EmailAttachmentCell m_itemMode;
		public void SetData(List<EmailAttachmentCellData> datas)
        {
			m_nowSelect = null;
			int i;
			for (i = 0; i < datas.Count; i++)
			{
                var item = GetItem(i);
                item.index = i;
                item.SetData(datas[i]);
                item.gameObject.SetActive(true);
			}
            HideItem(datas.Count);
        }

        void HideItem(int startIndex)
        {
            for(int i = startIndex; i < m_items.Count; ++i)
            {
                if(m_items[i].gameObject.activeSelf)
                {
                    m_items[i].gameObject.SetActive(false);
                }
            }
        }

        EmailAttachmentCell GetItem(int index)
        {
            if (m_items.Count > index)
                return m_items[index];
            // Clones stay in m_items for reuse. SetParent with false keeps the prefab's local
            // layout.
            var go = GameObject.Instantiate(m_itemMode);
            go.transform.SetParent(transform, false);
            m_items.Add(go);

            return go;
        }

		void CellClick(Assets.Scripts.lib.superList.SuperListCell _cell)
		{
			// Picking the cell that is already selected does nothing: no sound and no callback.
			if (m_nowSelect == _cell)
				return;
			
			m_nowSelect = _cell as EmailAttachmentCell;
			SoundPlay.Instance.PlayEffectByID(5);
			if (OnCellClicked != null)
				OnCellClicked(m_nowSelect);
		}
       
		public void SelectItem(int index)
		{
			if (m_items.Count > index)
			{
				CellClick(m_items[index]);
			}
		}

    }
}
