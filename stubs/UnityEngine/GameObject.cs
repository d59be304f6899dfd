// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public bool active { get; set; }
		public bool activeInHierarchy { get; set; }
		public T AddComponent<T>() { throw new System.NotImplementedException(); }
		public Animation animation { get; set; }
		public void BroadcastMessage(string methodName) { throw new System.NotImplementedException(); }
		public void BroadcastMessage(string methodName, object parameter) { throw new System.NotImplementedException(); }
		public Camera camera { get; set; }
		public static GameObject Find(string name) { throw new System.NotImplementedException(); }
		public Component GetComponent(string type) { throw new System.NotImplementedException(); }
		public T GetComponent<T>() { throw new System.NotImplementedException(); }
		public Component GetComponentInChildren(Type t) { throw new System.NotImplementedException(); }
		public T GetComponentInChildren<T>() { throw new System.NotImplementedException(); }
		public Component[] GetComponentsInChildren(Type t) { throw new System.NotImplementedException(); }
		public T[] GetComponentsInChildren<T>() { throw new System.NotImplementedException(); }
		public int layer { get; set; }
		public Light light { get; set; }
		public void SendMessage(string methodName) { throw new System.NotImplementedException(); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { throw new System.NotImplementedException(); }
		public void SendMessage(string methodName, SendMessageOptions options) { throw new System.NotImplementedException(); }
		public void SetActive(bool value) { throw new System.NotImplementedException(); }
		public Transform transform { get; set; }
	}
}
