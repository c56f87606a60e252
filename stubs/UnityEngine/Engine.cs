// Stand-in for Unity's engine: the host side that runs the scene's frames. The example and the
// tests call Frame, Later, Pause and Reset; the scripts never see this class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<Object> destroys = new List<Object>();
		static List<Action> later = new List<Action>();
		static readonly List<Action> resets = new List<Action>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		internal static bool quitting;

		/// <summary>True once Application.Quit has ended the game.</summary>
		public static bool HasQuit { get; private set; }

		/// <summary>The objects in the scene, in the order they joined it (host side).</summary>
		public static GameObject[] Objects() { return objects.ToArray(); }

		/// <summary>Runs a call at the start of the next frame: how a service's answer arrives.</summary>
		public static void Later(Action call) { later.Add(call); }

		/// <summary>A stand-in's state to clear on Reset.</summary>
		public static void AddReset(Action reset) { resets.Add(reset); }

		/// <summary>
		/// Plays one frame: the queued calls, Start once before a behaviour's first Update, Update,
		/// LateUpdate, then the destroys; the one-frame keys are cleared after it.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			List<Action> calls = later;
			later = new List<Action>();
			foreach (Action call in calls) call();
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in list)
				if (Runs(b) && b.started) Call(b, "Update");
			foreach (MonoBehaviour b in list)
				if (Runs(b) && b.started) Call(b, "LateUpdate");
			FlushDestroys();
			Input.EndFrame();
			if (quitting && !HasQuit)
			{
				foreach (MonoBehaviour b in behaviours.ToArray()) End(b);
				HasQuit = true;
			}
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				Message(b, "OnApplicationPause", paused);
		}

		/// <summary>Empties the scene, time, input and the stand-ins' state (tests).</summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			cameras.Clear();
			destroys.Clear();
			later.Clear();
			quitting = false;
			HasQuit = false;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.realtimeSinceStartup = 0;
			Input.Reset();
			Application.platform = RuntimePlatform.Android;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			foreach (Action reset in resets) reset();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void End(MonoBehaviour b)
		{
			Call(b, "OnDisable");
			Call(b, "OnDestroy");
			b.destroyed = true;
			behaviours.Remove(b);
		}

		static void FlushDestroys()
		{
			Object[] list = destroys.ToArray();
			destroys.Clear();
			foreach (Object o in list)
			{
				if (o.destroyed) continue;
				if (o is GameObject g)
				{
					foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>()) End(b);
					foreach (Transform t in g.GetComponentsInChildren<Transform>())
					{
						t.gameObject.destroyed = true;
						objects.Remove(t.gameObject);
					}
					if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
				}
				else if (o is Component c)
				{
					if (c is MonoBehaviour b) End(b);
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}

		/// <summary>Calls a method of the behaviour that takes no parameter, if it has one.</summary>
		internal static void Call(MonoBehaviour b, string name) { Message(b, name, null); }

		/// <summary>
		/// Calls the behaviour's method of that name (any visibility, inherited too) that takes no
		/// parameter, or one that the value fits; a method with no parameter drops the value.
		/// </summary>
		internal static void Message(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Find(b.GetType(), name, value == null ? null : value.GetType());
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) };
			m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static MethodInfo Find(Type type, string name, Type valueType)
		{
			if (methods.TryGetValue((type, name, valueType), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					bool fits = ps.Length == 0 || ps.Length == 1 && (valueType == null
						? ps[0].HasDefaultValue || !ps[0].ParameterType.IsValueType
						: ps[0].ParameterType.IsAssignableFrom(valueType));
					if (fits)
					{
						found = m;
						break;
					}
				}
			methods[(type, name, valueType)] = found;
			return found;
		}
	}
}
