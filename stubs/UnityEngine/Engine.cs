// Stand-in for the Unity engine's player loop, which the host (the example program, a test) drives:
// RunFrame runs one frame, SendApplicationMessage sends OnApplicationPause / OnApplicationQuit to
// every live behaviour, and Reset empties the world for the next test. Not part of Unity's API.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
		}

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float dueTime;
			public float repeatRate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();

		private static List<MonoBehaviour> Running()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.Where(b => b.gameObject.activeInHierarchy).ToList();
		}

		/// <summary>
		/// One frame: pending Starts (an IEnumerator Start runs as a coroutine), then Update, then
		/// the coroutines, then the Invokes that are due on scaled time (a repeating one at most once
		/// a frame).
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
			{
				behaviour.started = true;
				if (behaviour.CallMessage("Start") is IEnumerator routine)
				{
					behaviour.StartCoroutine(routine);
				}
			}
			foreach (MonoBehaviour behaviour in Running().Where(b => b.started && !b.destroyed))
			{
				behaviour.CallMessage("Update");
			}
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(coroutine);
				}
				else if (!(coroutine.routine.Current is WWW www) || www.isDone)
				{
					Step(coroutine);
				}
			}
			foreach (Invocation invocation in invokes.ToList())
			{
				if (invocation.owner.destroyed)
				{
					invokes.Remove(invocation);
				}
				else if (invokes.Contains(invocation) && invocation.dueTime <= Time.time)
				{
					invocation.dueTime += invocation.repeatRate;
					invocation.owner.CallMessage(invocation.methodName);
				}
			}
		}

		internal static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
			}
		}

		public static void SendApplicationMessage(string methodName, params object[] args)
		{
			foreach (MonoBehaviour behaviour in Running())
			{
				behaviour.CallMessage(methodName, args);
			}
		}

		/// <summary>
		/// Destroys every object and puts time, input and physics back to their starting values.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
			{
				Object.Destroy(go);
			}
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.touches = new Touch[0];
			Input.mousePosition = Vector3.zero;
			Input.acceleration = Vector3.zero;
			Input.mouseButtonDown = Input.mouseButton = Input.mouseButtonUp = false;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			Application.isEditor = false;
		}
	}
}
