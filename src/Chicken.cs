using UnityEngine;

/// <summary>
/// Egg thrower; GENERATE makes a copy of the egg prefab at the chicken's position.
/// </summary>
public class Chicken : MonoBehaviour {
	public enum Events
	{
		GENERATE
	}

	public GameObject egg;

	public void ProcessEvent(Events theEvent)
	{
		if (theEvent == Events.GENERATE)
		{
			GameObject theEgg = (GameObject)Instantiate(egg);
			theEgg.transform.position = transform.position;
		}
	}
}
