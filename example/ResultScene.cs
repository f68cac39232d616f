using UnityEngine;

/// <summary>
/// The engine's part for the result scene: builds the objects that QualifyScreenManager and
/// QualifyScreen look up, with plain named materials and clips in place of the art.
/// </summary>
public static class ResultScene {
	/// <summary>
	/// Builds the scene for a level played with that many broken eggs and returns the ScreenManager.
	/// </summary>
	public static GameObject Build(int theLevel, int theBroken)
	{
		MainCamera();

		GameObject theGameState = new GameObject("GameState");
		theGameState.tag = "GameState";
		GameState theState = theGameState.AddComponent<GameState>();
		theState.lastLevelPlayed = theLevel;
		theState.brokenEggs = theBroken;
		theState.maxBroken = 10;
		theState.qualify1 = 1;
		theState.qualify2 = 4;
		theState.qualify3 = 7;

		GameObject theManager = new GameObject("ScreenManager");
		theManager.tag = "ScreenManager";
		QualifyScreenManager theScreenManager = theManager.AddComponent<QualifyScreenManager>();
		theScreenManager.qualifyScreen = Child(theManager, "QualifyScreen");
		theScreenManager.settingsScreen = Child(theManager, "SettingsScreen");
		Child(theManager, "PantallaFinJuego");

		QualifyScreen theScreen = theScreenManager.qualifyScreen.AddComponent<QualifyScreen>();
		theScreen.windowSuccess = new Material { name = "window-success" };
		theScreen.windowFail = new Material { name = "window-fail" };
		theScreen.musicSuccess = new AudioClip { name = "music-success" };
		theScreen.musicFail = new AudioClip { name = "music-fail" };
		theScreen.starYes = new Material { name = "star-yes" };
		theScreen.starNo = new Material { name = "star-no" };
		theScreen.animationStarYes = "star-yes";
		theScreen.animationStarOffset = 0.25f;

		foreach (string theName in new string[] { "Ventana", "Estrella1", "Estrella2", "Estrella3" })
		{
			GameObject thePart = Child(theScreen.gameObject, theName);
			thePart.AddComponent<MeshRenderer>();
			thePart.AddComponent<Animation>();
		}
		Child(theScreen.gameObject, "BotonSiguienteNivel");
		GameObject theDebug = Child(theScreen.gameObject, "Debug");
		theDebug.AddComponent<MeshRenderer>().enabled = false;
		theDebug.AddComponent<TextMesh>();
		return theManager;
	}

	/// <summary>
	/// The main camera with its AudioSource and GameCamera.
	/// </summary>
	public static GameObject MainCamera()
	{
		GameObject theCamera = new GameObject("Main Camera");
		theCamera.tag = "MainCamera";
		theCamera.AddComponent<Camera>();
		theCamera.AddComponent<AudioSource>();
		theCamera.AddComponent<GameCamera>();
		return theCamera;
	}

	public static GameObject Child(GameObject theParent, string theName)
	{
		GameObject theChild = new GameObject(theName);
		theChild.transform.parent = theParent.transform;
		return theChild;
	}
}
