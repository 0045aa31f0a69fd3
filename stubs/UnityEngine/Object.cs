// Stand-in for the Unity engine (UnityEngine.dll), which no registry serves: a plain engine that lets the
// game's scripts run. This file: objects and components, Instantiate / Destroy, transforms and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool a_null = a is null || a.destroyed;
			bool b_null = b is null || b.destroyed;
			return a_null || b_null ? a_null == b_null : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// Taken out at the end of the frame, with its children.
		public static void Destroy(Object obj)
		{
			// Only a GameObject is taken; a component passed here is ignored, where Unity removes
			// that component.
			if (obj is GameObject game_object) Player.destroying.Add(game_object);
		}

		// Copies the whole hierarchy; references inside it point at the copies, arrays are copied.
		public static Object Instantiate(Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			root.Copy(null, copies);
			foreach (Object copy in copies.Values)
			{
				if (copy is MonoBehaviour behaviour) behaviour.Repoint(copies);
			}
			return copies[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform transform = (copy as GameObject ?? ((Component)copy).gameObject).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject game_object in Player.objects)
			{
				if (game_object.activeInHierarchy) found.AddRange(game_object.components.FindAll(type.IsInstanceOfType));
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public int layer;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		GameObject()
		{
			Player.objects.Add(this);
		}

		public GameObject(string name) : this()
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public GameObject gameObject => this;
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public ParticleSystem particleSystem => (ParticleSystem)GetComponent(typeof(ParticleSystem));
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable runs here and the frame loop calls Start first, whereas Unity
			// calls Awake at once.
			T component = new T();
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is Transform own) transform = own;
		}

		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name)
		{
			// Exact names only; Unity also reads a name with slashes as a path.
			return Player.objects.Find(game_object => game_object.name == name && game_object.activeInHierarchy);
		}

		internal void Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			// The copy keeps the original's name; Unity appends (Clone).
			GameObject copy = new GameObject { name = name, layer = layer, activeSelf = activeSelf };
			copies[this] = copy;
			foreach (Component component in components)
			{
				Component component_copy = component.Copy();
				copy.Attach(component_copy);
				copies[component] = component_copy;
			}
			copy.transform.Attach(parent);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, copies);
		}

		// Marks it and its children destroyed and takes them out of the scene.
		internal void Remove()
		{
			destroyed = true;
			components.ForEach(component => component.destroyed = true);
			Player.objects.Remove(this);
			transform.children.ForEach(child => child.gameObject.Remove());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public ParticleSystem particleSystem => gameObject.particleSystem;

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal virtual Component Copy()
		{
			// Every field is copied, private ones included, whereas Unity's Instantiate copies
			// only serialized fields.
			Component copy = (Component)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs at once to the first yield; the frame loop resumes it.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Step();
			if (!coroutine.done) Player.coroutines.Add(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		internal void Repoint(Dictionary<Object, Object> copies)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(this);
					if (value is Array array)
					{
						array = (Array)array.Clone();
						for (int i = 0; array.Rank == 1 && i < array.Length; i++)
						{
							if (array.GetValue(i) is Object element && copies.TryGetValue(element, out Object element_copy)) array.SetValue(element_copy, i);
						}
						field.SetValue(this, array);
					}
					else if (value is Object target && copies.TryGetValue(target, out Object target_copy))
					{
						field.SetValue(this, target_copy);
					}
				}
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		int resume_frame;
		float resume_time;

		internal bool ready => Time.frameCount >= resume_frame && Time.time + 0.0001f >= resume_time;

		internal void Step()
		{
			done = !routine.MoveNext();
			resume_frame = Time.frameCount + 1;
			// Any other yielded value, such as a started coroutine, waits one frame only, where
			// Unity waits for that coroutine to finish.
			resume_time = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Positions follow the parents' positions and scales; rotation is kept but turns nothing.
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		Transform parent_transform;

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				Vector3 world = position;
				parent_transform?.children.Remove(this);
				Attach(value);
				position = world;
			}
		}

		public Vector3 lossyScale => parent_transform is null ? localScale : Vector3.Scale(parent_transform.lossyScale, localScale);

		public Vector3 position
		{
			get { return parent_transform is null ? localPosition : parent_transform.position + Vector3.Scale(parent_transform.lossyScale, localPosition); }
			set
			{
				if (parent_transform is null)
				{
					localPosition = value;
					return;
				}
				Vector3 offset = value - parent_transform.position, scale = parent_transform.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			// Direct children only; Unity's Find also follows a slash-separated path.
			return children.Find(child => child.gameObject.name == name);
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void Rotate(Vector3 eulers)
		{
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}

		internal void Attach(Transform parent)
		{
			parent_transform = parent;
			parent?.children.Add(this);
		}

		internal override Component Copy()
		{
			Transform copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			copy.parent_transform = null;
			return copy;
		}
	}
}
