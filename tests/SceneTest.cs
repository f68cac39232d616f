using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static and shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, no saved progress and the engine's default statics.
/// </summary>
public abstract class SceneTest {
	protected SceneTest()
	{
		SceneManager.LoadScene(0);
		PlayerPrefs.DeleteAll();
		Time.deltaTime = 0;
		Time.timeScale = 1;
		Debug.isDebugBuild = false;
		LevelManager.paused = false;
	}

	protected static GameObject Child(GameObject theParent, string theName)
	{
		return ResultScene.Child(theParent, theName);
	}

	protected static int Scene()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	/// <summary>
	/// A screen manager's SetNextState, then the next frame's Update.
	/// </summary>
	protected static void Switch(Component theManager, object theState)
	{
		theManager.gameObject.SendMessage("SetNextState", theState);
		theManager.gameObject.SendMessage("Update");
	}

	protected static int Level(int theLevel)
	{
		return PlayerPrefs.GetInt("Level" + theLevel, GameConfig.LEVEL_STATE_LOCKED);
	}

	/// <summary>
	/// Only the shown panel is active.
	/// </summary>
	protected static void AssertShown(GameObject theShown, params GameObject[] theHidden)
	{
		Assert.True(theShown.activeSelf, theShown.name + " shows");
		foreach (GameObject theObject in theHidden)
		{
			Assert.False(theObject.activeSelf, theObject.name + " is hidden");
		}
	}
}
