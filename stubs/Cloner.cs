// Stand-in for Unity's serializer as Object.Instantiate and AddComponent use it: serialized fields are copied by
// value, references inside the copied hierarchy point at the copies, and no serialized field is left null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var f)) return f;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((fi.IsPublic || fi.IsDefined(typeof(SerializeField))) && !fi.IsNotSerialized && !fi.IsInitOnly && Serializable(fi.FieldType, false))
                        list.Add(fi);
            return fieldCache[type] = list.ToArray();
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        /// <summary>
        /// Only these structs are copied as plain values here; Unity also serializes built-in
        /// structs such as Quaternion and Rect, which this stub keeps only if they carry the
        /// Serializable attribute.
        /// </summary>
        static bool Plain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color);
        static bool Custom(Type t) => !t.IsGenericType && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false)
            && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        static bool Serializable(Type t, bool inCollection)
        {
            if (Plain(t) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return !inCollection && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), true);
            if (IsList(t)) return !inCollection && Serializable(t.GetGenericArguments()[0], true);
            return Custom(t);
        }

        static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
            ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

        static object Default(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (IsList(t)) return Activator.CreateInstance(t);
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (Custom(t) && t.IsClass && depth < 7) { var o = New(t); FillDefaults(o, depth + 1); return o; }
            return null;
        }

        /// <summary>Gives every null serialized field of a new script its empty value.</summary>
        internal static void FillDefaults(object target, int depth = 0)
        {
            foreach (var f in Fields(target.GetType()))
            {
                var v = f.GetValue(target);
                if (v == null) f.SetValue(target, Default(f.FieldType, depth));
                else if (Custom(f.FieldType) && f.FieldType.IsClass && depth < 7) FillDefaults(v, depth + 1);
            }
        }

        static object Copy(object v, Type t, Dictionary<object, object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(t)) return v != null && map.TryGetValue(v, out var m) ? m : v;
            if (v == null) return Default(t, depth);
            if (Plain(t) || t.IsValueType && !Custom(t)) return v;
            if (t.IsArray)
            {
                var src = (Array)v; var et = t.GetElementType();
                var arr = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++) arr.SetValue(Copy(src.GetValue(i), et, map, depth), i);
                return arr;
            }
            if (IsList(t))
            {
                var et = t.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) list.Add(Copy(e, et, map, depth));
                return list;
            }
            if (depth >= 7) return null;
            var o = t.IsValueType ? v : New(t);
            CopyFields(v, o, map, depth + 1);
            return o;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map, depth));
        }

        internal static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var copy = CopyTree(original, null, map, pairs);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            foreach (var (from, to) in pairs) CopyFields(from, to, map, 0);
            Engine.RefreshActive(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.tag = src.tag;
            go.activeSelf = src.activeSelf;
            var t = go.transform;
            t.DetachForClone(parent);
            t.localPosition = src.transform.localPosition;
            t.localScale = src.transform.localScale;
            t.localRotZ = src.transform.localRotZ;
            map[src] = go; map[src.transform] = t;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(nc);
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (var child in src.transform.children) CopyTree(child.gameObject, t, map, pairs);
            return go;
        }
    }
}
