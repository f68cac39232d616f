/*
 * Runs the level-select scene as a small state machine that keeps one of four panels active: the
 * level list, settings, reset confirmation or the tutorial question. Other scripts ask for a panel
 * through SetNextState. On the next frame Update hides the current state's panel and shows the
 * requested one. Start can open the tutorial question on a first run, and the Goto methods leave
 * the scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseLevelManager : MonoBehaviour {
	public enum State
	{
		SHOWSETTINGS,
		SHOWSCREEN,
		CONFIRMRESET,
		DORESET,
		TUTORIAL_QUESTION,
	}
	public GameObject chooseLevelScreen;
	public GameObject settingsScreen;
	public GameObject confirmResetScreen;

	private State state;
	private State nextState;
	// Use this for initialization
	void Start () 
	{
		state = State.SHOWSCREEN;
		nextState = State.SHOWSCREEN;

		Utils.SetActiveRecursively(settingsScreen,false);
		Utils.SetActiveRecursively(chooseLevelScreen,true);
		Utils.SetActiveRecursively(confirmResetScreen,false);
		Utils.SetActiveRecursively(transform.Find("TutorialQuestion").gameObject, false);

		bool resetDone = false;
		GameObject gameState = GameObject.FindWithTag("GameState");
		
		if (gameState != null)
		{
			if (gameState.GetComponent<GameState>().resetDone)
			{
				resetDone = true;
			}
		}
		
		// The question appears only while the "TutorialShown" pref is still 0 and GameState
		// reports no reset. The pref is set to 1 at once, so the question is asked a single time.
		if (PlayerPrefs.GetInt("TutorialShown", 0) == 0 && resetDone == false)
		{
			state = State.TUTORIAL_QUESTION;
			nextState = State.TUTORIAL_QUESTION;

			Utils.SetActiveRecursively(settingsScreen,false);
			Utils.SetActiveRecursively(chooseLevelScreen,false);
			Utils.SetActiveRecursively(confirmResetScreen,false);
			Utils.SetActiveRecursively(transform.Find("TutorialQuestion").gameObject, true);

			PlayerPrefs.SetInt("TutorialShown",1);
		}
	}
	
	public void SetNextState(State theState)
	{
		nextState = theState;
	}

	
	public void GotoLevel(int level)
	{
		// Level numbers are 1-based: level 1 loads FIRSTLEVEL_LEVELINDEX, and level 3 loads
		// FIRSTLEVEL_LEVELINDEX + 2.
		SceneManager.LoadScene(level+GameConfig.FIRSTLEVEL_LEVELINDEX-1);	
	}
	
	public void GotoTutorial()
	{
		SceneManager.LoadScene(GameConfig.TUTORIAL_LEVELINDEX);	
	}
	
	public void GotoCredits()
	{
		SceneManager.LoadScene(GameConfig.CREDITS_LEVELINDEX);	
	}

	void Update () 
	{
		// DORESET has no panel, so entering it only hides the old one. On the following frame the
		// reset runs and SHOWSCREEN is requested, and the transition below shows the level list in
		// that same pass.
		if (state == State.DORESET)
		{
			GameObject gameState = GameObject.FindWithTag("GameState");
			
			if (gameState != null)
			{
				gameState.GetComponent<GameState>().DoReset();
			}
			
			SetNextState(State.SHOWSCREEN);
		}

		if (state != nextState)
		{
			if (state == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(chooseLevelScreen,false);
			}
			else if (state == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(settingsScreen,false);
			}
			else if (state == State.CONFIRMRESET)
			{
				Utils.SetActiveRecursively(confirmResetScreen,false);
			}
			else if (state == State.TUTORIAL_QUESTION)
			{
				Utils.SetActiveRecursively(transform.Find("TutorialQuestion").gameObject, false);
			}

			if (nextState == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(chooseLevelScreen,true);
			}
			else if (nextState == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(settingsScreen,true);
			}
			else if (nextState == State.CONFIRMRESET)
			{
				Utils.SetActiveRecursively(confirmResetScreen,true);
			}
			else if (nextState == State.TUTORIAL_QUESTION)
			{
				Utils.SetActiveRecursively(transform.Find("TutorialQuestion").gameObject, true);
			}

			state = nextState;
		}
	}
}
