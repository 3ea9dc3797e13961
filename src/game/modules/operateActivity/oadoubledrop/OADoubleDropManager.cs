/*
 * Static helpers for the DynamicActivity_miss activity. They check whether it is open, request its
 * info, load and destroy the badge prefab, and add or switch an OADoubleDropTag on any object.
 */
using Assets.Scripts.lib.gameObjectFactory;
using game.common.manager;
using MsgPb;
using System;
using UnityEngine;

namespace game.modules.operateactivity.oadoubledrop
{
    public static class OADoubleDropManager
    {
        public static bool DoubleDropOpen()
        {
            return OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_miss);
        }

        public static void LoadDoubleTag(Action<GameObject> cb)
        {
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIOADoubleDropNumberPrefab.prefab", cb, true);
        }

        public static void DestroyDoubleTag(GameObject go)
        {
            UnityEngine.Object.Destroy(go);
        }

        public static void ReqDoubldDrop(Action<RetDynamicActivity> cb=null)
        {
            OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_miss, cb);
        }

        /// <summary>
        /// With no tag on the object, one is added only when the activity is open and show is true.
        /// An existing tag always gets SetEnable(show), so hiding works even after the activity has
        /// closed. AddComponent runs the tag's Awake, which starts the prefab load before SetEnable
        /// is applied.
        /// </summary>
        public static void Tag(GameObject go, bool show)
        {
            OADoubleDropTag tag = go.GetComponent<OADoubleDropTag>();
            if (tag == null)
            {
                if (OADoubleDropManager.DoubleDropOpen())
                {
                    if (show)
                    {
                        tag = go.AddComponent<OADoubleDropTag>();
                        tag.SetEnable(show);
                    }
                }
            }
            else
            {
                tag.SetEnable(show);
            }
        }
    }
}
