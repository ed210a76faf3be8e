// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours, as far as the game's scripts call them.
// Written from how the scripts use them; no rendering. Engine.cs holds the host's side: the frame loop and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object compares equal to null, GameObjects live in the engine's scene list until
	/// killed, and Instantiate copies an object tree and points the copy's fields at its own parts.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		// A destroyed object tests false and == null, as in Unity.
		public static implicit operator bool(Object o) { return !(o is null) && o.Alive; }
		public static bool operator ==(Object a, Object b) { return (bool) a || (bool) b ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Copies a GameObject with its children and components; references inside the copy point to the copy's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied in this stub; any other original fails this cast,
			// unlike Unity, which also clones a component with its object.
			GameObject copy = ((GameObject) original).CopyTree(null, map);
			foreach (var pair in map)
				if (pair.Value is Component component) component.Remap(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetInScene(true);
			Engine.Awake(copy);
			return copy;
		}

		// Removes a GameObject (given it or one of its components) at the end of the frame.
		public static void Destroy(Object o)
		{
			// Given a component, this stub destroys its whole GameObject, unlike Unity, which
			// removes only that component.
			GameObject go = o is Component component ? component.gameObject : o as GameObject;
			if (go) Engine.dying.Add(go);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component component ? component.gameObject : (GameObject) o;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, inScene, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SetInScene(true);
		}

		GameObject() { }

		// An inactive object (or one under an inactive parent) gets no calls and is not found.
		public bool active
		{
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		internal bool Live { get { return !destroyed && inScene && active; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// No Awake is sent here; the stub wakes scripts only on level load or Instantiate, unlike
		/// Unity, which calls Awake at once on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			Engine.version++;
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public static GameObject Find(string name)
		{
			// Only an exact name matches in this stub, unlike Unity, which also takes a path with
			// slashes.
			return Engine.scene.Find(go => go.Live && go.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.scene.Find(go => go.Live && go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(go => go.Live && go.tag == tag).ToArray();
		}

		// A prefab is held out of the scene; Instantiate puts its copy in.
		internal void SetInScene(bool value)
		{
			Engine.version++;
			if (value && !inScene) Engine.scene.Add(this);
			if (!value) Engine.scene.Remove(this);
			inScene = value;
			foreach (Transform child in transform.children) child.gameObject.SetInScene(value);
		}

		internal void Kill()
		{
			if (destroyed) return;
			destroyed = true;
			Engine.version++;
			Engine.scene.Remove(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			transform.parent?.children.Remove(transform);
		}

		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject { name = parent is null ? name + "(Clone)" : name, tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			foreach (Component component in components)
				copy.components.Add((Component) (map[component] = component.Copy(copy)));
			copy.transform = (Transform) map[transform];
			copy.transform.Attach(parent);
			foreach (Transform child in transform.children) child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Alive { get { return gameObject; } }
		public override string name { get { return gameObject.name; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy(GameObject to)
		{
			var copy = (Component) MemberwiseClone();
			copy.gameObject = to;
			return copy;
		}

		// Fields that point into the copied hierarchy are pointed at the copy's own parts.
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (field.GetValue(this) is Object value && map.TryGetValue(value, out Object mine)) field.SetValue(this, mine);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();

		// Runs the routine at once to its first yield; the frame loop resumes it after each Update.
		public void StartCoroutine(IEnumerator routine)
		{
			var running = new Routine { body = routine };
			if (running.Step()) routines.Add(running);
		}

		public void StopAllCoroutines()
		{
			routines.Clear();
		}

		internal override Component Copy(GameObject to)
		{
			var copy = (MonoBehaviour) base.Copy(to);
			copy.awoken = copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}
	}

	internal class Routine
	{
		internal IEnumerator body;
		object waitingFor;
		float until;
		int frame;

		internal bool Ready
		{
			get
			{
				if (frame == Time.frameCount) return false;
				if (waitingFor is WaitForSeconds) return Time.time >= until;
				if (waitingFor is AsyncOperation operation) return operation.isDone;
				return true;
			}
		}

		// Returns false once the routine has ended.
		internal bool Step()
		{
			frame = Time.frameCount;
			if (!body.MoveNext()) return false;
			waitingFor = body.Current;
			if (waitingFor is WaitForSeconds wait) until = Time.time + wait.seconds;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 position = this.position;
				Quaternion rotation = this.rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				this.position = position;
				this.rotation = rotation;
			}
		}

		internal void Attach(Transform to)
		{
			parentTransform = to;
			to?.children.Add(this);
		}

		public Vector3 position
		{
			// The parent's scale is left out, unlike Unity, whose world position is scaled by it.
			get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent is null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}

		// Turns the forward axis toward the target, keeping the world's up.
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float) Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler((float) (-Math.Atan2(d.y, flat) * 180 / Math.PI), (float) (Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		internal override Component Copy(GameObject to)
		{
			var copy = (Transform) base.Copy(to);
			copy.children = new List<Transform>();
			return copy;
		}
	}
}
