/*
 * Gives GameObjects and Graphics extension methods that gray out or restore UI through
 * UiUtils.SetGrayMaskNew. GrayMe changes only the Graphic on the object itself, while GrayAll also
 * changes every Graphic in its children, inactive ones included.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules
{
    public static class GraphicExtension
    {
        public static void GrayMe(this GameObject go, bool gray)
        {
            utils.UiUtils.SetGrayMaskNew(go, gray, false);
        }

        public static void GrayMe(this Graphic g, bool gray)
        {
            utils.UiUtils.SetGrayMaskNew(g.gameObject, gray, false);
        }

        public static void GrayAll(this Graphic g, bool gray)
        {
            utils.UiUtils.SetGrayMaskNew(g.gameObject, gray);
        }

        public static void GrayAll(this GameObject go, bool gray)
        {
            utils.UiUtils.SetGrayMaskNew(go, gray);
        }
    }
}
