// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with only the members the scripts call. UnityStub.Engine runs their life cycle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityStub;

namespace UnityEngine {

	public class Object {
		string _name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object compares equal to null, as Unity's overload does.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		/// <summary>
		/// Destroy and DestroyImmediate both go to the same immediate Engine.Destroy, so they
		/// behave the same way.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DestroyImmediate(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isPrefab;
		internal bool keep;
		readonly Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			isPrefab = Engine.BuildingPrefabs;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			if (value) Engine.Activated(this);
		}

		public void SetActiveRecursively(bool value) {
			foreach (Transform child in transform.children.ToList()) child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

		/// <summary>Calls the named method on every behaviour of this object, with the argument or without;
		/// a method that returns IEnumerator is started as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null) {
			bool found = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) {
				found |= Engine.Call(mb, methodName, value, true);
			}
			// A missing receiver is only logged here, while Unity's SendMessage reports an error
			// by default.
			if (!found) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		/// <summary>Setting the parent keeps the local values.</summary>
		public Transform parent {
			get { return _parent; }
			// Unlike Unity, whose parent setter keeps the world position, rotation and scale and
			// recomputes the local values, this setter leaves localPosition, localScale and
			// localEulerAngles untouched.
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>World position: the parents' positions and scales applied (rotation is left out).</summary>
		public Vector3 position {
			get {
				if (_parent == null) return localPosition;
				Vector3 s = _parent.lossyScale;
				return _parent.position + new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
			}
		}

		public Vector3 lossyScale {
			get {
				if (_parent == null) return localScale;
				Vector3 s = _parent.lossyScale;
				return new Vector3(localScale.x * s.x, localScale.y * s.y, localScale.z * s.z);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Finds a child by name, or by a path of names split by '/'; inactive children too.</summary>
		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}
}
