// A plain stand-in for the Unity engine, a host that can't run here: only the members that the
// game's scripts, their tests and the example call. Engine.Run plays the Unity player's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>Turning an inactive object on sends OnEnable to its behaviours.</summary>
		public void SetActive(bool value)
		{
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling) SendMessage("OnEnable");
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			Engine.components.Add(component);
			if (activeSelf) Engine.Call(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the named method, private ones too, on each component that has it.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var component in components.ToArray()) Engine.Call(component, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 TransformDirection(Vector3 direction) => localRotation * direction;
	}

	/// <summary>A body of mass 1 that doesn't turn.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 force;
		public void AddForceAtPosition(Vector3 force, Vector3 position) => this.force += force;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.Resume(Later(methodName, time));

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public void StartCoroutine(string methodName) => Engine.Resume((IEnumerator)Engine.Call(this, methodName));
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		internal static Vector3 Cross(Vector3 a, Vector3 b) =>
			new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };

		/// <summary>Rotates v by this unit quaternion.</summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var axis = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	/// <summary>The Unity player's frame loop, over the behaviours and bodies on active objects.</summary>
	public static class Engine
	{
		const float Step = 0.02f;
		static float time;
		internal static readonly List<Component> components = new List<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<(float time, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

		public static void Run(float seconds)
		{
			for (float end = time + seconds; time < end; time += Step)
			{
				foreach (var behaviour in Active<MonoBehaviour>())
					if (started.Add(behaviour)) Call(behaviour, "Start");
				foreach (var behaviour in Active<MonoBehaviour>()) Call(behaviour, "FixedUpdate");
				foreach (var body in Active<Rigidbody>())
				{
					body.velocity += (Physics.gravity + body.force) * Step;
					body.transform.position += body.velocity * Step;
					body.force = default;
				}
				foreach (var behaviour in Active<MonoBehaviour>()) Call(behaviour, "Update");
				// A routine that a LoadScene before it has cleared away is not resumed.
				foreach (var due in waiting.FindAll(w => w.time <= time))
					if (waiting.Remove(due)) Resume(due.routine);
			}
		}

		static List<T> Active<T>() where T : Component =>
			components.OfType<T>().Where(c => c.gameObject.activeSelf).ToList();

		/// <summary>Runs a coroutine to its next yield and holds it there for the seconds it waits.</summary>
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		internal static object Call(object target, string methodName) => target.GetType()
			.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?.Invoke(target, null);

		/// <summary>The old scene's objects go with their pending Invokes and coroutines.</summary>
		internal static void Clear()
		{
			components.Clear();
			started.Clear();
			waiting.Clear();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene active;
		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName)
		{
			Engine.Clear();
			active.name = sceneName;
		}
	}
}
