// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// a plain scene of objects with components, Unity's null for destroyed objects, and the messages
// that the frame in Host.cs sends. Only the members that the scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Object
	{
		internal bool destroyed;
		string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj)
		{
			// Objects and components are destroyed at once here, whereas Unity's Destroy completes
			// after the current Update loop.
			if (IsNull(obj)) return;
			if (obj is GameObject go) { go.DestroyAll(); return; }
			Component c = (Component)obj;
			if (c is MonoBehaviour) Host.Call(c, "OnDestroy", null);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		public static Object Instantiate(Object original)
		{
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.Awaken();
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			go.transform.Root().gameObject.keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Host.Active().SelectMany(go => go.components).FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool mActive = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.Join(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy
		{
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag in this stub; Unity also calls OnEnable or OnDisable on the object's
		/// scripts when its activity changes.
		/// </summary>
		public void SetActive(bool value) { mActive = value; }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null) AddComponent(required.type);
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// Awake and OnEnable run here even on an inactive object, whereas Unity waits until
			// the object becomes active.
			Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			// A message that no script handles is dropped silently here, whereas Unity's
			// SendMessage by default logs an error for it.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				if (!behaviour.destroyed) Host.Call(behaviour, methodName, value);
			}
		}

		public static GameObject Find(string name) { return Host.Active().FirstOrDefault(go => go.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().FirstOrDefault(go => go.tag == tag); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(go => go.tag == tag).ToArray(); }

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name) { tag = tag, mActive = mActive };
			Transform t = transform, ct = clone.transform;
			ct.parent = parent;
			ct.localPosition = t.localPosition;
			ct.localRotation = t.localRotation;
			ct.localScale = t.localScale;
			// Components are shallow copies here, so fields pointing into the original hierarchy
			// still point there; Unity's Instantiate remaps them to the copy.
			foreach (Component c in components.Skip(1)) clone.components.Add(c.CloneTo(clone));
			for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.Clone(ct);
			return clone;
		}

		internal void Awaken()
		{
			foreach (Component c in components.ToList()) Wake(c);
			for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.Awaken();
		}

		static void Wake(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			Host.Call(c, "Awake", null);
			Host.Call(c, "OnEnable", null);
		}

		internal void DestroyAll()
		{
			if (destroyed) return;
			while (transform.childCount > 0) transform.GetChild(transform.childCount - 1).gameObject.DestroyAll();
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) Host.Call(behaviour, "OnDestroy", null);
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			transform.parent = null;
			Host.Leave(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		internal virtual Component CloneTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls neither OnEnable nor OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component CloneTo(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneTo(owner);
			c.started = false;
			return c;
		}

		public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, null, time); }

		public void CancelInvoke(string methodName) { Host.Cancel(this, methodName); }

		public void StartCoroutine(IEnumerator routine) { Host.Step(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}
}
