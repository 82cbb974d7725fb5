// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute (string header) { } }
	public class SpaceAttribute : PropertyAttribute { public SpaceAttribute (float height) { } }

	public class Object
	{
		internal bool destroyed;
		string nameValue;
		public string name {
			get => this is Component c && c.gameObject != null ? c.gameObject.name : nameValue;
			set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else nameValue = value; }
		}

		static bool IsNull (Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator == (Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !IsNull(o);
		public override bool Equals (object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode () => base.GetHashCode();
		public override string ToString () => name;

		internal Object Copy () => (Object)MemberwiseClone();

		/// <summary>Takes effect at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy (Object obj, float t = 0) => Engine.Destroy(obj, t);
		/// <summary>
		/// Any object is accepted here and the root of its hierarchy is kept, unlike Unity, which
		/// acts only on root GameObjects or components on them and logs a warning for a child.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation);
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		/// <summary>A prefab asset: not in the scene, never awake, only cloned.</summary>
		internal bool isAsset;
		internal bool keep;
		public Transform transform { get; private set; }
		/// <summary>
		/// Any string can be set as the tag in this stub, unlike Unity, which throws when the tag
		/// is not defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject () : this("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => !destroyed && !isAsset && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (activeSelfValue == value) return;
			var before = new List<(GameObject, bool)>();
			foreach (GameObject g in Subtree()) before.Add((g, g.activeInHierarchy));
			activeSelfValue = value;
			foreach (var (g, was) in before) {
				bool now = g.activeInHierarchy;
				if (was == now) continue;
				foreach (Component c in g.components.ToArray()) {
					if (c is MonoBehaviour b) {
						if (now) b.Activate(); else b.Deactivate();
					}
				}
			}
		}

		internal IEnumerable<GameObject> Subtree ()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject g in child.gameObject.Subtree()) yield return g;
		}

		public T AddComponent<T> () where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			if (type == typeof(Transform) || type == typeof(RectTransform)) return transform;
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) b.Activate();
			return c;
		}

		public T GetComponent<T> () { foreach (Component c in components) if (c is T t && !c.destroyed) return t; return default; }
		public Component GetComponent (Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }

		/// <summary>Calls the method, whatever its access, on every MonoBehaviour of the object.</summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) received |= Engine.Call(b, methodName, value, value != null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage (string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>
		/// The name must match exactly, so a path with slashes finds nothing here, unlike Unity,
		/// which reads such a name as a path down the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get => owner; internal set => owner = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		public Component GetComponent (Type type) => gameObject.GetComponent(type);
		public void SendMessage (string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
		public void SendMessage (string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
		/// <summary>Fixes engine state after a field-by-field copy in Instantiate.</summary>
		internal virtual void Cloned () { }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled {
			get => enabledValue;
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy) {
					if (value) b.Enable(); else b.Disable();
				}
			}
		}
		public bool isActiveAndEnabled => enabledValue && !destroyed && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started, onEnabled;

		internal void Activate ()
		{
			if (!awake) { awake = true; Engine.Call(this, "Awake"); }
			if (enabled && !destroyed && gameObject.activeInHierarchy) Enable();
		}
		internal void Deactivate () { if (onEnabled) Disable(); }
		internal void Enable () { if (onEnabled) return; onEnabled = true; Engine.Call(this, "OnEnable"); }
		internal void Disable () { if (!onEnabled) return; onEnabled = false; Engine.Call(this, "OnDisable"); }
		internal override void Cloned () { awake = started = onEnabled = false; }

		/// <summary>Calls the method by name (private too) after that much game time.</summary>
		public void Invoke (string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, order = Engine.invokeOrder++ });
		public void CancelInvoke (string methodName) => Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName);
		public Coroutine StartCoroutine (IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print (object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Vector3 localPositionValue;
		Quaternion localRotationValue = Quaternion.identity;
		Transform parentValue;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
		public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value; }
		public Vector3 localEulerAngles { get => localRotationValue.eulerAngles; set => localRotationValue = Quaternion.Euler(value); }

		public Vector3 position {
			get => parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
			set => localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
			set => localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Transform parent { get => parentValue; set => SetParent(value); }
		public Transform root => parentValue == null ? this : parentValue.root;
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];

		public void SetParent (Transform newParent)
		{
			Vector3 p = position; Quaternion r = rotation;
			parentValue?.children.Remove(this);
			parentValue = newParent;
			newParent?.children.Add(this);
			position = p; rotation = r;
		}

		/// <summary>
		/// Only this transform's own localScale stretches p, and position comes from the parent
		/// chain, so a grandparent's scale never stretches this offset, unlike Unity, which
		/// multiplies the scales of every ancestor.
		/// </summary>
		public Vector3 TransformPoint (Vector3 p) => position + rotation * Vector3.Scale(localScale, p);
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 TransformDirection (Vector3 d) => rotation * d;
		public Vector3 TransformDirection (float x, float y, float z) => TransformDirection(new Vector3(x, y, z));

		public void Rotate (Vector3 eulers) => localRotationValue = localRotationValue * Quaternion.Euler(eulers);
		public void Rotate (float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Translate (Vector3 t) => position += rotation * t;
		public void Translate (float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void LookAt (Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position); }
		public void LookAt (Transform target) => LookAt(target.position);
	}

	/// <summary>Every object here carries one, so UI scripts always find it.</summary>
	public class RectTransform : Transform
	{
		public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
	}
}
