/*
 * Drives the in-level UI: the game HUD, pause, settings and confirm panels, plus a timed exit to
 * the results scene. Requests arrive through SetNextState, and Update applies them a frame later
 * by hiding the old state's panel and showing the new one. Entering the game or pause state also
 * sends RESUME or PAUSE to the LevelManager, toggles the Dimmer child and resumes or pauses the
 * camera's music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameScreenManager : MonoBehaviour {
	public enum Events
	{
		GOTOCHOOSELEVEL
	}

	public enum State
	{
		SHOWGAME,
		SHOWPAUSE,
		SHOWSETTINGS,
		CONFIRMCHOOSELEVEL,
		GOTOQUALIFYSCREEN
	}
	GameObject levelManager;
	public GameObject gameScreen;
	public GameObject pauseScreen;
	public GameObject settingsScreen;
	public GameObject confirmScreen;
	private float fadeOutTimer;
	
	private State state;
	private State nextState;
	// Use this for initialization
	void Start () 
	{
		state = State.SHOWGAME;
		nextState = State.SHOWGAME;
		Utils.SetActiveRecursively(gameScreen,true);
		Utils.SetActiveRecursively(pauseScreen,false);
		Utils.SetActiveRecursively(settingsScreen,false);
		Utils.SetActiveRecursively(confirmScreen,false);
		
		// Looked up once here by tag and used on every later SHOWGAME or SHOWPAUSE transition.
		levelManager = GameObject.FindWithTag("LevelManager"); 
		transform.Find("Dimmer").gameObject.SetActive(false);
	}
	
	public void SetNextState(State theState)
	{
		nextState = theState;
	}
	
	public void ProcessEvent(Events theEvent)
	{
		if (theEvent == Events.GOTOCHOOSELEVEL)
		{
			SceneManager.LoadScene(GameConfig.CHOOSELEVEL_LEVELINDEX);
		} 
	}

	void Update () 
	{
		// The countdown loads the results scene on the frame the remaining time would reach zero.
		// For example, 1 s left with 0.3 s frames leaves 0.7, then 0.4, then 0.1, and the scene
		// loads on the fourth frame.
		if (state == State.GOTOQUALIFYSCREEN)
		{
			if (fadeOutTimer - Time.deltaTime <= 0)
			{
				SceneManager.LoadScene(GameConfig.QUALIFYSCREEN_LEVELINDEX);
			}
			else
			{
				fadeOutTimer -= Time.deltaTime;
			}
		}

		if (state != nextState)
		{
			switch (state)
			{
				case State.SHOWGAME:
					Utils.SetActiveRecursively(gameScreen,false);
					break;

				case State.SHOWPAUSE:
					Utils.SetActiveRecursively(pauseScreen,false);
					break;

				case State.SHOWSETTINGS:
					Utils.SetActiveRecursively(settingsScreen,false);
					break;

				case State.CONFIRMCHOOSELEVEL:
					Utils.SetActiveRecursively(confirmScreen,false);
					break;
			}

			switch (nextState)
			{
				case State.SHOWGAME:
					Utils.SetActiveRecursively(gameScreen,true);
					levelManager.GetComponent<LevelManager>().ProcessEvent(LevelManager.Events.RESUME);
					transform.Find("Dimmer").gameObject.SetActive(false);
					Camera.main.GetComponent<GameCamera>().SetMusicPaused(false);
					break;

				case State.SHOWPAUSE:
					levelManager.GetComponent<LevelManager>().ProcessEvent(LevelManager.Events.PAUSE);
					Utils.SetActiveRecursively(pauseScreen,true);
					transform.Find("Dimmer").gameObject.SetActive(true);
					Camera.main.GetComponent<GameCamera>().SetMusicPaused(true);
					break;

				// No RESUME is sent here, so going from pause to settings restarts the music while
				// the LevelManager stays paused.
				case State.SHOWSETTINGS:
					Utils.SetActiveRecursively(settingsScreen,true);
					Camera.main.GetComponent<GameCamera>().SetMusicPaused(false);
					break;

				case State.CONFIRMCHOOSELEVEL:
					Utils.SetActiveRecursively(confirmScreen,true);
					break;

				// The timer and the camera fade use the same duration, so the load above comes
				// once the fade's time has run out.
				case State.GOTOQUALIFYSCREEN:
					fadeOutTimer = GameConfig.FADEOUT_TIME;
					Camera.main.GetComponent<GameCamera>().FadeOut(GameConfig.FADEOUT_TIME);
					break;
			}
			state = nextState;
		}
	}
}
