// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;
		internal bool mDestroying;
		internal bool mKeepOnLoad;
		int mLayer;

		public GameObject() : this("New Game Object", false) { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		// A prefab template (asset) is never part of the running scene.
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			mIsAsset = asset;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (!asset) Engine.Register(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is stored as the layer here, while Unity accepts only 0 to 31 and logs an error
		/// for other values.
		/// </summary>
		public int layer { get { return mLayer; } set { mLayer = value; } }

		// Unity 4: reading gives the state in the hierarchy, writing is SetActive.
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return !mIsAsset && ActiveChain; } }
		internal bool ActiveChain
		{
			get
			{
				for (Transform t = mTransform; t != null; t = t.mParent)
					if (!t.mGameObject.mActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value || mDestroyed) return;
			mActiveSelf = value;
			Engine.RefreshTree(this);
		}

		/// <summary>
		/// Unlike Unity, T carries no Component constraint here, so a call with a type that is not
		/// a component still compiles.
		/// </summary>
		public T AddComponent<T>() { return (T)(object)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }
		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in mComponents)
				if (!c.mDestroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		// Children searches look at this object too, and at active objects only unless told otherwise.
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type t)
		{
			Component[] all = GetComponentsInChildren(t, false);
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() { return Cast<T>(GetComponentsInChildren(typeof(T), false)); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
		public Component[] GetComponentsInChildren(Type t) { return GetComponentsInChildren(t, false); }
		public Component[] GetComponentsInChildren(Type t, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Collect(this, t, includeInactive, list);
			return list.ToArray();
		}
		static void Collect(GameObject go, Type t, bool includeInactive, List<Component> list)
		{
			if (go.mDestroyed || (!includeInactive && !go.ActiveChain)) return;
			foreach (Component c in go.mComponents)
				if (!c.mDestroyed && t.IsInstanceOfType(c)) list.Add(c);
			foreach (Transform child in go.mTransform.mChildren.ToArray())
				Collect(child.mGameObject, t, includeInactive, list);
		}
		static T[] Cast<T>(Component[] all)
		{
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++) result[i] = (T)(object)all[i];
			return result;
		}

		// Messages reach the behaviours of active objects; the default requires a receiver.
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Invoker.Send(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = Broadcast(this, methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		static bool Broadcast(GameObject go, string methodName, object parameter)
		{
			if (go.mDestroyed || !go.activeInHierarchy) return false;
			bool received = Invoker.Send(go, methodName, parameter);
			foreach (Transform child in go.mTransform.mChildren.ToArray())
				received |= Broadcast(child.mGameObject, methodName, parameter);
			return received;
		}

		// The active object of that name anywhere in the scene; "A/B" asks for B under A, "/A/B" for a root A.
		public static GameObject Find(string name) { return Engine.FindActive(name); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}
}
