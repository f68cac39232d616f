// A stand-in for the Unity engine: the base object, components and behaviours.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Destroys at once: a GameObject leaves the scene and its parent with all below it.
		/// </summary>
		public static void Destroy(Object theObject)
		{
			GameObject theGameObject = theObject as GameObject;
			if (theGameObject != null)
			{
				theGameObject.transform.parent = null;
				Remove(theGameObject);
			}
		}

		static void Remove(GameObject theObject)
		{
			SceneManager.objects.Remove(theObject);
			for (int i = 0; i < theObject.transform.childCount; i++)
			{
				Remove(theObject.transform.GetChild(i).gameObject);
			}
			theObject.SendMessage("OnDestroy");
		}

		/// <summary>
		/// Copies a GameObject with its components and children; the copy is named "name(Clone)".
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject theCopy = Copy((GameObject)original);
			theCopy.name = original.name + "(Clone)";
			return theCopy;
		}

		static GameObject Copy(GameObject theOriginal)
		{
			GameObject theCopy = new GameObject(theOriginal.name);
			theCopy.tag = theOriginal.tag;
			theCopy.SetActive(theOriginal.activeSelf);
			theCopy.transform.position = theOriginal.transform.position;
			foreach (Component theComponent in theOriginal.components)
			{
				if (!(theComponent is Transform))
				{
					Component theClone = (Component)theComponent.MemberwiseClone();
					theClone.gameObject = theCopy;
					theCopy.components.Add(theClone);
				}
			}
			for (int i = 0; i < theOriginal.transform.childCount; i++)
			{
				Copy(theOriginal.transform.GetChild(i).gameObject).transform.parent = theCopy.transform;
			}
			return theCopy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}
}
