/*
 * Keeps the object pinned inside the top-right corner of the main camera's view. Start measures
 * once a box that starts at the object's position and grows to take in every renderer on it and
 * its children. Each Update then places the object at the world point of the screen's top-right
 * corner, minus that box's half-size, keeping the starting Z.
 */
using UnityEngine;

public class AnchorToScreen : MonoBehaviour {
	float positionZ;
	float separationX;
	float separationY;
	Bounds bounds;
	
	// Use this for initialization
	void Start () {
		positionZ = transform.position.z;

		bounds = new Bounds();
		bounds.center = transform.position;
		
		bounds = CalculateBounds(transform,bounds);
		
		separationX = bounds.extents.x;
		separationY = bounds.extents.y;
	}
	
	/// <summary>
	/// Walks the hierarchy depth-first and threads one Bounds through every call. An object with no
	/// Renderer adds nothing, but its children are still visited.
	/// </summary>
	Bounds CalculateBounds(Transform t, Bounds b)
	{
		Bounds localBounds = b;
		Renderer r = t.GetComponent<Renderer>();
		
		if (r != null)
		{
			localBounds.Encapsulate(r.bounds.min);
			localBounds.Encapsulate(r.bounds.max);
		}
		
		for(int i=0; i< t.childCount; i++)
		{
			localBounds = CalculateBounds(t.GetChild(i),localBounds);
		}
		
		return localBounds;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 screenPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		
		transform.position = new Vector3(screenPoint.x-separationX, screenPoint.y-separationY,positionZ);
	}
}
