using UnityEngine;

/// <summary>
/// Tutorial hand over a vase; showing it plays its "touch" clip.
/// </summary>
public class TutorialVase : MonoBehaviour {
	public void Show(bool theShow)
	{
		if (theShow)
		{
			GetComponent<Animation>().Play("touch");
		}
		else
		{
			GetComponent<Animation>().Stop();
		}
	}
}
