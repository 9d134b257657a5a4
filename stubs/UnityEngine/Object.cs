// Stands in for the Unity engine, which is not on these machines: the scene objects, their
// components and the hierarchy, with only what the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Models scene objects as GameObjects that hold a list of components, and registers each
	/// component in the host's list so the frame loop and raycasts see it. Equality treats
	/// destroyed objects as null, and Destroy only queues an object for the end of the frame.
	/// Instantiate copies a hierarchy, then repoints the fields that referred into it.
	/// </summary>
	public class Object
	{
		string mName = "";
		internal bool mDestroyed;
		internal bool mPendingDestroy;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		internal virtual bool alive
		{
			get { return !mDestroyed; }
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws here, unlike Unity,
		/// which clones that component's object.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		// Copies the whole hierarchy with every component; references into the copied hierarchy
		// are pointed at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, copies);
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			foreach (Object item in copies.Values)
				for (Type type = item.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(item) as Object, mapped;
						if ((object)value != null && copies.TryGetValue(value, out mapped))
							field.SetValue(item, mapped);
					}
			return copy;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.mActive = source.mActive;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.mComponents)
				if (!(component is Transform))
				{
					// MemberwiseClone copies every field shallowly, private ones included, so a
					// list or array field is shared by the original and the copy; Unity copies
					// only serialized data and duplicates serialized lists and arrays.
					Component clone = (Component)component.MemberwiseClone();
					clone.gameObject = copy;
					if (clone is MonoBehaviour)
						((MonoBehaviour)clone).mStarted = false;
					copy.Add(clone);
					copies[component] = clone;
				}
			foreach (Transform child in source.transform.mChildren)
				Copy(child.gameObject, copies).transform.SetParent(copy.transform);
			return copy;
		}

		public static void Destroy(Object item)
		{
			if (item != null && !item.mPendingDestroy)
			{
				item.mPendingDestroy = true;
				Host.sPending.Add(item);
			}
		}

		public static void DestroyObject(Object item)
		{
			Destroy(item);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mActive = true;
		public bool isPrefab;
		public int layer;
		public Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			mComponents.Add(transform);
		}

		public bool activeSelf
		{
			get { return mActive; }
		}

		// A prefab, and all that it holds, stays out of the frame loop and of raycasts.
		public bool activeInHierarchy
		{
			get { return mActive && !mPendingDestroy && !mDestroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			mActive = value;
		}

		internal void Add(Component component)
		{
			mComponents.Add(component);
			Host.sComponents.Add(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in mComponents)
				if (component is T && !component.mDestroyed)
					return component as T;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component component in mComponents)
				if (component is T && !component.mDestroyed)
					found.Add(component as T);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.mChildren)
				if (child.gameObject.mActive)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool alive
		{
			get { return !mDestroyed && gameObject.alive; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	// Children follow their parent's position; nothing turns them.
	public class Transform : Component
	{
		Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				SetParent(value);
				position = world;
			}
		}

		internal void SetParent(Transform value)
		{
			if (mParent != null)
				mParent.mChildren.Remove(this);
			mParent = value;
			if (value != null)
				value.mChildren.Add(this);
		}

		/// <summary>
		/// A parent's scale is ignored too, unlike Unity.
		/// </summary>
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Transform GetChild(int index)
		{
			return mChildren[index];
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation.eulerAngles = rotation.eulerAngles + eulerAngles;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && !mPendingDestroy && !mDestroyed && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Routine running = new Host.Routine { owner = this, steps = routine };
			if (running.Step())
				Host.sRoutines.Add(running);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
