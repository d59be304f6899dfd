// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mDestroyed;
		// Prefab templates and loaded art: not part of the scene, not destroyable.
		internal bool mIsAsset;

		// A component has the name of its object.
		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null && c.mGameObject != null) return c.mGameObject.name;
				return mName ?? "";
			}
			set
			{
				Component c = this as Component;
				if (c != null && c.mGameObject != null) c.mGameObject.name = value;
				else mName = value;
			}
		}

		// Destroyed objects count as null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other)
		{
			if (other == null) return !this;
			return ReferenceEquals(this, other);
		}
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Removed at the end of the frame.
		public static void Destroy(Object obj) { Engine.DestroyLater(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, position, rotation); }
		public static T Instantiate<T>(T original) { return (T)(object)Cloner.Instantiate(original as Object, null, null); }

		public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }
	}
}
