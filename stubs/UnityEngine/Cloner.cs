// Stand-in for Unity's Instantiate: deep copy of a hierarchy with references inside it re-pointed to the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			if (source == null)
			{
				return original.CloneAsset();
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> created = new List<GameObject>();
			GameObject copy = Copy(source, null, map, created);
			copy.name = source.name + "(Clone)";
			Transform t = copy.transform, st = source.transform;
			t.localPosition = st.position;
			t.localRotation = st.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, pair.Value, map);
				}
			}
			foreach (GameObject go in created)
			{
				if (go.isActive && !go.destroyed)
				{
					Player.Activate(go);
				}
			}
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
		{
			GameObject go = new GameObject(source.name, true);
			created.Add(go);
			go.tag = source.tag;
			go.layer = source.layer;
			go.isActive = source.isActive;
			map[source] = go;
			Transform t = go.transform, st = source.transform;
			map[st] = t;
			t.SetParentRaw(parent);
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(cc);
					map[c] = cc;
					if (c is Behaviour b)
					{
						((Behaviour)cc)._enabled = b._enabled;
					}
				}
			}
			foreach (Transform child in st.children)
			{
				Copy(child.gameObject, t, map, created);
			}
			return go;
		}

		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fields;
			if (!fieldCache.TryGetValue(type, out fields))
			{
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						{
							list.Add(f);
						}
					}
				}
				fields = fieldCache[type] = list.ToArray();
			}
			return fields;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsValueType)
				{
					for (int i = 0; i < copy.Length; i++)
					{
						copy.SetValue(Remap(copy.GetValue(i), map), i);
					}
				}
				return copy;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					list.Add(Remap(item, map));
				}
				return list;
			}
			return value;
		}
	}
}
