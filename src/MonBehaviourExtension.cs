/*
 * Fills a MonoBehaviour's marked fields with objects found under its GameObject, using reflection,
 * and adds two small helpers for a URL query suffix and for collecting components. InitAllChildren
 * first handles UIChild fields, giving each one object, and then handles UIList fields, building a
 * list for each from numbered child names. All lookups go through PublicTools. When a field's
 * component type is known only at runtime, the generic PublicTools method is closed over that type
 * with MakeGenericMethod and then invoked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Assets.Scripts.lib.publicTools;
using UnityEngine;

public static class MonBehaviourExtension
{
    /// <summary>
    /// Appends "?p=" and two random numbers written back to back. Range with int arguments excludes
    /// its upper bound, so each part has seven digits and the suffix has fourteen: for example,
    /// 1234567 and 7654321 give url + "?p=12345677654321".
    /// </summary>
    public static string URLAntiCacheRandomizer(this string url)
    {
        string querySuffix = string.Empty;

        querySuffix += UnityEngine.Random.Range(1000000, 8000000).ToString();
        querySuffix += UnityEngine.Random.Range(1000000, 8000000).ToString();

        string antiCacheURL = url + "?p=" + querySuffix;
        return antiCacheURL;
    }

    /// <summary>
    /// Puts the object's own T first, when it has one, and then whatever
    /// PublicTools.GetComponentInChildren appends to the same list.
    /// </summary>
    public static List<T> GetAllComponents<T>(this GameObject objSelf) where T : Component
    {
        List<T> list = new List<T>();

        T com = objSelf.GetComponent<T>();
        if (com != null)
        {
            list.Add(com);
        }

        PublicTools.GetComponentInChildren<T>(objSelf, list);

        return list;
    }

    /// <summary>
    /// The same for callers that name their own type.
    /// </summary>
    public static void InitAllChildren<T>(this T mono) where T : MonoBehaviour
    {
        // The cast makes the call bind to the non-generic overload, which wins the tie with the
        // generic one. Passing mono as T would pick this method again and recurse without end.
        InitAllChildren((MonoBehaviour)mono);
    }

    public static void InitAllChildren(this MonoBehaviour mono)
    {
        Type _compType = mono.GetType();
        // Uses the runtime type, so fields of the concrete subclass are seen. Private fields
        // declared in base classes are not returned by GetFields.
        FieldInfo[] fields = _compType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        foreach (FieldInfo field in fields)
        {
            UIChildAttribute attribute = ((UIChildAttribute)Attribute.GetCustomAttribute(field, typeof(UIChildAttribute)));
            if (attribute == null)
                continue;

            Type objectType = field.FieldType;
            if (attribute.ObjectName == "this")
            {
                if (objectType == typeof(GameObject))
                {
                    GameObject obj = PublicTools.FindChild(mono.gameObject, mono.name);
                    field.SetValue(mono, obj);
                }
                else
                {
                    // The component type is known only here at runtime, so GetSelfComponent is
                    // closed over it before it is invoked on the object itself.
                    MethodInfo miPublicTools = typeof(PublicTools).GetMethod("GetSelfComponent", BindingFlags.Static | BindingFlags.Public).MakeGenericMethod(objectType);
                    object objInitialized = miPublicTools.Invoke(null, new object[] { mono.gameObject });
                    field.SetValue(mono, objInitialized);
                }
            }
            else
            {
                if (objectType == typeof(GameObject))
                {
                    GameObject obj = PublicTools.FindChild(mono.gameObject, attribute.ObjectName);
                    field.SetValue(mono, obj);
                }
                else
                {
                    MethodInfo miPublicTools = typeof(PublicTools).GetMethod("FindChildWithComponent", BindingFlags.Static | BindingFlags.Public).MakeGenericMethod(objectType);
                    object objInitialized = miPublicTools.Invoke(null, new object[] { mono.gameObject, attribute.ObjectName });
                    field.SetValue(mono, objInitialized);
                }
            }
        }

        //支持初始化List<>
        foreach (FieldInfo field in fields)
        {
            UIListAttribute attribute = ((UIListAttribute)Attribute.GetCustomAttribute(field, typeof(UIListAttribute)));
            if (attribute == null)
                continue;

            // Only generic field types pass. The first type argument becomes the element type, so
            // a List<Button> field leads to Button lookups.
            if (!field.FieldType.IsGenericType)
                continue;

            Type sub = field.FieldType.GetGenericArguments()[0];

            IList list = (IList)typeof(List<>)
            .MakeGenericType(sub)
            .GetConstructor(Type.EmptyTypes)
            .Invoke(null);

            // Both bounds are inclusive. Prefix "Item" with Begin 1 and End 3 looks up Item1,
            // Item2, Item3, or Item3, Item2, Item1 when Reverse is set. If End is below Begin, the
            // list stays empty. Each lookup result is added as returned.
            if (attribute.Reverse)
            {
                for (int i = attribute.End; i >= attribute.Begin; --i)
                {
                    if (sub == typeof(GameObject))
                    {
                        object obj = PublicTools.FindChild(mono.gameObject, attribute.NamePrefix + i);
                        list.Add(obj);
                    }
                    else
                    {
                        MethodInfo miPublicTools = typeof(PublicTools).GetMethod("FindChildWithComponent", BindingFlags.Static | BindingFlags.Public).MakeGenericMethod(sub);
                        object objInitialized = miPublicTools.Invoke(null, new object[] { mono.gameObject, attribute.NamePrefix + i });
                        list.Add(objInitialized);
                    }
                }
            }
            else
            {
                for (int i = attribute.Begin; i <= attribute.End; ++i)
                {
                    if (sub == typeof(GameObject))
                    {
                        object obj = PublicTools.FindChild(mono.gameObject, attribute.NamePrefix + i);
                        list.Add(obj);
                    }
                    else
                    {
                        MethodInfo miPublicTools = typeof(PublicTools).GetMethod("FindChildWithComponent", BindingFlags.Static | BindingFlags.Public).MakeGenericMethod(sub);
                        object objInitialized = miPublicTools.Invoke(null, new object[] { mono.gameObject, attribute.NamePrefix + i });
                        list.Add(objInitialized);
                    }
                }
            }
            // A new List of the element type is stored, so the field's declared type must accept
            // it or SetValue throws ArgumentException.
            field.SetValue(mono, list);
        }
    }
}
