// Stand-in for the Unity engine (not Unity's code): Instantiate as a deep copy of a hierarchy.
// Fields are copied the way Unity's serializer does: public or [SerializeField] fields of scripts
// (the engine's own components: all fields not marked [NonSerialized]); references to objects inside
// the copied hierarchy point at their copies; delegates, dictionaries and other unserialized values
// keep what the new object's constructor gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies a GameObject tree in two passes. The first pass creates every object and component
    /// and maps each original to its copy. The second pass copies the fields, so references into
    /// the tree land on the copies. Objects that are neither GameObjects nor components are copied
    /// field by field, except Material, which goes through its copy constructor.
    /// </summary>
    internal static class Instantiation
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component) srcGo = ((Component)original).m_GameObject;
            var map = new Dictionary<Object, Object>();
            if (srcGo == null)
            {
                Object copy;
                if (original.GetType() == typeof(Material)) copy = new Material((Material)original);
                else { copy = NewInstance(original.GetType()) as Object; CopyFields(original, copy, map, 0); }
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var pairs = new List<KeyValuePair<Component, Component>>();
            var built = new List<GameObject>();
            GameObject root = CloneTree(srcGo, map, pairs, built);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map, 0);

            foreach (GameObject go in built)
            {
                go.m_IsAsset = false;
                Engine.Objects.Add(go);
                foreach (Component c in go.m_Components)
                    if (c is MonoBehaviour) Engine.Behaviours.Add((MonoBehaviour)c);
            }
            root.name = srcGo.name + "(Clone)";
            Transform rt = root.m_Transform;
            Vector3 wp = srcGo.m_Transform.position; Quaternion wr = srcGo.m_Transform.rotation;
            if (parent != null && !parent.m_Destroyed)
            {
                rt.m_Parent = parent;
                parent.m_Children.Add(rt);
                if (worldPositionStays && !position.HasValue) { rt.position = wp; rt.rotation = wr; }
            }
            else Engine.Roots.Add(root);
            if (position.HasValue) rt.position = position.Value;
            if (rotation.HasValue) rt.rotation = rotation.Value;
            if (parent != null) Messages.SendToSelf(parent.m_GameObject, "OnTransformChildrenChanged");
            if (root.activeInHierarchy) Engine.Activate(root);
            Object result;
            return map.TryGetValue(original, out result) ? result : root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs, List<GameObject> built)
        {
            GameObject go = new GameObject(src.name, true, src.m_IsPlaceholder, src.m_Transform is RectTransform);
            built.Add(go);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.m_ScriptsListed = src.m_ScriptsListed;
            go.layer = src.layer;
            go.tag = src.tag;
            go.isStatic = src.isStatic;
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.m_Transform, go.m_Transform));
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc;
                Component.s_Constructing = go;
                try { nc = (Component)NewInstance(c.GetType()); }
                catch (Exception e) { Debug.LogException(e); continue; }
                finally { Component.s_Constructing = null; }
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                if (child.m_Destroyed) continue;
                GameObject cc = CloneTree(child.m_GameObject, map, pairs, built);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        static object NewInstance(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static bool ShouldCopy(FieldInfo f)
        {
            if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) return false;
            if (IsEngineType(f.DeclaringType)) return true;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!ShouldCopy(f)) continue;
                    object v = f.GetValue(src), nv;
                    if (TryCopyValue(v, map, depth, out nv))
                    {
                        try { f.SetValue(dst, nv); } catch (ArgumentException) { }
                    }
                }
            }
        }

        static bool TryCopyValue(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = null;
            if (v == null) return true;
            if (depth > 10) return false;
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string || v is decimal) { result = v; return true; }
            Object o = v as Object;
            if (o != null) { Object m; result = map.TryGetValue(o, out m) ? m : o; return true; }
            if (v is Delegate) return false;
            if (vt.IsValueType) { result = v; return true; }
            if (vt.IsArray)
            {
                Array a = (Array)v;
                if (a.Rank != 1) return false;
                Array na = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    if (!TryCopyValue(a.GetValue(i), map, depth + 1, out e)) return false;
                    na.SetValue(e, i);
                }
                result = na; return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)v, nl = (IList)Activator.CreateInstance(vt);
                foreach (object item in l)
                {
                    object e;
                    if (!TryCopyValue(item, map, depth + 1, out e)) return false;
                    nl.Add(e);
                }
                result = nl; return true;
            }
            bool systemType = vt.Assembly == typeof(object).Assembly || (vt.Namespace != null && vt.Namespace.StartsWith("System"));
            if (vt.IsSerializable && !systemType && !vt.IsAbstract)
            {
                object copy = NewInstance(vt);
                CopyFields(v, copy, map, depth + 1);
                result = copy; return true;
            }
            return false;
        }
    }
}
