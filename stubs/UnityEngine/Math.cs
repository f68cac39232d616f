// A stand-in for the Unity engine: vectors and bounding boxes.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float theX, float theY, float theZ)
		{
			x = theX;
			y = theY;
			z = theZ;
		}
	}

	/// <summary>
	/// An axis-aligned box given by its center and half-size.
	/// </summary>
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Vector3 min { get { return new Vector3(center.x - extents.x, center.y - extents.y, center.z - extents.z); } }
		public Vector3 max { get { return new Vector3(center.x + extents.x, center.y + extents.y, center.z + extents.z); } }

		/// <summary>
		/// Grows the box so that it holds the point.
		/// </summary>
		public void Encapsulate(Vector3 thePoint)
		{
			Vector3 theMin = new Vector3(Math.Min(min.x, thePoint.x), Math.Min(min.y, thePoint.y), Math.Min(min.z, thePoint.z));
			Vector3 theMax = new Vector3(Math.Max(max.x, thePoint.x), Math.Max(max.y, thePoint.y), Math.Max(max.z, thePoint.z));
			center = new Vector3((theMin.x + theMax.x) / 2, (theMin.y + theMax.y) / 2, (theMin.z + theMax.z) / 2);
			extents = new Vector3((theMax.x - theMin.x) / 2, (theMax.y - theMin.y) / 2, (theMax.z - theMin.z) / 2);
		}
	}
}
