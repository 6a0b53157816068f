// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: the frame, level loads and the static services, plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>What the host calls: its scene table, a level load and a frame.</summary>
	public static class Engine
	{
		public static string[] sceneNames;
		public static Action<int> layScene;
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator body, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static int pending = -1;

		/// <summary>Takes an object out of the running scene, as a prefab that Instantiate clones.</summary>
		public static GameObject Prefab(GameObject o)
		{
			o.inScene = false;
			scene.Remove(o);
			return o;
		}

		/// <summary>Clears the running scene and lays level index from the host's table.</summary>
		public static void Load(int index)
		{
			foreach (GameObject o in scene.ToArray())
				o.Kill();
			routines.Clear();
			pending = -1;
			Application.loadedLevel = index;
			layScene(index);
		}

		/// <summary>Runs one frame; true when it ended in a level load.</summary>
		public static bool Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList())
			{
				script.started = true;
				script.Call("Start", null);
			}
			Each("FixedUpdate");
			Physics.Step(deltaTime);
			if (Input.mouseDown)
				MouseDown();
			Each("Update");
			foreach (var routine in routines.ToArray())
				if (routine.due <= Time.time && routines.Remove(routine))
					Resume(routine.owner, routine.body);
			Each("OnGUI");
			foreach (GameObject o in doomed)
				o.Kill();
			doomed.Clear();
			routines.RemoveAll(r => r.owner.destroyed);
			Input.EndFrame();
			if (pending < 0)
				return false;
			Load(pending);
			return true;
		}

		/// <summary>Runs the routine up to its next yield; a WaitForSeconds is due a hair early, so that summed frame times reach it.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext())
				routines.Add((owner, body, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0) - 0.0001f));
		}

		static IEnumerable<MonoBehaviour> Scripts() => scene.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(s => s.enabled);

		static void Each(string message)
		{
			foreach (MonoBehaviour script in Scripts())
				script.Call(message, null);
		}

		/// <summary>A mouse press goes to the GUITexture under it, else to the collider under it.</summary>
		static void MouseDown()
		{
			GUITexture texture = scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUITexture>()).FirstOrDefault(t => t != null && t.enabled && t.HitTest(Input.mousePosition));
			if (texture != null)
				texture.SendMessage("OnMouseDown");
			else if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				hit.transform.SendMessage("OnMouseDown");
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>At the end of the frame, through the host's scene table.</summary>
		public static void LoadLevel(int index) => Engine.pending = index;

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Engine.sceneNames, name);
			if (index >= 0)
				LoadLevel(index);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Set by the host for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static KeyCode? keyUp;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && mouseDown;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;

		internal static void EndFrame()
		{
			mouseDown = false;
			keyUp = null;
			for (int i = 0; i < touches.Length; i++)
				touches[i].phase = TouchPhase.Stationary;
		}
	}

	/// <summary>In memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
	}

	/// <summary>One fixed seed, so runs repeat.</summary>
	public static class Random
	{
		static readonly System.Random source = new System.Random(1);
		public static float value => (float) source.NextDouble();
		public static float Range(float min, float max) => min + (max - min) * value;
	}

	public static class Mathf
	{
		public static float Round(float f) => MathF.Round(f);
		public static float Floor(float f) => MathF.Floor(f);
	}
}
