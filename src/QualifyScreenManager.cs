/*
 * Runs the results scene's panels, the results screen, settings and an end-of-game panel, as a
 * state machine. SetNextState records a request and Update swaps panels a frame later. Start works
 * out the build index of the level just played, so ProcessEvent can replay it, load the index
 * after it, or return to level select.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QualifyScreenManager : MonoBehaviour {
	public enum Events
	{
		GOTONEXTLEVEL,
		REPEATLEVEL,
		GOTOCHOOSELEVEL
	}

	public enum State
	{
		SHOWSCREEN,
		SHOWSETTINGS,
		SHOWFINAL,
	}
	public GameObject settingsScreen;
	public GameObject qualifyScreen;

	private int levelPlayed;

	private State state;
	private State nextState;



	// Use this for initialization
	void Start () 
	{
		state = State.SHOWSCREEN;
		nextState = State.SHOWSCREEN;
		Utils.SetActiveRecursively(qualifyScreen,true);
		Utils.SetActiveRecursively(settingsScreen,false);
		Utils.SetActiveRecursively(transform.Find("PantallaFinJuego").gameObject,false);

		if (GameObject.FindWithTag("GameState") != null)
		{
			GameState theGameState = GameObject.FindWithTag("GameState").GetComponent<GameState>();
			// Turns the 1-based level number into its build index. GOTONEXTLEVEL just adds 1, so
			// it relies on levels sitting at consecutive indices. Without a GameState this stays
			// 0.
			levelPlayed = theGameState.lastLevelPlayed+GameConfig.FIRSTLEVEL_LEVELINDEX-1;
			
			// The end panel replaces the results screen when the last level was finished within
			// the broken-egg limit and its saved rating in PlayerPrefs is still below QUALIFY1.
			if (theGameState.lastLevelPlayed == GameConfig.NUMLEVELS && 
					PlayerPrefs.GetInt("Level"+GameConfig.NUMLEVELS.ToString(), GameConfig.LEVEL_STATE_LOCKED) < GameConfig.LEVEL_STATE_QUALIFY1 && 
					theGameState.brokenEggs <= theGameState.maxBroken)
			{
				//Final de juego
				state = State.SHOWFINAL;
				nextState = State.SHOWFINAL;
				Utils.SetActiveRecursively(qualifyScreen,false);
				Utils.SetActiveRecursively(settingsScreen,false);
				Utils.SetActiveRecursively(transform.Find("PantallaFinJuego").gameObject,true);
			}
		}
	}
	
	public void SetNextState(State theState)
	{
		nextState = theState;
	}
	
	public void ProcessEvent(Events theEvent)
	{
		if (theEvent == Events.GOTONEXTLEVEL)
		{
			SceneManager.LoadScene(levelPlayed+1);	
		}
		else if (theEvent == Events.REPEATLEVEL)
		{
			SceneManager.LoadScene(levelPlayed);	
		}
		else if (theEvent == Events.GOTOCHOOSELEVEL)
		{
			SceneManager.LoadScene(GameConfig.CHOOSELEVEL_LEVELINDEX);	
		}
	}
	
	void Update () {

		if (state != nextState)
		{
			if (state == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(qualifyScreen,false);
			}
			else if (state == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(settingsScreen,false);
			}
			else if (state == State.SHOWFINAL)
			{
				Utils.SetActiveRecursively(transform.Find("PantallaFinJuego").gameObject,false);
			}

			if (nextState == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(qualifyScreen,true);
			}
			else if (nextState == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(settingsScreen,true);
			}
			else if (nextState == State.SHOWFINAL)
			{
				Utils.SetActiveRecursively(transform.Find("PantallaFinJuego").gameObject,true);
			}

			state = nextState;
		}

	}
}
