// A stand-in for the Unity engine: renderers, assets and the camera. Nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		/// <summary>
		/// Set by whoever builds the scene.
		/// </summary>
		public Bounds bounds;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The Camera on the active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject theObject = GameObject.FindWithTag("MainCamera");
				return theObject == null ? null : theObject.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// For an orthographic camera centred on its position.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 thePoint)
		{
			float theAspect = (float)Screen.width / Screen.height;
			Vector3 theCenter = transform.position;
			return new Vector3(theCenter.x + (thePoint.x / Screen.width * 2 - 1) * orthographicSize * theAspect,
				theCenter.y + (thePoint.y / Screen.height * 2 - 1) * orthographicSize,
				theCenter.z + thePoint.z);
		}
	}
}
