using UnityEngine;

/// <summary>
/// Egg-catching vase; the tutorial's touch end dumps it with its "dump" clip.
/// </summary>
public class Vase : MonoBehaviour {
	public enum Events
	{
		TUTORIAL_TOUCH_ENDED
	}

	public void ProcessEvent(Events theEvent)
	{
		if (theEvent == Events.TUTORIAL_TOUCH_ENDED)
		{
			GetComponent<Animation>().Play("dump");
		}
	}
}
