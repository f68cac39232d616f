// A stand-in for the Unity engine: the one loaded scene, its objects and its build index.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static int activeIndex;

		/// <summary>
		/// At once: every object of the current scene is destroyed, and the index becomes the active
		/// scene's.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			foreach (GameObject theObject in objects.ToArray())
			{
				if (objects.Contains(theObject))
				{
					Object.Destroy(theObject);
				}
			}
			activeIndex = sceneBuildIndex;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = activeIndex };
		}
	}
}
