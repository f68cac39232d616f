using UnityEngine;

/// <summary>
/// Result of the level just played, on the object tagged GameState.
/// </summary>
public class GameState : MonoBehaviour {
	public bool resetDone;
	public int lastLevelPlayed;
	public int brokenEggs;
	public int maxBroken;
	public int qualify1;
	public int qualify2;
	public int qualify3;

	/// <summary>
	/// Wipes the saved progress, TutorialShown included; resetDone keeps the level list from asking
	/// the tutorial question right after.
	/// </summary>
	public void DoReset()
	{
		PlayerPrefs.DeleteAll();
		resetDone = true;
	}
}
