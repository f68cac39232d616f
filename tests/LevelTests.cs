/*
 * Drives a level's screen manager through pause, settings, leaving and the end-of-level fade, and
 * checks the start message's lifetime against the static pause flag.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Pause, leaving and ending a level, and the start message.
/// </summary>
public class LevelTests : SceneTest {
	/// <summary>
	/// Start goes to the manager alone, not to its children, and only after every screen field and
	/// the Dimmer child are in place.
	/// </summary>
	static GameScreenManager Level()
	{
		GameObject theLevelManager = new GameObject("LevelManager");
		theLevelManager.tag = "LevelManager";
		theLevelManager.AddComponent<LevelManager>();
		GameObject theManager = new GameObject("ScreenManager");
		GameScreenManager theGame = theManager.AddComponent<GameScreenManager>();
		theGame.gameScreen = Child(theManager, "GameScreen");
		theGame.pauseScreen = Child(theManager, "PauseScreen");
		theGame.settingsScreen = Child(theManager, "SettingsScreen");
		theGame.confirmScreen = Child(theManager, "ConfirmScreen");
		Child(theManager, "Dimmer");
		theManager.SendMessage("Start");
		return theGame;
	}

	[Fact]
	public void PauseInALevel()
	{
		// The camera is made first so that Camera.main finds it when the level plays music.
		AudioSource theMusic = ResultScene.MainCamera().GetComponent<AudioSource>();
		GameScreenManager theGame = Level();
		GameObject theDimmer = theGame.transform.Find("Dimmer").gameObject;
		Camera.main.GetComponent<GameCamera>().PlayMusic(new AudioClip { name = "music-level" }, 1);
		AssertShown(theGame.gameScreen, theGame.pauseScreen, theDimmer);

		Switch(theGame, GameScreenManager.State.SHOWPAUSE);
		AssertShown(theGame.pauseScreen, theGame.gameScreen);
		// LevelManager.paused is static, so it outlives the scene objects and is read here
		// directly.
		Assert.True(LevelManager.paused);
		Assert.True(theDimmer.activeSelf);
		// Pausing stops the music; AudioSource.Pause records that it was playing, so a later
		// UnPause can bring it back.
		Assert.False(theMusic.isPlaying);

		Switch(theGame, GameScreenManager.State.SHOWSETTINGS);
		AssertShown(theGame.settingsScreen, theGame.pauseScreen);
		Assert.True(theMusic.isPlaying);

		Switch(theGame, GameScreenManager.State.SHOWPAUSE);
		Switch(theGame, GameScreenManager.State.SHOWGAME);
		AssertShown(theGame.gameScreen, theGame.pauseScreen, theDimmer);
		Assert.False(LevelManager.paused);
		Assert.True(theMusic.isPlaying);
	}

	[Fact]
	public void LeaveALevel()
	{
		GameScreenManager theGame = Level();

		Switch(theGame, GameScreenManager.State.CONFIRMCHOOSELEVEL);
		AssertShown(theGame.confirmScreen, theGame.gameScreen);

		theGame.ProcessEvent(GameScreenManager.Events.GOTOCHOOSELEVEL);
		Assert.Equal(GameConfig.CHOOSELEVEL_LEVELINDEX, Scene());
	}

	[Fact]
	public void EndOfALevelLoadsTheResultOnlyOnceTheFadeHasRun()
	{
		GameObject theFader = Child(ResultScene.MainCamera(), "Fader");
		theFader.AddComponent<Animation>();
		theFader.AddComponent<Fader>();
		GameScreenManager theGame = Level();
		// Each Update advances a quarter of FADEOUT_TIME, so the fade takes four updates.
		Time.deltaTime = GameConfig.FADEOUT_TIME / 4;

		Switch(theGame, GameScreenManager.State.GOTOQUALIFYSCREEN);
		Animation theFade = theFader.GetComponent<Animation>();
		Assert.True(theFade.IsPlaying("fade-out"));
		Assert.Equal(1 / GameConfig.FADEOUT_TIME, theFade["fade-out"].speed);

		for (int i = 0; i < 3; i++)
		{
			theGame.gameObject.SendMessage("Update");
			// After three updates 0.75 of the 1 second has passed and no scene has loaded, so the
			// index is still 0.
			Assert.Equal(0, Scene());
		}
		theGame.gameObject.SendMessage("Update");
		// The fourth update reaches 1.0, and the result scene at index 4 loads.
		Assert.Equal(GameConfig.QUALIFYSCREEN_LEVELINDEX, Scene());
	}

	[Fact]
	public void StartMessageLastsItsLifetimeOfUnpausedPlay()
	{
		// This LevelManager is untagged; the pause reaches StartMessage only through the static
		// paused flag.
		GameObject theLevelManager = new GameObject("LevelManager");
		GameObject theMessage = new GameObject("StartMessage");
		theMessage.tag = "StartMessage";
		theMessage.AddComponent<StartMessage>().lifetime = 1;
		Time.deltaTime = 0.5f;

		theLevelManager.AddComponent<LevelManager>().ProcessEvent(LevelManager.Events.PAUSE);
		for (int i = 0; i < 3; i++)
		{
			// Paused updates do not count toward the lifetime of 1.
			theMessage.SendMessage("Update");
		}
		theLevelManager.GetComponent<LevelManager>().ProcessEvent(LevelManager.Events.RESUME);
		theMessage.SendMessage("Update");
		// One unpaused update of 0.5 leaves half the lifetime; the next one reaches 1, and
		// FindWithTag no longer finds the message.
		Assert.NotNull(GameObject.FindWithTag("StartMessage"));
		theMessage.SendMessage("Update");
		Assert.Null(GameObject.FindWithTag("StartMessage"));
	}
}
