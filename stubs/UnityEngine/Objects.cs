// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool alive => !destroyed;

		// A destroyed object counts as null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;

		/// <summary>
		/// Only a GameObject original is handed on. For a component, Unity clones its whole object
		/// and returns the copied component, while here Engine.Clone gets null.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original as GameObject) as T;
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original as GameObject, position, rotation) as T;
		public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Engine.now + t));
		public static Object FindObjectOfType(Type type) => Engine.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		/// <summary>
		/// Only a GameObject is accepted here, and the cast throws for a component. Unity also
		/// takes a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal bool kept, asset;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;

		// A Transform subclass among the types (RectTransform) becomes the transform, as in Unity.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
			Engine.objects.Add(this);
			foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
		}

		internal bool inScene => alive && !transform.root.gameObject.asset;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() where T : class => components.FirstOrDefault(c => c is T) as T;

		public void SetActive(bool value)
		{
			bool was = activeSelf;
			activeSelf = value;
			if (value && !was) Engine.WakeTree(this);
		}

		// Runs the named method on every script of the object; a coroutine is started.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (Engine.Call(b, methodName, value) is IEnumerator routine) b.StartCoroutine(routine);
		}

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// These tag searches give null, or an empty array, for a tag that is not defined, unlike
		/// Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal bool awoken, started;
		internal override bool alive => !destroyed && gameObject.alive;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it runs no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
		public void StartCoroutine(string methodName, object value = null) => StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));
		public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		// Keeps the world position and rotation, as Unity's parent setter does.
		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		internal Transform root => _parent == null ? this : _parent.root;

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
			set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
		}
		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value.normalized : Quaternion.Inverse(_parent.rotation) * value.normalized;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Transform GetChild(int index) => children[index];
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class RectTransform : Transform { }
}
