// A stand-in for the Unity engine: scene objects, their components and messages.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string theName)
		{
			name = theName;
			activeSelf = true;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		/// <summary>
		/// On a change, OnEnable or OnDisable is called on the object's MonoBehaviours.
		/// </summary>
		public void SetActive(bool theValue)
		{
			if (activeSelf != theValue)
			{
				activeSelf = theValue;
				SendMessage(theValue ? "OnEnable" : "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T theComponent = new T();
			theComponent.gameObject = this;
			components.Add(theComponent);
			return theComponent;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component theComponent in components)
			{
				if (theComponent is T)
				{
					return (T)theComponent;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string theTag)
		{
			foreach (GameObject theObject in SceneManager.objects)
			{
				if (theObject.activeSelf && theObject.tag == theTag)
				{
					return theObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the named method, public or not, on each MonoBehaviour of this object that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component theComponent in components.ToArray())
			{
				MethodInfo theMethod = theComponent is MonoBehaviour ? theComponent.GetType().GetMethod(methodName,
					BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
				if (theMethod != null)
				{
					theMethod.Invoke(theComponent, theMethod.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}

		/// <summary>
		/// SendMessage on this object, then on every object below it, depth-first.
		/// </summary>
		public void BroadcastMessage(string methodName, object value = null)
		{
			SendMessage(methodName, value);
			foreach (Transform theChild in transform.children.ToArray())
			{
				theChild.gameObject.BroadcastMessage(methodName, value);
			}
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// A direct child by name, active or not, else null.
		/// </summary>
		public Transform Find(string theName)
		{
			foreach (Transform theChild in children)
			{
				if (theChild.gameObject.name == theName)
				{
					return theChild;
				}
			}
			return null;
		}
	}
}
