// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Calls game methods by name, as the engine does: any visibility, declared in the class or a base
	// class. An exception thrown by the game is printed and the caller goes on.
	internal static class Invoker
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> sMethods = new Dictionary<(Type, string), MethodInfo[]>();

		// Methods of that name with no or one parameter, the most derived first.
		static MethodInfo[] Candidates(Type type, string name)
		{
			MethodInfo[] found;
			if (sMethods.TryGetValue((type, name), out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Declared))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			found = list.ToArray();
			sMethods[(type, name)] = found;
			return found;
		}

		internal static MethodInfo Find(Type type, string name, object arg, bool hasArg)
		{
			MethodInfo[] all = Candidates(type, name);
			if (all.Length == 0) return null;
			if (hasArg)
			{
				foreach (MethodInfo m in all)
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(arg))) return m;
				}
			}
			foreach (MethodInfo m in all)
				if (m.GetParameters().Length == 0) return m;
			return null;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e)
			{
				Report(e);
				return null;
			}
		}

		// Calls the method with an optional argument; a method returning IEnumerator runs as a coroutine.
		internal static bool CallWith(MonoBehaviour target, MethodInfo m, object arg)
		{
			ParameterInfo[] p = m.GetParameters();
			object[] args = new object[p.Length];
			if (p.Length == 1)
				args[0] = arg != null ? arg : (p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null);
			object result = Call(target, m, args);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && target) Scheduler.Start(target, routine, m.Name);
			return true;
		}

		internal static bool CallByName(MonoBehaviour target, string name)
		{
			MethodInfo m = Find(target.GetType(), name, null, false);
			if (m == null) return false;
			return CallWith(target, m, null);
		}
		internal static bool CallByName(MonoBehaviour target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg, true);
			if (m == null) return false;
			return CallWith(target, m, arg);
		}

		// SendMessage: every behaviour of an active object that has the method.
		internal static bool Send(GameObject go, string name, object arg)
		{
			if (!go || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (!mb) continue;
				MethodInfo m = Find(mb.GetType(), name, arg, true);
				if (m == null) continue;
				received = true;
				CallWith(mb, m, arg);
			}
			return received;
		}

		internal static void Report(Exception e)
		{
			Engine.Print("exception: " + e.GetType().Name + ": " + e.Message + " at " + Where(e));
		}

		static string Where(Exception e)
		{
			MethodBase m = e.TargetSite;
			if (m == null || m.DeclaringType == null) return "?";
			Type t = m.DeclaringType;
			string method = m.Name;
			// Iterators and lambdas live in generated classes named "<Method>d__N" inside the real class.
			if (t.Name.StartsWith("<") && t.Name.IndexOf('>') > 1 && t.DeclaringType != null)
			{
				method = t.Name.Substring(1, t.Name.IndexOf('>') - 1);
				t = t.DeclaringType;
			}
			return t.Name + "." + method;
		}
	}
}
