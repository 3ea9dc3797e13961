/*
 * Builds a grid of head icons by cloning a hidden template child. Awake records the base layout
 * and background heights and hides the template. Setup destroys the previous icons, clones one per
 * data entry, and re-raises their clicks through OnHeadIconClicked. It then grows the layout and
 * background by the height of the extra rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.gamemain.settingsinfo.userinfo
{
    public class WidgetHeadList : MonoBehaviour
    {
        public delegate void DOnHeadIconClicked(UIHeadIconData data);

        [UIChild("this")]
        private LayoutElement m_layoutElement;

        [UIChild("grid")]
        private GridLayoutGroup m_grid;

        [UIChild("headIcon")]
        private WidgetHeadIcon m_headIcon;

        [UIChild("Image_bg")]
        private Image m_imgBg;

        public event DOnHeadIconClicked OnHeadIconClicked;

        private List<WidgetHeadIcon> m_listGridChildren = new List<WidgetHeadIcon>();

        /// <summary>
        /// Preferred height with a single row, captured in Awake. Setup adds to this base rather
        /// than to the current value, so repeated calls do not stack.
        /// </summary>
        private float layoutPreferredHeiget;

        private float bgHeight;

        public void Setup(List<UIHeadIconData> datas)
        {
            // Unsubscribes before destroying, so old icons hold no handler on this list.
            if (this.m_listGridChildren.Count > 0)
            {
                for (int i = 0; i < this.m_listGridChildren.Count; i++)
                {
                    this.m_listGridChildren[i].OnItemClicked -= this.OnChildrenIconClicked;
                    GameObject.Destroy(m_listGridChildren[i].gameObject);
                }
                this.m_listGridChildren.Clear();
            }

            for (int i = 0; i < datas.Count; i++)
            {
                WidgetHeadIcon icon = this.CreateIcon(datas[i]);
                icon.Setup(datas[i]);
                icon.OnItemClicked += this.OnChildrenIconClicked;
                this.m_listGridChildren.Add(icon);
            }

            // Extra rows beyond the first, each sized cellSize.x plus spacing.x. With 10 icons and
            // constraintCount 4, Ceiling(2.5 - 1) = 2 rows are added. With 0 icons the result is
            // -1 rows.
            float num = (float)Math.Ceiling(1f * datas.Count / this.m_grid.constraintCount - 1f) * (this.m_grid.cellSize.x + this.m_grid.spacing.x);
            this.m_layoutElement.preferredHeight = this.layoutPreferredHeiget + num;

            // Only the background height changes; its width is kept.
            this.m_imgBg.rectTransform.sizeDelta = new Vector2(this.m_imgBg.rectTransform.sizeDelta.x, this.bgHeight +  num);
        }

        private void Awake()
        {
            this.InitAllChildren();

            this.layoutPreferredHeiget = this.m_layoutElement.preferredHeight;

            this.m_headIcon.gameObject.SetActive(false);

            this.bgHeight = this.m_imgBg.rectTransform.sizeDelta.y;
        }

        private WidgetHeadIcon CreateIcon(UIHeadIconData data)
        {
            // The template is activated only long enough to clone it, so the clone starts active
            // while the template stays hidden.
            this.m_headIcon.gameObject.SetActive(true);

			WidgetHeadIcon item = GameObject.Instantiate<WidgetHeadIcon>(this.m_headIcon);

            RectTransform itemTransform = item.GetComponent<RectTransform>();
            itemTransform.SetParent(this.m_grid.GetComponent<RectTransform>());
            itemTransform.localPosition = Vector3.one;
            itemTransform.localScale = Vector3.one;

            this.m_headIcon.gameObject.SetActive(false);

            return item;
        }

        private void OnChildrenIconClicked(UIHeadIconData data)
        {
            if (this.OnHeadIconClicked != null)
            {
                this.OnHeadIconClicked(data);
            }
        }
    }
}
