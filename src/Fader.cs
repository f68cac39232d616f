/*
 * Plays named fade and dim clips on the attached Animation, setting playback speed from a duration
 * given in seconds.
 */
using UnityEngine;

public class Fader : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void FadeOut(float theTime = 1)
	{
		// Speed is 1/theTime, so theTime 2 gives speed 0.5 and the clip runs twice as long as its
		// authored length.
		GetComponent<Animation>()["fade-out"].speed = 1/theTime;
		GetComponent<Animation>().Play("fade-out");
	}

	public void FadeIn(float theTime = 1)
	{
		GetComponent<Animation>()["fade-in"].speed = 1/theTime;
		GetComponent<Animation>().Play("fade-in");
	}

	public void DimIn(float theTime = 0.5f)
	{
		GetComponent<Animation>()["dim-in"].speed = 1/theTime;
		GetComponent<Animation>().Play("dim-in");
	}

	public void DimOut(float theTime = 0.5f)
	{
		GetComponent<Animation>()["dim-out"].speed = 1/theTime;
		GetComponent<Animation>().Play("dim-out");
	}
	
}
