// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	// Reads a view (what Unity keeps in a scene or prefab file) from its plain-text form:
	//
	//   # a comment line
	//   object Name                    a GameObject; "object" lines one tab deeper are its children
	//   	active = false              object settings: active, layer, position, rotation, scale
	//   	component TypeName          a component, by class name (global namespace or UnityEngine)
	//   		_Field = 3              its fields and settable properties, any visibility
	//   		_Items[0]._Name = "A"   paths into arrays, lists and [Serializable] classes
	//
	// Values: numbers, true/false, "strings", enum names, (x, y, z) for vectors, colours and rects,
	// [a, b] for arrays and lists, {_A = 1, _B = [a, b]} for a class, null, @Path/To/Object of the same view, res:Name (a prefab view
	// or other file of Assets/Resources), tex:Name[:WxH] (a blank texture), clip:Name[:seconds].
	internal sealed class ViewReader
	{
		sealed class Node
		{
			public string Name;
			public int Line;
			public Node Root;
			public GameObject Object;
			public readonly List<Node> Children = new List<Node>();
			public readonly List<Entry> Settings = new List<Entry>();
			public readonly List<Part> Parts = new List<Part>();
		}
		sealed class Part
		{
			public string TypeName;
			public int Line;
			public int Depth;
			public Node Owner;
			public Component Component;
			public readonly List<Entry> Fields = new List<Entry>();
		}
		sealed class Entry
		{
			public string Key;
			public string Value;
			public int Line;
		}

		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();

		readonly string mShown;
		readonly bool mAsset;
		readonly List<Node> mRoots = new List<Node>();

		ViewReader(string file, bool asset)
		{
			mShown = AssetFiles.Shown(file);
			mAsset = asset;
		}

		// Reads the file and makes its objects; their behaviours are not woken here.
		internal static List<GameObject> Load(string file, bool asset)
		{
			ViewReader reader = new ViewReader(file, asset);
			string[] lines;
			try { lines = File.ReadAllLines(file); }
			catch (IOException e)
			{
				Debug.LogError(reader.mShown + ": " + e.Message);
				return new List<GameObject>();
			}
			Engine.sBuilding++;
			try
			{
				reader.Parse(lines);
				foreach (Node root in reader.mRoots) reader.Create(root, null);
				foreach (Node root in reader.mRoots) reader.Assign(root);
			}
			finally { Engine.sBuilding--; }
			List<GameObject> result = new List<GameObject>();
			foreach (Node root in reader.mRoots) result.Add(root.Object);
			return result;
		}

		// True when the file's first line that is not blank or a comment starts an object.
		internal static bool LooksLikeView(string file)
		{
			try
			{
				foreach (string raw in File.ReadLines(file))
				{
					string t = raw.Trim();
					if (t.Length == 0 || t.StartsWith("#")) continue;
					return t.StartsWith("object ") || t == "object";
				}
			}
			catch (IOException) { }
			return false;
		}

		void Error(int line, string message) { Debug.LogError(mShown + ":" + line + ": " + message); }

		void Parse(string[] lines)
		{
			List<Node> open = new List<Node>();
			Part part = null;
			for (int i = 0; i < lines.Length; i++)
			{
				int number = i + 1;
				string raw = lines[i].TrimEnd('\r');
				int depth = 0, pos = 0, spaces = 0;
				while (pos < raw.Length && (raw[pos] == '\t' || raw[pos] == ' '))
				{
					if (raw[pos] == '\t') depth++;
					else if (++spaces == 4) { depth++; spaces = 0; }
					pos++;
				}
				string text = StripComment(raw.Substring(pos)).Trim();
				if (text.Length == 0) continue;
				if (text == "object" || text.StartsWith("object ") || text.StartsWith("object\t"))
				{
					Node node = new Node();
					node.Name = Unquote(text.Substring(6).Trim());
					node.Line = number;
					if (depth == 0)
					{
						node.Root = node;
						mRoots.Add(node);
					}
					else if (depth - 1 < open.Count && open[depth - 1] != null)
					{
						node.Root = open[depth - 1].Root;
						open[depth - 1].Children.Add(node);
					}
					else
					{
						Error(number, "object '" + node.Name + "' is not one tab below an object");
						continue;
					}
					while (open.Count > depth) open.RemoveAt(open.Count - 1);
					while (open.Count < depth) open.Add(null);
					open.Add(node);
					part = null;
				}
				else if (text.StartsWith("component ") || text.StartsWith("component\t"))
				{
					if (depth == 0 || depth - 1 >= open.Count || open[depth - 1] == null)
					{
						Error(number, "component is not one tab below an object");
						part = null;
						continue;
					}
					part = new Part();
					part.TypeName = text.Substring(10).Trim();
					part.Line = number;
					part.Depth = depth;
					part.Owner = open[depth - 1];
					part.Owner.Parts.Add(part);
				}
				else
				{
					int eq = text.IndexOf('=');
					if (eq <= 0)
					{
						Error(number, "expected 'object NAME', 'component TYPE' or 'NAME = VALUE'");
						continue;
					}
					Entry entry = new Entry();
					entry.Key = text.Substring(0, eq).Trim();
					entry.Value = text.Substring(eq + 1).Trim();
					entry.Line = number;
					if (part != null && part.Depth == depth - 1) part.Fields.Add(entry);
					else if (depth >= 1 && depth - 1 < open.Count && open[depth - 1] != null) open[depth - 1].Settings.Add(entry);
					else Error(number, "'" + entry.Key + "' belongs to no object or component");
				}
			}
		}

		// Drops a trailing "# ..." that is outside quotes and after a space.
		static string StripComment(string text)
		{
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && quoted) { i++; continue; }
				if (c == '"') quoted = !quoted;
				else if (c == '#' && !quoted && (i == 0 || char.IsWhiteSpace(text[i - 1]))) return text.Substring(0, i);
			}
			return text;
		}

		void Create(Node node, GameObject parent)
		{
			GameObject go = new GameObject(node.Name, mAsset);
			node.Object = go;
			if (parent != null)
			{
				go.mTransform.mParent = parent.mTransform;
				parent.mTransform.mChildren.Add(go.mTransform);
			}
			foreach (Entry s in node.Settings)
			{
				try
				{
					switch (s.Key)
					{
						case "active": go.mActiveSelf = (bool)Parse(s.Value, typeof(bool), node); break;
						case "layer": go.layer = (int)Parse(s.Value, typeof(int), node); break;
						case "position": go.mTransform.localPosition = (Vector3)Parse(s.Value, typeof(Vector3), node); break;
						case "rotation": go.mTransform.localRotation = (Quaternion)Parse(s.Value, typeof(Quaternion), node); break;
						case "scale": go.mTransform.localScale = (Vector3)Parse(s.Value, typeof(Vector3), node); break;
						default: Error(s.Line, "unknown object setting '" + s.Key + "' (active, layer, position, rotation, scale)"); break;
					}
				}
				catch (FormatException e) { Error(s.Line, s.Key + ": " + e.Message); }
			}
			foreach (Part part in node.Parts)
			{
				Type type = FindType(part.TypeName);
				if (type == null)
				{
					Error(part.Line, "unknown component type '" + part.TypeName + "'");
					continue;
				}
				part.Component = type == typeof(Transform) ? go.mTransform : Engine.AddComponent(go, type);
			}
			foreach (Node child in node.Children) Create(child, go);
		}

		void Assign(Node node)
		{
			foreach (Part part in node.Parts)
			{
				if (part.Component == null) continue;
				foreach (Entry f in part.Fields)
				{
					try { SetPath(part.Component, f.Key, f.Value, node); }
					catch (FormatException e) { Error(f.Line, e.Message); }
					catch (Exception e) when (e is InvalidCastException || e is ArgumentException || e is OverflowException || e is TargetInvocationException || e is MissingMethodException)
					{
						Error(f.Line, f.Key + ": " + (e.InnerException ?? e).Message);
					}
				}
				if (part.Component is MonoBehaviour) CreateSerialized(part.Component, 0);
			}
			foreach (Node child in node.Children) Assign(child);
		}

		// Unity's loading leaves no serialized field of a [Serializable] class, array or list null:
		// what the view does not write is made empty (objects as their class makes them, arrays and
		// lists with no items), down to Unity's depth limit.
		static void CreateSerialized(object target, int depth)
		{
			if (depth > 7) return;
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					// Non-public fields are skipped even with [SerializeField], which Unity's
					// loading fills, so such a field stays null here unless the view or its class
					// sets it.
					if (!f.IsPublic || f.IsInitOnly || f.IsNotSerialized) continue;
					Type type = f.FieldType;
					Type element = type.IsArray ? type.GetElementType() : ListElement(type);
					object value = f.GetValue(target);
					if (value == null)
					{
						if (element != null && Serialized(element))
							value = type.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(type);
						else if (SerializedClass(type))
							value = Make(type, f.Name);
						else
							continue;
						f.SetValue(target, value);
					}
					if (SerializedClass(type)) CreateSerialized(value, depth + 1);
					else if (element != null && SerializedClass(element))
					{
						IList items = (IList)value;
						for (int i = 0; i < items.Count; i++)
						{
							if (items[i] == null) items[i] = Make(element, f.Name);
							CreateSerialized(items[i], depth + 1);
						}
					}
				}
		}

		// What Unity serializes in an array or list.
		static bool Serialized(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			return t.IsValueType ? t.Namespace == "UnityEngine" || (t.Attributes & TypeAttributes.Serializable) != 0 : SerializedClass(t);
		}

		// A [Serializable] class of the program's own (not the runtime's, a delegate or a collection).
		static bool SerializedClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.IsArray && !t.IsGenericType && (t.Attributes & TypeAttributes.Serializable) != 0
				&& !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		// ---- types ----

		internal static Type FindType(string name)
		{
			Type found;
			if (sTypes.TryGetValue(name, out found)) return found;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				string asmName = asm.GetName().Name ?? "";
				if (asmName.StartsWith("System") || asmName.StartsWith("Microsoft") || asmName == "mscorlib" || asmName == "netstandard" || asm.IsDynamic) continue;
				Type[] types;
				try { types = asm.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
					if (t.FullName == name || (t.Name == name && (t.Namespace == null || t.Namespace == "UnityEngine")))
					{
						found = t;
						break;
					}
				}
				if (found != null) break;
			}
			sTypes[name] = found;
			return found;
		}

		// ---- paths: a.b[2].c ----

		sealed class Segment
		{
			public string Name;
			public int Index = -1;
		}

		static List<Segment> ParsePath(string path)
		{
			List<Segment> list = new List<Segment>();
			int i = 0;
			while (i < path.Length)
			{
				char c = path[i];
				if (c == '.') { i++; continue; }
				if (c == '[')
				{
					int close = path.IndexOf(']', i);
					if (close < 0) throw new FormatException("missing ] in '" + path + "'");
					int index;
					if (!int.TryParse(path.Substring(i + 1, close - i - 1).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index < 0)
						throw new FormatException("bad index in '" + path + "'");
					Segment s = new Segment();
					s.Index = index;
					list.Add(s);
					i = close + 1;
					continue;
				}
				int start = i;
				while (i < path.Length && path[i] != '.' && path[i] != '[') i++;
				Segment m = new Segment();
				m.Name = path.Substring(start, i - start).Trim();
				list.Add(m);
			}
			if (list.Count == 0 || list[0].Name == null) throw new FormatException("bad field path '" + path + "'");
			return list;
		}

		void SetPath(Component component, string path, string value, Node node)
		{
			List<Segment> segs = ParsePath(path);
			Step(component, component.GetType(), segs, 0, value, node, path);
		}

		// Returns the new value of 'current' (a fresh object, a grown array, a changed struct).
		object Step(object current, Type type, List<Segment> segs, int i, string value, Node node, string path)
		{
			if (i == segs.Count) return Parse(value, type, node);
			Segment s = segs[i];
			if (s.Index >= 0)
			{
				if (type.IsArray)
				{
					Type element = type.GetElementType();
					Array array = current as Array;
					if (array == null || array.Length <= s.Index)
					{
						Array grown = Array.CreateInstance(element, s.Index + 1);
						if (array != null) Array.Copy(array, grown, array.Length);
						array = grown;
					}
					object old = array.GetValue(s.Index);
					array.SetValue(Step(old, element, segs, i + 1, value, node, path), s.Index);
					return array;
				}
				Type item = ListElement(type);
				if (item == null) throw new FormatException(path + ": [" + s.Index + "] on a " + type.Name + ", which is not an array or list");
				IList list = current as IList ?? (IList)Activator.CreateInstance(type);
				while (list.Count <= s.Index) list.Add(Default(item));
				list[s.Index] = Step(list[s.Index], item, segs, i + 1, value, node, path);
				return list;
			}
			if (current == null) current = Make(type, path);
			Type actual = current.GetType();
			FieldInfo field = FindField(actual, s.Name);
			if (field != null)
			{
				object next = Step(field.GetValue(current), field.FieldType, segs, i + 1, value, node, path);
				field.SetValue(current, next);
				return current;
			}
			PropertyInfo prop = FindProperty(actual, s.Name);
			if (prop != null && prop.CanWrite && prop.GetIndexParameters().Length == 0)
			{
				object old = i + 1 < segs.Count && prop.CanRead ? prop.GetValue(current) : null;
				object next = Step(old, prop.PropertyType, segs, i + 1, value, node, path);
				prop.SetValue(current, next);
				return current;
			}
			throw new FormatException("unknown field '" + s.Name + "' on " + actual.Name + (path != s.Name ? " (in " + path + ")" : ""));
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Declared);
				if (f != null && !f.IsLiteral) return f;
			}
			return null;
		}

		static PropertyInfo FindProperty(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Declared);
				if (p != null) return p;
			}
			return null;
		}

		static Type ListElement(Type type)
		{
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
			return null;
		}

		static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

		static object Make(Type type, string path)
		{
			if (type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
				throw new FormatException(path + ": can't make a " + type.Name + " to set fields on");
			try { return Activator.CreateInstance(type, true); }
			catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
		}

		// ---- values ----

		object Parse(string text, Type type, Node node)
		{
			text = text.Trim();
			if (Nullable.GetUnderlyingType(type) != null)
			{
				if (text == "null") return null;
				type = Nullable.GetUnderlyingType(type);
			}
			if (type == typeof(string)) return text == "null" ? null : Unquote(text);
			if (type == typeof(bool))
			{
				string t = text.ToLowerInvariant();
				if (t == "true" || t == "1") return true;
				if (t == "false" || t == "0") return false;
				throw new FormatException("'" + text + "' is not true or false");
			}
			if (type == typeof(char))
			{
				string s = Unquote(text);
				if (s.Length != 1) throw new FormatException("'" + text + "' is not one character");
				return s[0];
			}
			if (type.IsEnum) return ParseEnum(text, type);
			if (type.IsPrimitive || type == typeof(decimal)) return ParseNumber(text, type);
			if (type == typeof(Vector2)) { float[] n = Numbers(text, 2, 2); return new Vector2(n[0], n[1]); }
			if (type == typeof(Vector3)) { float[] n = Numbers(text, 2, 3); return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f); }
			if (type == typeof(Color)) { float[] n = Numbers(text, 3, 4); return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f); }
			if (type == typeof(Rect)) { float[] n = Numbers(text, 4, 4); return new Rect(n[0], n[1], n[2], n[3]); }
			if (type == typeof(Quaternion))
			{
				float[] n = Numbers(text, 3, 4);
				return n.Length == 3 ? Quaternion.Euler(n[0], n[1], n[2]) : new Quaternion(n[0], n[1], n[2], n[3]);
			}
			if (text == "null")
			{
				if (type.IsValueType) throw new FormatException("a " + type.Name + " can't be null");
				return null;
			}
			if (type.IsArray || ListElement(type) != null)
			{
				Type element = type.IsArray ? type.GetElementType() : ListElement(type);
				if (!text.StartsWith("[") || !text.EndsWith("]")) throw new FormatException("'" + text + "' is not a [list]");
				List<string> items = SplitTop(text.Substring(1, text.Length - 2));
				if (type.IsArray)
				{
					Array array = Array.CreateInstance(element, items.Count);
					for (int i = 0; i < items.Count; i++) array.SetValue(Parse(items[i], element, node), i);
					return array;
				}
				IList list = (IList)Activator.CreateInstance(type);
				foreach (string item in items) list.Add(Parse(item, element, node));
				return list;
			}
			if (text.StartsWith("@")) return ObjectAs(Lookup(text.Substring(1), node), type, text);
			// {_A = 1, _B = "b"}: a [Serializable] class or struct written on one line.
			if (text.StartsWith("{") && text.EndsWith("}"))
			{
				object made = Make(type, text);
				foreach (string part in SplitTop(text.Substring(1, text.Length - 2)))
				{
					int eq = part.IndexOf('=');
					if (eq <= 0) throw new FormatException("expected 'NAME = VALUE' in '" + part + "'");
					made = Step(made, type, ParsePath(part.Substring(0, eq).Trim()), 0, part.Substring(eq + 1), node, part);
				}
				return made;
			}
			if (text.StartsWith("res:"))
			{
				string name = text.Substring(4).Trim();
				Object asset = Resources.Load(name, type == typeof(object) ? typeof(Object) : type);
				if (asset == null) throw new FormatException("no resource '" + name + "' for a " + type.Name);
				return asset;
			}
			if (text.StartsWith("tex:"))
			{
				string[] p = text.Substring(4).Split(':');
				int w = 4, h = 4;
				if (p.Length > 1)
				{
					string[] size = p[1].ToLowerInvariant().Split('x');
					if (size.Length != 2 || !int.TryParse(size[0], out w) || !int.TryParse(size[1], out h)) throw new FormatException("bad texture size in '" + text + "'");
				}
				return Check(Placeholder.Texture(p[0].Trim(), w, h), type, text);
			}
			if (text.StartsWith("clip:"))
			{
				string rest = text.Substring(5);
				int colon = rest.LastIndexOf(':');
				float length = 1f;
				if (colon > 0)
				{
					length = (float)ParseNumber(rest.Substring(colon + 1), typeof(float));
					rest = rest.Substring(0, colon);
				}
				return Check(Placeholder.Clip(rest.Trim(), length), type, text);
			}
			if (type == typeof(object))
			{
				if (text.StartsWith("\"")) return Unquote(text);
				if (text == "true" || text == "false") return text == "true";
				return ParseNumber(text, typeof(float));
			}
			// A quoted string for a class that takes one (such as LocaleString).
			if (text.StartsWith("\"") && !type.IsValueType)
			{
				ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(string) }, null);
				if (ctor != null) return ctor.Invoke(new object[] { Unquote(text) });
			}
			throw new FormatException("can't read '" + text + "' as a " + type.Name);
		}

		static object Check(Object o, Type type, string text)
		{
			if (!type.IsInstanceOfType(o)) throw new FormatException("'" + text + "' does not fit a " + type.Name);
			return o;
		}

		static object ObjectAs(GameObject go, Type type, string text)
		{
			if (type.IsInstanceOfType(go)) return go;
			if (type == typeof(Transform)) return go.mTransform;
			if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
			{
				Component c = go.GetComponent(type);
				if (c == null) throw new FormatException(text + " has no " + type.Name);
				return c;
			}
			throw new FormatException(text + " is an object, not a " + type.Name);
		}

		// "Child/Sub" from the root of this tree, or "Root/Child" from a root of the view.
		GameObject Lookup(string path, Node node)
		{
			string[] names = path.Trim().Trim('/').Split('/');
			Node found = Walk(node.Root, names, 0);
			if (found == null)
				foreach (Node root in mRoots)
					if (root.Name == names[0])
					{
						found = Walk(root, names, 1);
						if (found != null) break;
					}
			if (found == null || found.Object == null) throw new FormatException("no object @" + path + " in this view");
			return found.Object;
		}

		static Node Walk(Node from, string[] names, int i)
		{
			if (i == names.Length) return from;
			if (names[i] == "" || names[i] == ".") return Walk(from, names, i + 1);
			foreach (Node child in from.Children)
				if (child.Name == names[i])
				{
					Node found = Walk(child, names, i + 1);
					if (found != null) return found;
				}
			return null;
		}

		static object ParseEnum(string text, Type type)
		{
			string t = text.Replace('|', ',');
			long n;
			if (long.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return Enum.ToObject(type, n);
			StringBuilder names = new StringBuilder();
			foreach (string part in t.Split(','))
			{
				string p = part.Trim();
				int dot = p.LastIndexOf('.');
				if (dot >= 0) p = p.Substring(dot + 1);
				if (names.Length > 0) names.Append(',');
				names.Append(p);
			}
			try { return Enum.Parse(type, names.ToString(), true); }
			catch (ArgumentException) { throw new FormatException("'" + text + "' is not a value of " + type.Name); }
		}

		static object ParseNumber(string text, Type type)
		{
			string t = text.Trim();
			if ((type == typeof(float) || type == typeof(double)) && (t.EndsWith("f") || t.EndsWith("F") || t.EndsWith("d") || t.EndsWith("D")))
				t = t.Substring(0, t.Length - 1);
			double d;
			if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) throw new FormatException("'" + text + "' is not a number");
			if (type != typeof(float) && type != typeof(double) && type != typeof(decimal) && Math.Floor(d) != d)
				throw new FormatException("'" + text + "' is not a whole number");
			try { return Convert.ChangeType(d, type, CultureInfo.InvariantCulture); }
			catch (OverflowException) { throw new FormatException("'" + text + "' does not fit a " + type.Name); }
		}

		static float[] Numbers(string text, int min, int max)
		{
			string t = text.Trim();
			if (t.StartsWith("(") && t.EndsWith(")")) t = t.Substring(1, t.Length - 2);
			List<string> parts = SplitTop(t);
			if (parts.Count < min || parts.Count > max) throw new FormatException("'" + text + "' needs " + (min == max ? min.ToString() : min + " to " + max) + " numbers");
			float[] n = new float[parts.Count];
			for (int i = 0; i < n.Length; i++) n[i] = (float)ParseNumber(parts[i], typeof(float));
			return n;
		}

		// Splits at commas that are outside quotes, brackets and parentheses.
		static List<string> SplitTop(string text)
		{
			List<string> parts = new List<string>();
			int level = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted)
				{
					if (c == '\\') i++;
					else if (c == '"') quoted = false;
					continue;
				}
				if (c == '"') quoted = true;
				else if (c == '(' || c == '[' || c == '{') level++;
				else if (c == ')' || c == ']' || c == '}') level--;
				else if (c == ',' && level == 0)
				{
					parts.Add(text.Substring(start, i - start).Trim());
					start = i + 1;
				}
			}
			string last = text.Substring(start).Trim();
			if (last.Length > 0 || parts.Count > 0) parts.Add(last);
			return parts;
		}

		// "text" with \" \\ \n \t escapes; anything else is taken as it is.
		static string Unquote(string text)
		{
			if (text.Length < 2 || text[0] != '"' || text[text.Length - 1] != '"') return text;
			StringBuilder sb = new StringBuilder();
			for (int i = 1; i < text.Length - 1; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length - 1)
				{
					char n = text[++i];
					sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
