// Stand-in for the Unity engine's host part: the scene's objects, the frame loop (scripts,
// coroutines, bodies and collisions) and scene loading through the host's scene builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> buildScene;
		public static bool quit;
		internal static int pendingLevel = -1;
		static List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static List<(MonoBehaviour owner, IEnumerator routine, float resume)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Every object of the scene goes, and the builder makes scene index.
		public static void LoadLevel(int index)
		{
			foreach (GameObject o in objects.ToList())
				Remove(o);
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			buildScene(index);
			Console.WriteLine("scene " + index);
		}

		public static void Frame()
		{
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				Call(script, "Update");
			foreach (var r in routines.Where(r => r.resume < Time.time).ToList())
			{
				routines.Remove(r);
				if (r.owner)
					StartCoroutine(r.owner, r.routine);
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				Call(script, "LateUpdate");
			MoveBodies();
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
			{
				doomed.Remove(d);
				Remove(d.obj);
			}
			if (pendingLevel >= 0)
				LoadLevel(pendingLevel);
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.NextFrame();
		}

		// Enabled scripts of active objects, checked as the loop reaches each one.
		static IEnumerable<MonoBehaviour> Scripts() =>
			objects.ToList().Where(o => o && o.activeInHierarchy)
				.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s && s.enabled && s.gameObject.activeInHierarchy);

		internal static object Call(MonoBehaviour script, string method, params object[] args) =>
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);

		// Runs the routine to its next yield; a WaitForSeconds holds it for that much scaled time.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Destroy(Object obj, float delay) => doomed.Add((obj, Time.time + delay));

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				foreach (Transform child in gameObject.transform.children.ToList())
					Remove(child.gameObject);
				gameObject.transform.parent = null;
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		// Bodies move by their velocity; two colliders that come to overlap, one with a body, each
		// hear of it once until they part.
		static void MoveBodies()
		{
			foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(b => b))
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c).ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.rigidbody && !b.rigidbody)
						continue;
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						Collide(a, b);
						Collide(b, a);
					}
				}
		}

		static void Collide(Collider self, Collider other)
		{
			foreach (MonoBehaviour script in self.gameObject.GetComponents<MonoBehaviour>())
				Call(script, "OnCollisionEnter", new Collision { gameObject = other.gameObject, collider = other });
		}
	}
}
