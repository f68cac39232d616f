/*
 * Switches the credits scene between the credits panel and the settings panel, finding both as
 * children by name. SetNextState records the request, Update applies it a frame later by hiding
 * the old panel and showing the new one, and EndCredits returns to level select.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsScreenManager : MonoBehaviour {
	public enum State
	{
		SHOWSETTINGS,
		SHOWSCREEN
	}

	private State state;
	private State nextState;
	// Use this for initialization
	void Start () 
	{
		state = State.SHOWSCREEN;
		nextState = State.SHOWSCREEN;
		// Only the credits panel is set here, so the settings panel starts however the scene left
		// it.
		Utils.SetActiveRecursively(transform.Find("CreditsScreen").gameObject, true);

	}
	
	// Update is called once per frame
	void Update () {
		if (state != nextState)
		{
			if (state == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(transform.Find("SettingsScreen").gameObject,false);
			}
			else if (state == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(transform.Find("CreditsScreen").gameObject,false);
			}

			if (nextState == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(transform.Find("SettingsScreen").gameObject,true);
			}
			else if (nextState == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(transform.Find("CreditsScreen").gameObject,true);
			}
			state = nextState;
		}

	}
	
	public void SetNextState(State theState)
	{
		nextState = theState;
	}
	
	public void EndCredits()
	{
		SceneManager.LoadScene(GameConfig.CHOOSELEVEL_LEVELINDEX);
	}
}
