using UnityEngine;

/// <summary>
/// Plays the ending music through the main camera's GameCamera.
/// </summary>
public class FinalScreen : MonoBehaviour {
	public AudioClip music;
	// Use this for initialization
	void Start () {
		Camera.main.GetComponent<GameCamera>().PlayMusic(music, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
