using UnityEngine;

/// <summary>
/// Main camera helper: music on the camera's AudioSource and the fade of its Fader child.
/// </summary>
public class GameCamera : MonoBehaviour {
	public void PlayMusic(AudioClip theMusic, float theVolume)
	{
		AudioSource theAudio = GetComponent<AudioSource>();
		theAudio.clip = theMusic;
		theAudio.volume = theVolume;
		theAudio.Play();
	}

	public void SetMusicPaused(bool thePaused)
	{
		if (thePaused)
		{
			GetComponent<AudioSource>().Pause();
		}
		else
		{
			GetComponent<AudioSource>().UnPause();
		}
	}

	public void FadeOut(float theTime)
	{
		transform.Find("Fader").GetComponent<Fader>().FadeOut(theTime);
	}
}
