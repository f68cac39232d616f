/*
 * Switches the tutorial scene between the tutorial panel and a settings panel, both found as
 * children by name. SetNextState records the request and Update applies it a frame later. Opening
 * settings sets Time.timeScale to 0 and shows the Dimmer, and leaving restores 1. Start marks the
 * tutorial as shown in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialScreenManager : MonoBehaviour {
	public enum State
	{
		SHOWSETTINGS,
		SHOWSCREEN
	}
	#region Externals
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
		
		Utils.SetActiveRecursively(transform.Find("TutorialScreen").gameObject,true);
		Utils.SetActiveRecursively(transform.Find("Dimmer").gameObject,false);
		// Setting the pref here means the level-select scene stops asking the tutorial question
		// once this scene has run.
		PlayerPrefs.SetInt("TutorialShown",1);
	}
	
	// Update is called once per frame
	void Update () {
		if (state != nextState)
		{
			if (state == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(transform.Find("SettingsScreen").gameObject,false);
				Time.timeScale = 1;
				transform.Find("Dimmer").gameObject.SetActive(false);

			}
			else if (state == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(transform.Find("TutorialScreen").gameObject,false);
			}
			
			if (nextState == State.SHOWSETTINGS)
			{
				Utils.SetActiveRecursively(transform.Find("SettingsScreen").gameObject,true);
				Time.timeScale = 0;
				transform.Find("Dimmer").gameObject.SetActive(true);
			}
			else if (nextState == State.SHOWSCREEN)
			{
				Utils.SetActiveRecursively(transform.Find("TutorialScreen").gameObject,true);
			}
			state = nextState;
		}
		
	}
	#endregion
	
	#region Externalized Functionality
	public void SetNextState(State theState)
	{
		nextState = theState;
	}
	
	public void EndTutorial()
	{
		SceneManager.LoadScene(GameConfig.CHOOSELEVEL_LEVELINDEX);
	}

	/// <summary>
	/// Time.timeScale is global and survives scene loads, so restoring it here keeps a load from
	/// the settings panel from leaving the next scene frozen.
	/// </summary>
	public void OnDestroy() 
	{
		Time.timeScale = 1;	
	}
	#endregion
	
	#region Internal Functionality
	#endregion
}
