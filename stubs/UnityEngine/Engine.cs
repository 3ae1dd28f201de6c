// Stand-in for the Unity engine, which is not rebuilt here: the scene and its frame loop, which
// whoever hosts the scripts (the example, the tests) drives frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static double time;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		/// <summary>
		/// Advances the time; calls Start once on each new behaviour of an active object, then
		/// Update on each; resumes the coroutines whose wait is over; removes what was destroyed.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Routine[] waiting = routines.ToArray();
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
			{
				if (g.activeInHierarchy)
				{
					foreach (Component component in g.components)
					{
						if (component is MonoBehaviour)
						{
							live.Add((MonoBehaviour)component);
						}
					}
				}
			}
			foreach (MonoBehaviour behaviour in live)
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in live)
			{
				Call(behaviour, "Update");
			}
			foreach (Routine routine in waiting)
			{
				if (routine.due <= time)
				{
					Step(routine);
				}
			}
			foreach (GameObject g in destroyed)
			{
				Remove(g);
			}
			destroyed.Clear();
		}

		/// <summary>
		/// Empties the scene and its coroutines, as loading a new level does.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
		}

		internal static List<GameObject> ChildrenOf(Transform parent)
		{
			return objects.FindAll(g => g.transform.parent == parent);
		}

		/// <summary>
		/// Calls a method with no parameters; one that returns IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Call(MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			IEnumerator routine = method == null ? null : method.Invoke(behaviour, null) as IEnumerator;
			if (routine != null)
			{
				behaviour.StartCoroutine(routine);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			routines.Add(routine);
			Step(routine);
		}

		/// <summary>
		/// A routine waits out its WaitForSeconds; any other yield resumes on the next frame.
		/// </summary>
		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = wait == null ? time : time + wait.seconds;
		}

		static void Remove(GameObject g)
		{
			objects.Remove(g);
			routines.RemoveAll(r => r.owner.gameObject == g);
			foreach (GameObject child in ChildrenOf(g.transform))
			{
				Remove(child);
			}
		}
	}
}
