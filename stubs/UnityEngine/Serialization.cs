// Stands in for the Unity engine: what its serializer does for a loaded scene (field filling) and for Instantiate (cloning).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Serialized
	{
		static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

		/// <summary>Fields the serializer keeps: public or [SerializeField], not static/readonly/[NonSerialized], declared outside the engine.</summary>
		internal static List<FieldInfo> Fields(Type type)
		{
			lock (cache)
			{
				List<FieldInfo> list;
				if (cache.TryGetValue(type, out list)) return list;
				list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
					}
				}
				cache[type] = list;
				return list;
			}
		}

		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && !typeof(Object).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && !t.Assembly.FullName.StartsWith("System")
				&& !t.Assembly.FullName.StartsWith("mscorlib") && !t.Assembly.FullName.StartsWith("Newtonsoft")
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
	}

	/// <summary>
	/// Fills a new component's null serialized fields as a loaded scene would have them: strings "", arrays and
	/// lists empty, [Serializable] classes new, GameObject/component fields a child named after the field. An
	/// ancestor being filled is reused for a field of its type; depth is bounded.
	/// </summary>
	internal static class FieldFiller
	{
		const int MaxDepth = 12;
		static readonly List<object> chain = new List<object>();

		internal static void Fill(Component c)
		{
			if (chain.Count >= MaxDepth) return;
			chain.Add(c);
			try { FillFields(c, c.gameObject); }
			finally { chain.RemoveAt(chain.Count - 1); }
		}

		static void FillFields(object target, GameObject owner)
		{
			foreach (FieldInfo f in Serialized.Fields(target.GetType()))
			{
				if (f.FieldType.IsValueType || f.GetValue(target) != null) continue;
				object v = Make(f.FieldType, f.Name, owner);
				if (v != null) f.SetValue(target, v);
			}
		}

		static object Make(Type ft, string fieldName, GameObject owner)
		{
			if (ft == typeof(string)) return "";
			if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
			if (Serialized.IsList(ft)) return Activator.CreateInstance(ft);
			if (ft == typeof(GameObject))
			{
				// In a real Unity scene, an unassigned GameObject field stays null. Here it gets a
				// child named after the field, which Transform.Find finds or creates.
				return chain.Count < MaxDepth ? owner.transform.Find(fieldName).gameObject : null;
			}
			if (typeof(Component).IsAssignableFrom(ft))
			{
				foreach (object o in chain)
				{
					if (ft.IsInstanceOfType(o)) return o;
				}
				if (ft.IsAbstract || ft.ContainsGenericParameters || chain.Count >= MaxDepth) return null;
				Transform child = owner.transform.Find(fieldName);
				// Unity leaves an unassigned component field null. Here it gets a matching object
				// from the chain being filled, or the component on the child named after the
				// field.
				return ft == typeof(Transform) ? child : child.gameObject.GetComponent(ft);
			}
			if (Serialized.IsSerializableClass(ft))
			{
				foreach (object o in chain)
				{
					if (ft.IsInstanceOfType(o)) return null;
				}
				if (chain.Count >= MaxDepth) return null;
				object instance = Activator.CreateInstance(ft, true);
				chain.Add(instance);
				try { FillFields(instance, owner); }
				finally { chain.RemoveAt(chain.Count - 1); }
				return instance;
			}
			return null;
		}
	}

	/// <summary>Instantiate: the tree's objects, component types and serialized field values, references into the tree remapped.</summary>
	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject srcRoot = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject dstRoot = CloneTree(srcRoot, map);
			dstRoot.name = srcRoot.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
			{
				Component src = pair.Key as Component;
				if (src == null || src is Transform) continue;
				Component dst = (Component)pair.Value;
				foreach (FieldInfo f in Serialized.Fields(src.GetType())) f.SetValue(dst, Copy(f.GetValue(src), map, 0));
				if (src is Behaviour) ((Behaviour)dst).SetEnabledSilently(((Behaviour)src).enabled);
			}
			bool wasActive = dstRoot.activeInHierarchy;
			dstRoot.SetActiveSilently(false);
			if (parent != null) dstRoot.transform.SetParent(parent, false);
			dstRoot.SetActiveSilently(srcRoot.activeSelf);
			EngineLoop.HierarchyActivationChanged(dstRoot, false);
			return original is GameObject ? (Object)dstRoot : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.SetActiveSilently(false);
			dst.tag = src.tag;
			dst.layer = src.layer;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = dst;
				dst.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToArray())
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParent(dst.transform, false);
				childCopy.SetActiveSilently(child.gameObject.activeSelf);
			}
			return dst;
		}

		static object Copy(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = value.GetType();
			if (t.IsValueType || value is string || depth > 10) return value;
			if (t.IsArray)
			{
				Array src = (Array)value;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++) dst.SetValue(Copy(src.GetValue(i), map, depth + 1), i);
				return dst;
			}
			if (Serialized.IsList(t))
			{
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) dst.Add(Copy(item, map, depth + 1));
				return dst;
			}
			if (Serialized.IsSerializableClass(t))
			{
				object dst = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in Serialized.Fields(t)) f.SetValue(dst, Copy(f.GetValue(value), map, depth + 1));
				return dst;
			}
			// Any other reference, such as a Dictionary, is shared by the original and the clone
			// here. Unity's serializer does not copy such fields, so a Unity clone keeps whatever
			// its own constructor and initializers set.
			return value;
		}
	}
}
