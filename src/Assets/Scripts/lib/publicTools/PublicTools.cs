using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Child lookup, tag, layer and coordinate helpers shared by all views. The lookups search the
    /// whole subtree depth first and include inactive objects, because panels and their parts are
    /// often hidden when their fields are bound.
    /// </summary>
    public static class PublicTools
    {
        /// <summary>
        /// Tag that marks an object as not taken by any filter (Unity's default tag).
        /// </summary>
        public const string NORMAL_TAG_NAME = "Untagged";

        /// <summary>
        /// The object itself when its name matches, else the first match in its subtree, else null.
        /// A name with '/' is taken as a path below the object.
        /// </summary>
        public static GameObject FindChild(this GameObject _go, string _name)
        {
            if (_go == null)
            {
                return null;
            }
            Transform result = Search(_go.transform, _name, false);
            if (result == null)
            {
                // The path form and children that only exist on demand are resolved by Transform.Find.
                result = _go.transform.Find(_name);
            }
            return result == null ? null : result.gameObject;
        }

        /// <summary>
        /// Like FindChild, but only objects that are active in the hierarchy count, so a guide
        /// never points at something the player cannot see.
        /// </summary>
        public static GameObject FindChildInActive(GameObject _go, string _name)
        {
            if (_go == null || !_go.activeInHierarchy)
            {
                return null;
            }
            Transform result = Search(_go.transform, _name, true);
            return result == null ? null : result.gameObject;
        }

        /// <summary>
        /// Searches the existing subtree only, inactive parts included, and gives null when the
        /// child is not there; callers test the result.
        /// </summary>
        public static GameObject FindChildForce(this GameObject _go, string _name)
        {
            if (_go == null)
            {
                return null;
            }
            Transform result = Search(_go.transform, _name, false);
            return result == null ? null : result.gameObject;
        }

        private static Transform Search(Transform _root, string _name, bool _activeOnly)
        {
            if (_activeOnly && !_root.gameObject.activeInHierarchy)
            {
                return null;
            }
            if (_root.name == _name)
            {
                return _root;
            }
            for (int i = 0; i < _root.childCount; i++)
            {
                Transform result = Search(_root.GetChild(i), _name, _activeOnly);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// A direct child of the object only, the first one with that name.
        /// </summary>
        public static GameObject GetFirstChildByName(GameObject _go, string _name)
        {
            Transform parent = _go.transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.name == _name)
                {
                    return child.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// The component of type T on the named child (see FindChild); null when either is missing.
        /// </summary>
        public static T FindChildWithComponent<T>(GameObject _go, string _name) where T : Component
        {
            GameObject child = FindChild(_go, _name);
            if (child == null)
            {
                return null;
            }
            return child.GetComponent<T>();
        }

        /// <summary>
        /// The object's own component of type T (bound by [UIChild("this")]).
        /// </summary>
        public static T GetSelfComponent<T>(GameObject _go) where T : Component
        {
            return _go.GetComponent<T>();
        }

        /// <summary>
        /// The component of type T on the object, added when it has none.
        /// </summary>
        public static T GetComponent<T>(GameObject _go) where T : Component
        {
            T component = _go.GetComponent<T>();
            if (component == null)
            {
                component = _go.AddComponent<T>();
            }
            return component;
        }

        /// <summary>
        /// Adds to the list every T below the object (the object itself not included), inactive
        /// children too, depth first.
        /// </summary>
        public static void GetComponentInChildren<T>(GameObject _go, List<T> _list) where T : Component
        {
            Transform parent = _go.transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                GameObject child = parent.GetChild(i).gameObject;
                T[] components = child.GetComponents<T>();
                for (int j = 0; j < components.Length; j++)
                {
                    _list.Add(components[j]);
                }
                GetComponentInChildren<T>(child, _list);
            }
        }

        /// <summary>
        /// Puts the child under the named joint of the parent (the parent itself when no joint of
        /// that name exists), keeping its local placement.
        /// </summary>
        public static void AddChild(GameObject _parent, GameObject _child, string _jointName)
        {
            GameObject joint = null;
            if (!string.IsNullOrEmpty(_jointName))
            {
                joint = FindChildForce(_parent, _jointName);
            }
            if (joint == null)
            {
                joint = _parent;
            }
            _child.transform.SetParent(joint.transform, false);
        }

        public static void SetTag(this GameObject _go, string _tag)
        {
            _go.tag = _tag;
        }

        public static void ClearTag(this GameObject _go)
        {
            _go.tag = NORMAL_TAG_NAME;
        }

        /// <summary>
        /// Sets the layer of the object and of everything below it.
        /// </summary>
        public static void SetLayer(GameObject _go, int _layer)
        {
            _go.layer = _layer;
            Transform parent = _go.transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                SetLayer(parent.GetChild(i).gameObject, _layer);
            }
        }

        /// <summary>
        /// True when the world point lies in front of the main camera and inside its view.
        /// </summary>
        public static bool IsInView(Vector3 _worldPosition)
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return false;
            }
            Vector3 viewPos = camera.WorldToViewportPoint(_worldPosition);
            return viewPos.z > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1;
        }

        /// <summary>
        /// The local position inside the canvas rect of a point in the 3D world seen by the camera.
        /// </summary>
        public static Vector2 WorldPositionToCanvasPosition(Camera _camera, RectTransform _canvasRect, Vector3 _worldPosition)
        {
            Vector3 screenPos = _camera.WorldToScreenPoint(_worldPosition);
            return MousePositionToCanvasPosition(_camera, _canvasRect, screenPos);
        }

        /// <summary>
        /// The local position inside the canvas rect of a screen point (a touch or the mouse). The
        /// UI canvas is drawn as an overlay, so no camera takes part in the conversion.
        /// </summary>
        public static Vector2 MousePositionToCanvasPosition(Camera _camera, RectTransform _canvasRect, Vector3 _screenPosition)
        {
            Vector2 localPos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_canvasRect, _screenPosition, null, out localPos);
            return localPos;
        }
    }
}
