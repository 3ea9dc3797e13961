// Stand-in for Unity's uGUI LayoutRebuilder: lays out a rect's subtree at once. Elements report their sizes from
// the leaves up, then controllers size and place from the top down; width first, then height.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null)
                return;
            CalculateUp(layoutRoot, e => e.CalculateLayoutInputHorizontal());
            ControlDown(layoutRoot, c => c.SetLayoutHorizontal());
            CalculateUp(layoutRoot, e => e.CalculateLayoutInputVertical());
            ControlDown(layoutRoot, c => c.SetLayoutVertical());
        }

        // The preferred size of a rect on an axis (0 width, 1 height): a LayoutElement's own value when it sets
        // one, else the largest its other elements report.
        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            float best = 0f;
            foreach (var e in Enabled<ILayoutElement>(rect))
            {
                float size = axis == 0 ? e.preferredWidth : e.preferredHeight;
                if (e is LayoutElement)
                {
                    if (size >= 0f)
                        return size;
                    continue;
                }
                best = Mathf.Max(best, size);
            }
            return best;
        }

        static void CalculateUp(Transform t, System.Action<ILayoutElement> action)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            for (int i = 0; i < t.childCount; i++)
                CalculateUp(t.GetChild(i), action);
            foreach (var e in Enabled<ILayoutElement>(t))
                action(e);
        }

        static void ControlDown(Transform t, System.Action<ILayoutController> action)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            var controllers = Enabled<ILayoutController>(t);
            // A rect sizes itself before it places its children.
            foreach (var c in controllers)
                if (c is ILayoutSelfController)
                    action(c);
            foreach (var c in controllers)
                if (!(c is ILayoutSelfController))
                    action(c);
            for (int i = 0; i < t.childCount; i++)
                ControlDown(t.GetChild(i), action);
        }

        static List<T> Enabled<T>(Component target) where T : class
        {
            var list = new List<T>();
            foreach (var c in target.GetComponents<Component>())
            {
                var b = c as Behaviour;
                if (c is T && (b == null || b.isActiveAndEnabled))
                    list.Add(c as T);
            }
            return list;
        }
    }
}
