/*
 * Covers the welcome screen, the level list's one-time tutorial question and its answers, level
 * and credits navigation, the progress reset and the credits screen. Results are read from screen
 * visibility, PlayerPrefs and the loaded scene index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The welcome screen, the level list with its tutorial question and reset, and
/// the credits.
/// </summary>
public class MenuTests : SceneTest {
	/// <summary>
	/// Sends Start to the manager only once its screens and the TutorialQuestion child exist; the
	/// question is reached by name through Question, not through a field.
	/// </summary>
	static ChooseLevelManager LevelList()
	{
		GameObject theManager = new GameObject("ScreenManager");
		theManager.tag = "ScreenManager";
		ChooseLevelManager theLevelList = theManager.AddComponent<ChooseLevelManager>();
		theLevelList.chooseLevelScreen = Child(theManager, "ChooseLevelScreen");
		theLevelList.settingsScreen = Child(theManager, "SettingsScreen");
		theLevelList.confirmResetScreen = Child(theManager, "ConfirmResetScreen");
		Child(theManager, "TutorialQuestion");
		theManager.SendMessage("Start");
		return theLevelList;
	}

	static GameObject Question(ChooseLevelManager theLevelList)
	{
		return theLevelList.transform.Find("TutorialQuestion").gameObject;
	}

	[Fact]
	public void WelcomeScreen()
	{
		GameObject theManager = new GameObject("ScreenManager");
		WelcomeScreenManager theWelcome = theManager.AddComponent<WelcomeScreenManager>();
		theWelcome.welcomeScreen = Child(theManager, "WelcomeScreen");
		theWelcome.settingsScreen = Child(theManager, "SettingsScreen");
		theManager.SendMessage("Start");
		AssertShown(theWelcome.welcomeScreen, theWelcome.settingsScreen);

		// SetNextState only records the state: the screens stay as they are until the next Update
		// applies it.
		theWelcome.SetNextState(WelcomeScreenManager.State.SHOWSETTINGS);
		AssertShown(theWelcome.welcomeScreen, theWelcome.settingsScreen);
		theManager.SendMessage("Update");
		AssertShown(theWelcome.settingsScreen, theWelcome.welcomeScreen);
		Switch(theWelcome, WelcomeScreenManager.State.SHOWSCREEN);
		AssertShown(theWelcome.welcomeScreen, theWelcome.settingsScreen);

		theWelcome.ProcessEvent(WelcomeScreenManager.Events.GOTOCHOOSELEVEL);
		Assert.Equal(GameConfig.CHOOSELEVEL_LEVELINDEX, Scene());
	}

	[Fact]
	public void TutorialQuestionOnTheLevelList()
	{
		ChooseLevelManager theLevelList = LevelList();

		// With no TutorialShown key, the first Start shows the question over every other screen
		// and saves TutorialShown as 1.
		AssertShown(Question(theLevelList), theLevelList.chooseLevelScreen, theLevelList.settingsScreen, theLevelList.confirmResetScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialShown", 0));
	}

	[Fact]
	public void TheTutorialQuestionIsNotAskedAgainNorAfterAReset()
	{
		LevelList();
		// LoadScene destroys the first list, but PlayerPrefs live for the whole run, so the second
		// list finds TutorialShown set and skips the question.
		SceneManager.LoadScene(GameConfig.CHOOSELEVEL_LEVELINDEX);
		ChooseLevelManager theLevelList = LevelList();
		AssertShown(theLevelList.chooseLevelScreen, Question(theLevelList));

		GameObject theGameState = new GameObject("GameState");
		theGameState.tag = "GameState";
		// The GameState is made before the third list starts; with resetDone set, that list
		// neither asks the question nor saves TutorialShown, which stays 0.
		theGameState.AddComponent<GameState>().DoReset();
		theLevelList = LevelList();
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialShown", 0));
		AssertShown(theLevelList.chooseLevelScreen, Question(theLevelList));
	}

	[Fact]
	public void AnswerToTheTutorialQuestion()
	{
		ChooseLevelManager theLevelList = LevelList();
		GameObject theNo = Child(Question(theLevelList), "No");
		theNo.AddComponent<TutorialQuestionButton>();
		GameObject theYes = Child(Question(theLevelList), "Yes");
		theYes.AddComponent<TutorialQuestionButton>().yes = true;

		// No takes effect on the next Update and hides the question; Yes loads the tutorial scene
		// at once.
		theNo.SendMessage("OnTouchBegan");
		theLevelList.gameObject.SendMessage("Update");
		AssertShown(theLevelList.chooseLevelScreen, Question(theLevelList));

		theYes.SendMessage("OnTouchBegan");
		Assert.Equal(GameConfig.TUTORIAL_LEVELINDEX, Scene());
	}

	[Fact]
	public void LevelListNavigation()
	{
		// TutorialShown is preset to 1 so that the question stays hidden.
		PlayerPrefs.SetInt("TutorialShown", 1);
		ChooseLevelManager theLevelList = LevelList();

		Switch(theLevelList, ChooseLevelManager.State.SHOWSETTINGS);
		AssertShown(theLevelList.settingsScreen, theLevelList.chooseLevelScreen);
		Switch(theLevelList, ChooseLevelManager.State.SHOWSCREEN);
		AssertShown(theLevelList.chooseLevelScreen, theLevelList.settingsScreen);

		theLevelList.GotoLevel(3);
		// Level 3 is build index 3 + 5 - 1 = 7, since the levels follow FIRSTLEVEL_LEVELINDEX.
		Assert.Equal(3 + GameConfig.FIRSTLEVEL_LEVELINDEX - 1, Scene());
		theLevelList.GotoTutorial();
		Assert.Equal(GameConfig.TUTORIAL_LEVELINDEX, Scene());
		theLevelList.GotoCredits();
		Assert.Equal(GameConfig.CREDITS_LEVELINDEX, Scene());
	}

	[Fact]
	public void ProgressReset()
	{
		PlayerPrefs.SetInt("TutorialShown", 1);
		PlayerPrefs.SetInt("Level1", GameConfig.LEVEL_STATE_QUALIFY3);
		GameObject theGameState = new GameObject("GameState");
		theGameState.tag = "GameState";
		theGameState.AddComponent<GameState>();
		ChooseLevelManager theLevelList = LevelList();

		Switch(theLevelList, ChooseLevelManager.State.CONFIRMRESET);
		AssertShown(theLevelList.confirmResetScreen, theLevelList.chooseLevelScreen);

		// DORESET hides the confirm screen at once; the wipe and the return to the list come with
		// the next Update, after which Level1 reads back as the default LOCKED.
		Switch(theLevelList, ChooseLevelManager.State.DORESET);
		Assert.False(theLevelList.confirmResetScreen.activeSelf);
		theLevelList.gameObject.SendMessage("Update");
		Assert.Equal(GameConfig.LEVEL_STATE_LOCKED, Level(1));
		Assert.True(theGameState.GetComponent<GameState>().resetDone);
		AssertShown(theLevelList.chooseLevelScreen, theLevelList.confirmResetScreen);
	}

	[Fact]
	public void Credits()
	{
		GameObject theManager = new GameObject("ScreenManager");
		CreditsScreenManager theCredits = theManager.AddComponent<CreditsScreenManager>();
		GameObject theScreen = Child(theManager, "CreditsScreen");
		GameObject theSettings = Child(theManager, "SettingsScreen");
		// Both screens start inactive, so Start itself has to show the credits screen.
		theSettings.SetActive(false);
		theScreen.SetActive(false);
		theManager.SendMessage("Start");
		AssertShown(theScreen, theSettings);

		Switch(theCredits, CreditsScreenManager.State.SHOWSETTINGS);
		AssertShown(theSettings, theScreen);
		Switch(theCredits, CreditsScreenManager.State.SHOWSCREEN);
		AssertShown(theScreen, theSettings);

		theCredits.EndCredits();
		Assert.Equal(GameConfig.CHOOSELEVEL_LEVELINDEX, Scene());
	}
}
