/*
 * Hosts the scripted tutorial. Start plays the "tutorial" clip on this object's Animation, and the
 * public methods throw an egg from the chicken, tip a vase, and show or hide the message, guide
 * lines and touch hands. Methods that take an index accept only 1 to 3, picking one of three
 * vases, line groups or hands; any other value does nothing. OnDisable and OnEnable carry the
 * clip's playback time across the object being switched off and on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour 
{
	public Transform chicken;
	public Transform vase1;
	public Transform vase2;
	public Transform vase3;
	public Transform message;
	public Texture[] messageTexs;
	public Transform[] line1;
	public Transform[] line2;
	public Transform[] line3;
	public Transform hand1;
	public Transform hand2;
	public Transform hand3;
	private float animationTime;
	// Use this for initialization
	void Start () {
		GetComponent<Animation>().Play("tutorial");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void EndTutorial()
	{
		SceneManager.LoadScene(GameConfig.CHOOSELEVEL_LEVELINDEX);
	}

	public void ThrowEgg()
	{
		chicken.GetComponent<Chicken>().ProcessEvent(Chicken.Events.GENERATE);
	}

	/// <summary>
	/// Sends TUTORIAL_TOUCH_ENDED to the chosen vase.
	/// </summary>
	public void DumpVase(int index)
	{
		if (index == 1)
		{
			vase1.GetComponent<Vase>().ProcessEvent(Vase.Events.TUTORIAL_TOUCH_ENDED);
		}
		else if(index == 2)
		{
			vase2.GetComponent<Vase>().ProcessEvent(Vase.Events.TUTORIAL_TOUCH_ENDED);
		}
		else if(index == 3)
		{
			vase3.GetComponent<Vase>().ProcessEvent(Vase.Events.TUTORIAL_TOUCH_ENDED);
		}
	}

	public void ShowMessage(int index)
	{
		Utils.SetActiveRecursively(message.gameObject, true);
		// The clip's message index is 1-based, like the others; messageTexs is 0-based.
		message.Find("Text").GetComponent<Renderer>().material.mainTexture = messageTexs[index - 1];
	}

	public void HideMessage()
	{
		Utils.SetActiveRecursively(message.gameObject, false);
	}

	public void ShowLine(int index)
	{
		if (index == 1)
		{
			SetActive(line1, true);
		} 
		else if(index == 2)
		{
			SetActive(line2, true);
		}
		else if(index == 3)
		{
			SetActive(line3, true);
		}
	}
	public void HideLine(int index)
	{
		if (index == 1)
		{
			SetActive(line1, false);
		} 
		else if(index == 2)
		{
			SetActive(line2, false);
		}
		else if(index == 3)
		{
			SetActive(line3, false);
		}
	}
	/// <summary>
	/// Showing both activates the hand's hierarchy and calls Show(true) on its TutorialVase.
	/// HideTouch only deactivates it and makes no matching Show call.
	/// </summary>
	public void ShowTouch(int index)
	{
		if (index == 1)
		{
			Utils.SetActiveRecursively(hand1.gameObject, true);
			hand1.GetComponent<TutorialVase>().Show(true);
		} 
		else if(index == 2)
		{
			Utils.SetActiveRecursively(hand2.gameObject, true);
			hand2.GetComponent<TutorialVase>().Show(true);
		}
		else if(index == 3)
		{
			Utils.SetActiveRecursively(hand3.gameObject, true);
			hand3.GetComponent<TutorialVase>().Show(true);
		}
	}
	public void HideTouch(int index)
	{
		if (index == 1)
		{
			Utils.SetActiveRecursively(hand1.gameObject, false);
		} 
		else if(index == 2)
		{
			Utils.SetActiveRecursively(hand2.gameObject, false);
		}
		else if(index == 3)
		{
			Utils.SetActiveRecursively(hand3.gameObject, false);
		}
	}

	/// <summary>
	/// Toggles only each element's own GameObject with SetActive, unlike the recursive helper used
	/// for the message and hands.
	/// </summary>
	private void SetActive(Transform[] vector, bool theValue)
	{
		for(int i = 0; i < vector.Length; i++)
		{
			vector[i].gameObject.SetActive(theValue);
		}
	}

    /// <summary>
    /// The clip time saved here is written back in OnEnable, so the tutorial resumes from this
    /// point when the object is enabled again.
    /// </summary>
    void OnDisable()
    {
        animationTime = GetComponent<Animation>()["tutorial"].time;
    }

    void OnEnable()
    {
        GetComponent<Animation>()["tutorial"].time = animationTime;
    }
}
