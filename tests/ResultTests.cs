/*
 * Builds the result scene for a level and a broken-egg count, broadcasts Start, and checks the
 * saved states, materials, star animations, music, next-level button, debug text and end-of-game
 * screen, against Build's thresholds: maxBroken 10, qualify 1, 4 and 7.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The result scene, built as the example builds it.
/// </summary>
public class ResultTests : SceneTest {
	static GameObject Start(int theLevel, int theBroken)
	{
		GameObject theManager = ResultScene.Build(theLevel, theBroken);
		theManager.BroadcastMessage("Start");
		return theManager;
	}

	/// <summary>
	/// Find returns null for a child that Start removed, which the button checks rely on.
	/// </summary>
	static Transform Part(GameObject theManager, string theName)
	{
		return theManager.transform.Find("QualifyScreen").Find(theName);
	}

	static string MaterialName(GameObject theManager, string theName)
	{
		return Part(theManager, theName).GetComponent<MeshRenderer>().material.name;
	}

	[Fact]
	public void LevelResult()
	{
		Debug.isDebugBuild = true;
		// 4 broken of 10 leaves 6, which reaches 1 and 4 but not 7: two stars, QUALIFY2, and level
		// 4 unlocked to NEVERPLAYED.
		GameObject theManager = Start(3, 4);

		Assert.Equal(GameConfig.LEVEL_STATE_QUALIFY2, Level(3));
		Assert.Equal(GameConfig.LEVEL_STATE_NEVERPLAYED, Level(4));
		Assert.Equal("window-success", MaterialName(theManager, "Ventana"));
		Assert.Equal("star-yes", MaterialName(theManager, "Estrella1"));
		Assert.Equal("star-yes", MaterialName(theManager, "Estrella2"));
		Assert.Equal("star-no", MaterialName(theManager, "Estrella3"));
		Animation theStar1 = Part(theManager, "Estrella1").GetComponent<Animation>();
		Assert.True(theStar1.IsPlaying("star-yes"));
		// The lit stars' start times are expected at two and one animationStarOffset of 0.25, star
		// 1 first.
		Assert.Equal(0.5f, theStar1["star-yes"].time);
		Assert.Equal(0.25f, Part(theManager, "Estrella2").GetComponent<Animation>()["star-yes"].time);
		Assert.False(Part(theManager, "Estrella3").GetComponent<Animation>().IsPlaying("star-yes"));
		AudioSource theMusic = Camera.main.GetComponent<AudioSource>();
		Assert.True(theMusic.isPlaying);
		Assert.Equal("music-success", theMusic.clip.name);
		Assert.NotNull(Part(theManager, "BotonSiguienteNivel"));
		Assert.True(Part(theManager, "Debug").GetComponent<Renderer>().enabled);
		// The debug text lists the broken eggs, the eggs left (10 - 4 = 6) and the three
		// thresholds; its renderer shows only because isDebugBuild is set.
		Assert.Equal("Brk:4 Lft:6 Q1:1 Q2:4 Q3:7", Part(theManager, "Debug").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AReplayWithFewerStarsKeepsTheSavedStates()
	{
		PlayerPrefs.SetInt("Level3", GameConfig.LEVEL_STATE_QUALIFY3);
		PlayerPrefs.SetInt("Level4", GameConfig.LEVEL_STATE_QUALIFY2);
		// 8 broken leaves 2, which gives only one star, yet the better saved states for levels 3
		// and 4 are kept.
		GameObject theManager = Start(3, 8);

		Assert.Equal("star-no", MaterialName(theManager, "Estrella2"));
		Assert.Equal(GameConfig.LEVEL_STATE_QUALIFY3, Level(3));
		Assert.Equal(GameConfig.LEVEL_STATE_QUALIFY2, Level(4));
	}

	[Fact]
	public void MoreBrokenEggsThanAllowedFailAndUnlockNothing()
	{
		// 11 is over maxBroken 10, so the level is only PLAYED, level 4 stays unsaved and the
		// button is removed; Debug.isDebugBuild is static, so the hidden debug text needs it false
		// when this test runs.
		GameObject theManager = Start(3, 11);

		Assert.Equal(GameConfig.LEVEL_STATE_PLAYED, Level(3));
		Assert.Equal(GameConfig.LEVEL_STATE_LOCKED, Level(4));
		Assert.Equal("window-fail", MaterialName(theManager, "Ventana"));
		Assert.Equal("star-no", MaterialName(theManager, "Estrella1"));
		Assert.Equal("music-fail", Camera.main.GetComponent<AudioSource>().clip.name);
		Assert.Null(Part(theManager, "BotonSiguienteNivel"));
		Assert.False(Part(theManager, "Debug").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void AfterTheLastLevelNothingIsUnlockedAndAnotherPassShowsTheResult()
	{
		PlayerPrefs.SetInt("Level10", GameConfig.LEVEL_STATE_QUALIFY1);
		// 0 broken leaves all 10 eggs for three stars, which raises the saved QUALIFY1 to
		// QUALIFY3; level 11 is past NUMLEVELS 10 and is never written.
		GameObject theManager = Start(10, 0);

		Assert.Equal(GameConfig.LEVEL_STATE_QUALIFY3, Level(10));
		Assert.Equal(GameConfig.LEVEL_STATE_LOCKED, Level(11));
		Assert.Null(Part(theManager, "BotonSiguienteNivel"));
		AssertShown(theManager.transform.Find("QualifyScreen").gameObject, theManager.transform.Find("PantallaFinJuego").gameObject);
	}

	[Fact]
	public void WithNoGameStateTheResultStaysAsItIs()
	{
		GameObject theManager = ResultScene.Build(3, 4);
		// Destroying the GameState before Start leaves the screen untouched: no material, the
		// button kept and nothing saved.
		Object.Destroy(GameObject.FindWithTag("GameState"));
		theManager.BroadcastMessage("Start");

		Assert.Null(Part(theManager, "Ventana").GetComponent<MeshRenderer>().material);
		Assert.NotNull(Part(theManager, "BotonSiguienteNivel"));
		Assert.Equal(GameConfig.LEVEL_STATE_LOCKED, Level(3));
	}

	[Fact]
	public void ResultNavigation()
	{
		GameObject theManager = Start(3, 0);
		QualifyScreenManager theScreenManager = theManager.GetComponent<QualifyScreenManager>();

		Switch(theScreenManager, QualifyScreenManager.State.SHOWSETTINGS);
		AssertShown(theScreenManager.settingsScreen, theScreenManager.qualifyScreen);
		Switch(theScreenManager, QualifyScreenManager.State.SHOWSCREEN);
		AssertShown(theScreenManager.qualifyScreen, theScreenManager.settingsScreen);

		theScreenManager.ProcessEvent(QualifyScreenManager.Events.GOTONEXTLEVEL);
		// For level 3, next loads 3 + 5 = 8 and repeat loads 3 + 5 - 1 = 7; the manager stays
		// usable after each load because Destroy only detaches objects from the scene list.
		Assert.Equal(8, Scene());
		theScreenManager.ProcessEvent(QualifyScreenManager.Events.REPEATLEVEL);
		Assert.Equal(7, Scene());
		theScreenManager.ProcessEvent(QualifyScreenManager.Events.GOTOCHOOSELEVEL);
		Assert.Equal(GameConfig.CHOOSELEVEL_LEVELINDEX, Scene());
	}

	[Fact]
	public void EndOfTheGame()
	{
		GameObject theManager = ResultScene.Build(10, 0);
		GameObject theFinal = theManager.transform.Find("PantallaFinJuego").gameObject;
		// FinalScreen is added before the broadcast so that it gets Start; children are broadcast
		// in the order Build added them, so PantallaFinJuego's Start follows QualifyScreen's, and
		// its clip is the one expected on the camera.
		theFinal.AddComponent<FinalScreen>().music = new AudioClip { name = "music-final" };
		theManager.BroadcastMessage("Start");

		AssertShown(theFinal, theManager.transform.Find("QualifyScreen").gameObject);
		Assert.Equal("music-final", Camera.main.GetComponent<AudioSource>().clip.name);
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
	}
}
