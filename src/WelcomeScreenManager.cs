/*
 * Toggles the welcome scene between the welcome panel and the settings panel. SetNextState records
 * the request, and Update hides the current panel and shows the requested one on the next frame.
 * ProcessEvent leaves for level select.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WelcomeScreenManager : MonoBehaviour {
	public enum Events
	{
		GOTOCHOOSELEVEL
	}

	public enum State
	{
		INITIAL,
		SHOWSCREEN,
		SHOWSETTINGS
	}
	#region Externals
	public GameObject welcomeScreen;
	public GameObject settingsScreen;
	#endregion
	
	#region Internals
	private State state;
	private State nextState;
	#endregion
	
	#region MonoBehaviour
	void Start () 
	{
		state = State.SHOWSCREEN;
		nextState = State.SHOWSCREEN;
		
		Utils.SetActiveRecursively(welcomeScreen,true);
		Utils.SetActiveRecursively(settingsScreen,false);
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
	
	void Update () { 
		// Hide and show happen in the same frame, so the two panels are never both visible. A
		// state with no panel, such as INITIAL, would hide the old one and show nothing.
		if (state != nextState)
		{
			if (state == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(welcomeScreen,false);
			}
			else if (state == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(settingsScreen,false);
			}
			
			if (nextState == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(welcomeScreen,true);
			}
			else if (nextState == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(settingsScreen,true);
			}
			state = nextState;
		}
	}
		
	#endregion
}
