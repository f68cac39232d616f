using UnityEngine;

/// <summary>
/// Level controller on the object tagged LevelManager; paused is read by the level's objects.
/// </summary>
public class LevelManager : MonoBehaviour {
	public enum Events
	{
		PAUSE,
		RESUME
	}

	public static bool paused;

	public void ProcessEvent(Events theEvent)
	{
		if (theEvent == Events.PAUSE)
		{
			paused = true;
		}
		else if (theEvent == Events.RESUME)
		{
			paused = false;
		}
	}
}
