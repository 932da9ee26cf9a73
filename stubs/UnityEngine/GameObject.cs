// Plain stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that src/, stubs/ and the host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		/// <summary>
		/// An object is active only while it and all its parents are.
		/// </summary>
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return PlayerLoop.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Calls the method of this name, private ones too, after time seconds of frames.
		/// </summary>
		public void Invoke (string methodName, float time) { PlayerLoop.Invoke(this, methodName, time); }

		/// <summary>
		/// Drops the calls of this name that Invoke still holds.
		/// </summary>
		public void CancelInvoke (string methodName) { PlayerLoop.CancelInvoke(this, methodName); }
	}

	/// <summary>
	/// Position, rotation and scale; a child keeps its offset from its parent, so moving the parent
	/// moves it too.
	/// </summary>
	public class Transform : Component
	{
		Transform mParent;
		List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return mParent; }
			set { mParent = value; value.children.Add(this); }
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }
	}
}
