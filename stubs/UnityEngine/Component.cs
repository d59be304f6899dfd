// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public Camera camera { get; set; }
		public GameObject gameObject { get; set; }
		public Component GetComponent(Type type) { throw new System.NotImplementedException(); }
		public T GetComponent<T>() { throw new System.NotImplementedException(); }
		public T GetComponentInChildren<T>() { throw new System.NotImplementedException(); }
		public Component[] GetComponentsInChildren(Type t) { throw new System.NotImplementedException(); }
		public Renderer renderer { get; set; }
		public Rigidbody rigidbody { get; set; }
		public void SendMessage(string methodName) { throw new System.NotImplementedException(); }
		public Transform transform { get; set; }
	}
}
