// Stand-in for the Unity engine's player loop (the Unity engine is not available here): the
// objects of the scene, the lifecycle messages found by reflection, coroutines,
// Destroy at the end of the frame, and Instantiate's copy of an object tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal sealed class Routine
		{
			public IEnumerator body;
			public object waitFor;
			public float resumeAt;
			public bool done;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static List<GameObject> levelUnload;
		internal static bool inFrame;

		internal static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Unregister(GameObject go) { objects.Remove(go); }

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				// Its components go with it, so a static kept by a script reads as destroyed.
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
			}
			objects.Clear();
			destroyQueue.Clear();
			levelUnload = null;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				// A script class by its name, or an engine component ("AudioSource").
				Type t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
				if (t != null) return t;
			}
			throw new ArgumentException("No script class named " + name);
		}

		internal static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0)) found = m;
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		// Calls a script's method by name, as SendMessage and the lifecycle do; a script's
		// exception is logged and the frame goes on, as in the engine.
		internal static object Call(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return null;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (result is IEnumerator && name != null && IsMessage(name)) StartRoutine(mb, (IEnumerator)result);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static bool IsMessage(string name) { return name == "Start" || name == "Awake" || name == "OnEnable" || name.StartsWith("OnCollision") || name.StartsWith("OnTrigger"); }

		internal static void Message(Component c, string name)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) Call(mb, name, null);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Message(mb, "Awake");
		}

		// A script's Main (UnityScript code outside functions) runs when it is loaded, before Awake.
		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			Message(mb, "Main");
			if (!c.go.activeInHierarchy) return;
			Awake(mb);
			if (mb.enabled && !mb.destroyed) Message(mb, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			Propagate(go, now);
		}

		static void Propagate(GameObject go, bool nowActive)
		{
			if (!go.activeSelfFlag) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (nowActive)
				{
					Awake(mb);
					if (mb.enabled) Message(mb, "OnEnable");
				}
				else
				{
					if (mb.enabled && mb.awoken) Message(mb, "OnDisable");
					mb.routines.Clear();
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) Propagate(child.gameObject, nowActive);
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go != null && mb.go.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		internal static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (mb.started || !Runs(mb)) continue;
					mb.started = true;
					any = true;
					Message(mb, "Start");
				}
				if (!any) return;
			}
		}

		internal static void Frame()
		{
			inFrame = true;
			try
			{
				RunStarts();
				// FixedUpdate runs exactly once per frame here, just before Update, unlike Unity,
				// which calls it zero or more times per frame on its own fixed time step.
				Each("FixedUpdate");
				Each("Update");
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (mb.destroyed || mb.go == null || !mb.go.activeInHierarchy) continue;
					StepRoutines(mb);
				}
				Each("LateUpdate");
				Each("OnGUI");
				EndOfFrame();
			}
			finally { inFrame = false; }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Runs(mb)) Message(mb, message);
		}

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator body)
		{
			Coroutine handle = new Coroutine();
			if (body == null) return handle;
			Routine r = new Routine();
			r.body = body;
			handle.routine = r;
			mb.routines.Add(r);
			Advance(mb, r);
			return handle;
		}

		static bool Waiting(Routine r)
		{
			if (r.waitFor is WaitForSeconds) return Time.time < r.resumeAt;
			if (r.waitFor is Coroutine) return ((Coroutine)r.waitFor).routine != null && !((Coroutine)r.waitFor).routine.done;
			if (r.waitFor is AsyncOperation) return !((AsyncOperation)r.waitFor).isDone;
			// Any other yielded value, null included, resumes the routine at the next frame's
			// coroutine step after Update. A WaitForEndOfFrame or WaitForFixedUpdate would get no
			// timing of its own here, unlike Unity, which resumes the first at the end of the same
			// frame and the second after the next FixedUpdate.
			return false;
		}

		static void StepRoutines(MonoBehaviour mb)
		{
			foreach (Routine r in mb.routines.ToArray())
				if (!r.done && !Waiting(r)) Advance(mb, r);
		}

		static void Advance(MonoBehaviour mb, Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more)
			{
				r.done = true;
				mb.routines.Remove(r);
				return;
			}
			object current = r.body.Current;
			if (current is IEnumerator) current = StartRoutine(mb, (IEnumerator)current);
			r.waitFor = current;
			if (current is WaitForSeconds) r.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
		}

		internal static void QueueDestroy(Object obj, float at)
		{
			if (!inFrame && at <= Time.time) { obj.DestroyNow(); return; }
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, at));
		}

		internal static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroyQueue.Remove(d);
				d.Key.DestroyNow();
			}
			if (levelUnload != null)
			{
				List<GameObject> unload = levelUnload;
				levelUnload = null;
				foreach (GameObject go in unload)
					if (!go.destroyed && !go.transform.root.gameObject.keptOnLoad) go.DestroyNow();
				foreach (MonoBehaviour mb in Behaviours())
					if (Runs(mb)) Call(mb, "OnLevelWasLoaded", Application.loadedLevel);
			}
		}

		// Application.LoadLevel: the objects of the level that was running go at the end of the
		// frame (at once when called between frames); those kept by DontDestroyOnLoad stay.
		internal static void UnloadLevel()
		{
			if (levelUnload == null) levelUnload = new List<GameObject>();
			levelUnload.AddRange(objects);
			if (!inFrame) EndOfFrame();
		}

		// Instantiate: copies the object with its children and components, and points references
		// that lead inside the copied tree at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null && original is Component) source = ((Component)original).gameObject;
			if (source == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(source, null, map);
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			foreach (Object copy in map.Values)
				if (copy is MonoBehaviour) Remap(copy, map);
			Register(root);
			foreach (Object copy in map.Values)
				if (copy is GameObject && copy != root) Register((GameObject)copy);
			foreach (Object copy in map.Values)
				if (copy is Component) ComponentAdded((Component)copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			Transform t = copy.transform;
			t.localPosition = parent == null ? source.transform.position : source.transform.localPosition;
			t.localRotation = parent == null ? source.transform.rotation : source.transform.localRotation;
			t.localScale = source.transform.localScale;
			map[source.transform] = t;
			if (parent != null) { t.SetParent(parent, false); }
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)c.ShallowCopy();
				cc.go = copy;
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null)
				{
					mb.awoken = false;
					mb.started = false;
					mb.routines = new List<Routine>();
				}
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray())
				if (!child.destroyed) CopyTree(child.gameObject, t, map);
			return copy;
		}

		static void Remap(object target, Dictionary<Object, Object> map)
		{
			for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(target);
					if (value == null || f.IsInitOnly) continue;
					Object obj = value as Object;
					Object mapped;
					if (obj != null) { if (map.TryGetValue(obj, out mapped)) f.SetValue(target, mapped); continue; }
					if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
					{
						Array arr = (Array)((Array)value).Clone();
						for (int i = 0; i < arr.Length; i++)
						{
							Object e = arr.GetValue(i) as Object;
							if (e != null && map.TryGetValue(e, out mapped)) arr.SetValue(mapped, i);
						}
						f.SetValue(target, arr);
					}
					else if (value is IList && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
					{
						IList list = (IList)Activator.CreateInstance(value.GetType());
						foreach (object e in (IList)value)
							list.Add(e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e);
						f.SetValue(target, list);
					}
				}
			}
		}
	}
}
