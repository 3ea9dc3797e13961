/*
 * Whenever this RectTransform's size changes, sets preferredWidth on each direct child of
 * Container that has a LayoutElement to this object's current width. Because of ExecuteInEditMode,
 * this also runs in the editor.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace game.modules.ladder.ui
{
    /// <summary>
    /// 比赛-东五A-详细信息根据屏幕大小设置Scroll
    /// </summary>
    [ExecuteInEditMode]
    public class UIDWASizeFitter : UIBehaviour
    {
        public RectTransform Container;

        protected override void OnRectTransformDimensionsChange()
        {
            List<LayoutElement> LayoutList = new List<LayoutElement>();
            // Only direct children are checked; children without a LayoutElement are skipped.
            for (int i = 0; i < Container.transform.childCount; i++)
            {
                var item = Container.transform.GetChild(i);
                var layout = item.GetComponent<LayoutElement>();
                if (layout != null)
                    LayoutList.Add(layout);
            }
            var thisTransform = this.GetComponent<RectTransform>();
            var width = thisTransform.rect.width;
            for (int i = 0; i < LayoutList.Count; i++)
            {
                var item = LayoutList[i];
                item.preferredWidth = width;
            }
            base.OnRectTransformDimensionsChange();
        }
    }
}
