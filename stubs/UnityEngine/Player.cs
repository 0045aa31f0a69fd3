// Stand-in for the Unity engine, which no registry serves. This file: the player's frame loop and the
// few calls a host makes to run it (the scene, prefabs, input, what was drawn); Unity has no such API.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> destroying = new List<GameObject>();
		public static List<(Texture texture, Rect rect, Color color)> drawn = new List<(Texture, Rect, Color)>();
		public static bool quit;

		// An empty scene at time 0, the prefs read again.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			destroying.Clear();
			drawn.Clear();
			Resources.prefabs.Clear();
			Input.touches = new Touch[0];
			Time.frameCount = 0;
			PlayerPrefs.Load();
			quit = false;
		}

		// Takes the object and its children out of the scene; Resources.Load(path) gives it where a path is named.
		public static void Prefab(GameObject prefab, string path = null)
		{
			objects.Remove(prefab);
			if (path != null) Resources.prefabs[path] = prefab;
			foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
		}

		// One frame: Start, Update, coroutines, OnGUI, then what was destroyed goes.
		public static void Frame(Touch[] touches, bool back_key = false)
		{
			Input.touches = touches;
			Input.back_key = back_key;
			if (touches.Length > 0) Input.mousePosition = touches[0].position;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (Object found in Object.FindObjectsOfType(typeof(MonoBehaviour))) behaviours.Add((MonoBehaviour)found);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			behaviours.ForEach(behaviour => Call(behaviour, "Update"));
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.owner == null) coroutines.Remove(coroutine);
				else if (coroutine.ready) Resume(coroutine);
			}
			drawn.Clear();
			GUI.color = new Color(1, 1, 1, 1);
			behaviours.ForEach(behaviour => Call(behaviour, "OnGUI"));
			destroying.ForEach(game_object => game_object.transform.parent?.children.Remove(game_object.transform));
			destroying.ForEach(game_object => game_object.Remove());
			destroying.Clear();
			Time.frameCount++;
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return behaviour != null && behaviour.gameObject.activeInHierarchy;
		}

		// An exception from a script is written out and the loop goes on, as in Unity.
		static void Call(MonoBehaviour behaviour, string name)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method == null || !Live(behaviour) || !behaviour.started) return;
			try
			{
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static void Resume(Coroutine coroutine)
		{
			try
			{
				coroutine.Step();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				coroutine.done = true;
			}
			if (coroutine.done) coroutines.Remove(coroutine);
		}
	}
}
