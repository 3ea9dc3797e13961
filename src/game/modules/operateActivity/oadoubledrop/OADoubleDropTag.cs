/*
 * Puts a badge prefab under its object and shows it only while the double-drop activity is open
 * and the enable flag is set. Awake starts the async load, and the load callback parents the badge
 * and applies the current state. OnEnable and SetEnable apply it again, and OnDestroy destroys the
 * badge with the component.
 */
using game.common.manager;
using game.modules.guide;
using MsgPb;
using UnityEngine;

namespace game.modules.operateactivity.oadoubledrop
{
    public class OADoubleDropTag : MonoBehaviour
    {
        GameObject doubleDropTag;
        bool loading;
        bool enable;

        void Awake()
        {
            // Starts as enabled, so a freshly added tag shows the badge whenever the activity is
            // open.
            enable = true;
            LoadTag();
        }

        void LoadTag()
        {
            OADoubleDropManager.LoadDoubleTag(go =>
            {
                // Unity's overloaded null check is true once the component is destroyed. A late or
                // second load result is destroyed instead of being attached.
                if (doubleDropTag != null || this == null)
                {
                    OADoubleDropManager.DestroyDoubleTag(go);
                    return;
                }

                doubleDropTag = go;
                // Passing false keeps the prefab's local position, rotation and scale under the
                // new parent.
                doubleDropTag.transform.SetParent(gameObject.transform, false);
                Refresh();
            });
        }

        void OnEnable()
        {
            Refresh();
        }

        public void SetEnable(bool enable)
        {
            this.enable = enable;
            Refresh();
        }

        void Refresh()
        {
            // Does nothing before the prefab arrives; the load callback calls Refresh again so the
            // state is not lost.
            if (doubleDropTag != null)
            {
                bool show = OADoubleDropManager.DoubleDropOpen() && enable;
                doubleDropTag.SetActive(show);
            }
        }

        void OnDestroy()
        {
            if (doubleDropTag)
            {
                OADoubleDropManager.DestroyDoubleTag(doubleDropTag);
            }
        }
    }
}
