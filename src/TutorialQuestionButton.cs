using UnityEngine;

/// <summary>
/// Touch handler for the tutorial prompt; the yes flag picks whether touching loads the tutorial
/// scene or returns to the level list.
/// </summary>
public class TutorialQuestionButton : MonoBehaviour {
	public bool yes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTouchBegan()
	{
		// Assumes an object tagged ScreenManager carrying ChooseLevelManager exists in the scene.
		ChooseLevelManager theChooseLevelManager = GameObject.FindWithTag("ScreenManager").GetComponent<ChooseLevelManager>();
		
		if (yes)
		{
			theChooseLevelManager.GotoTutorial();
		}
		else
		{
			theChooseLevelManager.SetNextState(ChooseLevelManager.State.SHOWSCREEN);
		}
	}
}
