using UnityEngine;

/// <summary>
/// Removes its object after lifetime seconds of unpaused play.
/// </summary>
public class StartMessage : MonoBehaviour {
	public float lifetime = 2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Frames spent paused do not count toward the lifetime.
		if (LevelManager.paused)
		{
			return;
		}

		if (lifetime-Time.deltaTime <= 0)
		{
			Destroy(gameObject);
		}
		else
		{
			lifetime -= Time.deltaTime;
		}
	}
}
