// Reads a view (a scene or prefab written as plain XML) into a template hierarchy.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
	static class View
	{
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static bool scanned;

		internal static GameObject Read(string file, string name)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			List<Action<GameObject>> assignments = new List<Action<GameObject>>();
			GameObject root = Build(doc.DocumentElement, null, assignments, file);
			if (!doc.DocumentElement.HasAttribute("name"))
			{
				root.name = name;
			}
			assignments.ForEach(a => a(root));
			return root;
		}

		static GameObject Build(XmlElement e, Transform parent, List<Action<GameObject>> assignments, string file)
		{
			GameObject go = new GameObject(e.HasAttribute("name") ? e.GetAttribute("name") : "GameObject", false);
			Transform t = go.transform;
			t.SetParentRaw(parent);
			if (e.HasAttribute("tag"))
			{
				go.tag = e.GetAttribute("tag");
			}
			if (e.HasAttribute("layer"))
			{
				go.layer = int.Parse(e.GetAttribute("layer"), CultureInfo.InvariantCulture);
			}
			if (e.HasAttribute("active"))
			{
				go.isActive = bool.Parse(e.GetAttribute("active"));
			}
			if (e.HasAttribute("position"))
			{
				t.localPosition = (Vector3)Parse(typeof(Vector3), e.GetAttribute("position"), null, file);
			}
			if (e.HasAttribute("rotation"))
			{
				t.localRotation = (Quaternion)Parse(typeof(Quaternion), e.GetAttribute("rotation"), null, file);
			}
			if (e.HasAttribute("scale"))
			{
				t.localScale = (Vector3)Parse(typeof(Vector3), e.GetAttribute("scale"), null, file);
			}
			foreach (XmlNode node in e.ChildNodes)
			{
				if (node is XmlElement child)
				{
					if (child.Name == "gameObject")
					{
						Build(child, t, assignments, file);
					}
					else if (child.Name == "component")
					{
						Type type = FindType(child.GetAttribute("type"), file);
						Component c = t;
						if (type != typeof(Transform))
						{
							c = (Component)Activator.CreateInstance(type, true);
							go.Attach(c);
						}
						foreach (XmlAttribute a in child.Attributes)
						{
							if (a.Name != "type")
							{
								Assign(c, a.Name, a.Value, assignments, file);
							}
						}
					}
				}
			}
			return go;
		}

		static void Assign(Component c, string member, string value, List<Action<GameObject>> assignments, string file)
		{
			Type type = c.GetType();
			FieldInfo f = type.GetField(member, BindingFlags.Instance | BindingFlags.Public);
			PropertyInfo p = f == null ? type.GetProperty(member, BindingFlags.Instance | BindingFlags.Public) : null;
			if (f == null && (p == null || !p.CanWrite))
			{
				throw new FormatException(file + ": " + type.Name + " has no public field or property " + member);
			}
			Type target = f != null ? f.FieldType : p.PropertyType;
			assignments.Add(root =>
			{
				object v = Parse(target, value, root, file);
				if (f != null)
				{
					f.SetValue(c, v);
				}
				else
				{
					p.SetValue(c, v);
				}
			});
		}

		static object Parse(Type type, string value, GameObject root, string file)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(string))
			{
				return value;
			}
			if (type.IsPrimitive)
			{
				return Convert.ChangeType(value, type, inv);
			}
			if (type == typeof(Vector3) || type == typeof(Quaternion))
			{
				float[] n = Array.ConvertAll(value.Split(','), s => float.Parse(s, inv));
				return type == typeof(Vector3) ? new Vector3(n[0], n[1], n[2]) : Quaternion.Euler(n[0], n[1], n[2]);
			}
			if (type.IsArray)
			{
				string[] items = value.Length == 0 ? new string[0] : value.Split(';');
				Array list = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
				{
					list.SetValue(Parse(type.GetElementType(), items[i].Trim(), root, file), i);
				}
				return list;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				return Reference(type, value, root, file);
			}
			throw new FormatException(file + ": cannot read a " + type.Name + " from '" + value + "'");
		}

		static Object Reference(Type type, string value, GameObject root, string file)
		{
			bool sceneType = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			if (sceneType && !value.StartsWith("@"))
			{
				GameObject go = Resolve(root, value);
				if (go == null)
				{
					throw new FormatException(file + ": no object at path '" + value + "'");
				}
				return Pick(type, go, file, value);
			}
			string path = value.StartsWith("@") ? value.Substring(1) : value;
			Object asset = Resources.Load(path, sceneType ? typeof(GameObject) : type);
			if (sceneType)
			{
				return asset == null ? null : Pick(type, (GameObject)asset, file, value);
			}
			if (asset == null && type != typeof(TextAsset) && !type.IsAbstract)
			{
				asset = (Object)Activator.CreateInstance(type);
				asset.name = Path.GetFileName(path);
			}
			return asset;
		}

		static Object Pick(Type type, GameObject go, string file, string value)
		{
			if (type == typeof(GameObject))
			{
				return go;
			}
			Component c = go.GetComponent(type);
			if (c == null)
			{
				throw new FormatException(file + ": '" + value + "' has no " + type.Name);
			}
			return c;
		}

		static GameObject Resolve(GameObject root, string path)
		{
			if (path == "" || path == ".")
			{
				return root;
			}
			Transform t = root.transform.Find(path);
			if (t == null && path.StartsWith(root.name + "/"))
			{
				t = root.transform.Find(path.Substring(root.name.Length + 1));
			}
			return t == null ? null : t.gameObject;
		}

		static Type FindType(string name, string file)
		{
			Type type;
			if (!types.TryGetValue(name, out type))
			{
				type = Search(name);
				if (type == null && !scanned)
				{
					scanned = true;
					foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
					{
						try
						{
							Assembly.Load(AssemblyName.GetAssemblyName(dll));
						}
						catch (Exception e) when (e is BadImageFormatException || e is IOException)
						{
						}
					}
					type = Search(name);
				}
				if (type == null)
				{
					throw new FormatException(file + ": no component type " + name);
				}
				types[name] = type;
			}
			return type;
		}

		static Type Search(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try
				{
					all = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					all = Array.FindAll(e.Types, t => t != null);
				}
				foreach (Type t in all)
				{
					if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
					{
						return t;
					}
				}
			}
			return null;
		}
	}
}
