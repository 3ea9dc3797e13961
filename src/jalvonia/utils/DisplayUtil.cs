/*
 * Extension helpers that attach a GameObject under a parent or detach it, plus helpers that set
 * local scale.
 */
using Assets.Scripts.lib.publicTools;
using UnityEngine;


namespace jalvonia.utils
{
    public static class DisplayUtil
    {
        public static void addChild(this GameObject parent, GameObject child)
        {
            // Passing false keeps the child's local transform values; last sibling makes it render
            // after its UI siblings.
            child.transform.SetParent(parent.transform, false);
            child.transform.SetAsLastSibling();
            //防止显示在父级UI前
            PublicTools.SetLayer(child, parent.layer);
        }

        public static void removeChild(this GameObject child)
        {
            child.transform.SetParent(null, false);
        }
        
        public static void Scale(GameObject go,float scaleX,float scaleY,float scaleZ)
        {
            go.transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
        }
        
        public static void Scale(GameObject go,float scaleX,float scaleY)
        {
            // The two-argument Vector3 sets z to 0.
            go.transform.localScale = new Vector3(scaleX, scaleY);
        }
    }
}
