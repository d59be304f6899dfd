// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Object.Instantiate: a deep copy of a GameObject with its children and components. Component
	// fields (any visibility, base classes too) are copied; references into the copied tree point to
	// the copies; arrays, lists and [Serializable] class values are copied, other objects keep what
	// the copy's constructor gave them, delegates are not copied.
	internal static class Cloner
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly MethodInfo sMemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly object sKeep = new object();

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null && original is Component) source = ((Component)original).mGameObject;
			if (source == null) return CloneAsset(original);

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> components = new List<Component>();
			GameObject copy;
			Engine.sBuilding++;
			try
			{
				copy = CreateTree(source, null, map, components);
				foreach (Component c in components) CopyFields(c, (Component)map[c], map);
			}
			finally { Engine.sBuilding--; }
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.mTransform.position = position.Value;
			if (rotation.HasValue) copy.mTransform.rotation = rotation.Value;
			Engine.RefreshTree(copy);
			object result;
			return map.TryGetValue(original, out result) ? (Object)result : copy;
		}

		static GameObject CreateTree(GameObject source, GameObject parent, Dictionary<object, object> map, List<Component> components)
		{
			GameObject go = new GameObject(source.name, false);
			go.mActiveSelf = source.mActiveSelf;
			go.layer = source.layer;
			map[source] = go;
			map[source.mTransform] = go.mTransform;
			go.mTransform.mLocalPosition = source.mTransform.mLocalPosition;
			go.mTransform.mLocalRotation = source.mTransform.mLocalRotation;
			go.mTransform.mLocalScale = source.mTransform.mLocalScale;
			if (parent != null)
			{
				go.mTransform.mParent = parent.mTransform;
				parent.mTransform.mChildren.Add(go.mTransform);
			}
			foreach (Component c in source.mComponents.ToArray())
			{
				if (c is Transform || c.mDestroyed) continue;
				Component cc = Engine.CreateComponent(go, c.GetType());
				if (cc == null) continue;
				map[c] = cc;
				components.Add(c);
			}
			foreach (Transform child in source.mTransform.mChildren.ToArray())
				if (!child.mDestroyed) CreateTree(child.mGameObject, go, map, components);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				// Unity copies only serialized fields (public or [SerializeField]), but here every
				// instance field is copied, including private and [NonSerialized] ones.
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					object value = Copy(f.GetValue(from), map, 0);
					if (!ReferenceEquals(value, sKeep)) f.SetValue(to, value);
				}
			}
		}

		// The copied value, or sKeep to leave the copy's own value.
		static object Copy(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type type = value.GetType();
			if (type.IsValueType || value is string) return value;
			if (depth > 16) return sKeep;
			object done;
			// An object reached from two fields stays shared in the copy, while Unity's serializer
			// gives each field its own copy unless [SerializeReference] is used.
			if (map.TryGetValue(value, out done)) return done;
			if (type.IsArray)
			{
				Array source = (Array)value;
				// Unity does not serialize multidimensional arrays, so its copy would not carry
				// them, but here they are cloned shallowly.
				if (source.Rank != 1) return source.Clone();
				Array array = Array.CreateInstance(type.GetElementType(), source.Length);
				map[value] = array;
				for (int i = 0; i < source.Length; i++)
				{
					object item = Copy(source.GetValue(i), map, depth + 1);
					array.SetValue(ReferenceEquals(item, sKeep) ? source.GetValue(i) : item, i);
				}
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList source = (IList)value;
				IList list = (IList)Activator.CreateInstance(type);
				map[value] = list;
				foreach (object v in source)
				{
					object item = Copy(v, map, depth + 1);
					list.Add(ReferenceEquals(item, sKeep) ? v : item);
				}
				return list;
			}
			if ((type.Attributes & TypeAttributes.Serializable) != 0 && !(type.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(type))
			{
				// The runtime type is kept here, while Unity's serializer rebuilds such a value as
				// the field's declared type unless [SerializeReference] is used.
				object copy = sMemberwiseClone.Invoke(value, null);
				map[value] = copy;
				CopyFields(value, copy, map, depth + 1);
				return copy;
			}
			return sKeep;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsLiteral) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) { f.SetValue(to, null); continue; }
					object value = Copy(f.GetValue(from), map, depth);
					if (!ReferenceEquals(value, sKeep)) f.SetValue(to, value);
				}
		}

		// Textures, clips, materials and the like: a shallow copy (a texture gets its own pixels).
		static Object CloneAsset(Object original)
		{
			Object copy = (Object)sMemberwiseClone.Invoke(original, null);
			copy.mDestroyed = false;
			copy.mIsAsset = false;
			Texture2D tex = copy as Texture2D;
			if (tex != null) tex.ClonePixels();
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}
}
