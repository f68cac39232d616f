/*
 * Scores the finished level from the persistent GameState object and builds the results screen. It
 * turns eggs saved into a rating and saves it under "Level" plus the level number only when it
 * beats the stored value. On a pass it unlocks the next level, and it removes the next-level
 * button when no next level is playable. It then sets the window material, lights up to three
 * stars with staggered animations and starts success or fail music. Without a GameState it does
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QualifyScreen : MonoBehaviour {
	public Material windowSuccess;
	public Material windowFail;
	public AudioClip musicSuccess;
	public AudioClip musicFail;

	public Material starYes;
	public Material starNo;
	public string animationStarYes;
	public float animationStarOffset;
	// Use this for initialization
	void Start () 
	{
		if (GameObject.FindWithTag("GameState") == null)
		{
			return;	
		}

		GameState theGameState = GameObject.FindWithTag("GameState").GetComponent<GameState>();
		int currentQualify = PlayerPrefs.GetInt("Level"+theGameState.lastLevelPlayed.ToString(), GameConfig.LEVEL_STATE_LOCKED);
		// The rating starts at PLAYED. Within the broken limit, eggsSaved is tested against rising
		// thresholds and each match overwrites the last: maxBroken 10, brokenEggs 4 and thresholds
		// 3/5/7 give eggsSaved 6, so QUALIFY2.
		int thisQualify = GameConfig.LEVEL_STATE_PLAYED;

		if (theGameState.brokenEggs <= theGameState.maxBroken)
		{
			int eggsSaved = theGameState.maxBroken-theGameState.brokenEggs;
			if (eggsSaved >= theGameState.qualify1)
			{
				thisQualify = GameConfig.LEVEL_STATE_QUALIFY1;
			}
			if (eggsSaved >= theGameState.qualify2)
			{
				thisQualify = GameConfig.LEVEL_STATE_QUALIFY2;
			}
			if (eggsSaved >= theGameState.qualify3)
			{
				thisQualify = GameConfig.LEVEL_STATE_QUALIFY3;
			}
		}

		if (GameConfig.ENABLE_CHEATS && GameConfig.CHEAT_ALWAYS_QUALIFY)
		{
			thisQualify = GameConfig.LEVEL_STATE_QUALIFY3;
		}

		// This treats a higher LEVEL_STATE value as a better result, so a worse replay never
		// lowers the stored rating.
		if (thisQualify > currentQualify)
		{
			PlayerPrefs.SetInt("Level"+theGameState.lastLevelPlayed.ToString(), thisQualify);
		}

		// Activate next Level
		if (theGameState.lastLevelPlayed+1 <= GameConfig.NUMLEVELS && thisQualify >= GameConfig.LEVEL_STATE_QUALIFY1)
		{ 	
			// Only a still-locked next level is set to NEVERPLAYED, so any rating already saved
			// there is kept.
			if (PlayerPrefs.GetInt("Level"+(theGameState.lastLevelPlayed+1).ToString(), GameConfig.LEVEL_STATE_LOCKED) == GameConfig.LEVEL_STATE_LOCKED)
			{
				PlayerPrefs.SetInt("Level"+(theGameState.lastLevelPlayed+1).ToString(), GameConfig.LEVEL_STATE_NEVERPLAYED);
			}
		}

		// The button goes when this was the last level, or when the next level is still locked
		// after the unlock step above.
		if ((theGameState.lastLevelPlayed+1 > GameConfig.NUMLEVELS) || 
				(PlayerPrefs.GetInt("Level"+(theGameState.lastLevelPlayed+1).ToString(), GameConfig.LEVEL_STATE_LOCKED) == GameConfig.LEVEL_STATE_LOCKED))
		{
		Destroy(transform.Find("BotonSiguienteNivel").gameObject);
		}

		if (Debug.isDebugBuild)
		{
			transform.Find("Debug").GetComponent<Renderer>().enabled = true;
			transform.Find("Debug").GetComponent<TextMesh>().text =	"Brk:"+theGameState.brokenEggs.ToString()+
																	" Lft:"+(theGameState.maxBroken-theGameState.brokenEggs).ToString()+
																	" Q1:"+theGameState.qualify1.ToString()+
					  												" Q2:"+theGameState.qualify2.ToString()+
																	" Q3:"+theGameState.qualify3.ToString();     			
		}

		MeshRenderer theVentana = transform.Find("Ventana").GetComponent<MeshRenderer>();
		MeshRenderer theEstrella1 = transform.Find("Estrella1").GetComponent<MeshRenderer>();
		MeshRenderer theEstrella2 = transform.Find("Estrella2").GetComponent<MeshRenderer>();
		MeshRenderer theEstrella3 = transform.Find("Estrella3").GetComponent<MeshRenderer>();

		theVentana.material = windowFail;
		AudioClip theMusic = musicFail;

		if (thisQualify >= GameConfig.LEVEL_STATE_QUALIFY1)
		{
			theVentana.material = windowSuccess;
			theMusic = musicSuccess;
		}

		theEstrella1.material = starNo;
		theEstrella2.material = starNo;
		theEstrella3.material = starNo;

		if (thisQualify >= GameConfig.LEVEL_STATE_QUALIFY1)
		{
			theEstrella1.material = starYes;
			// Start offsets stagger the stars: star 1 starts furthest into the clip and star 3 at
			// zero, so an offset of 0.2 gives 0.4, 0.2 and 0.
			theEstrella1.GetComponent<Animation>()[animationStarYes].time = animationStarOffset*2;
			theEstrella1.GetComponent<Animation>().Play(animationStarYes);
		}

		if (thisQualify >= GameConfig.LEVEL_STATE_QUALIFY2)
		{
			theEstrella2.material = starYes;
			theEstrella2.GetComponent<Animation>()[animationStarYes].time = animationStarOffset;
			theEstrella2.GetComponent<Animation>().Play(animationStarYes);
		}

		if (thisQualify >= GameConfig.LEVEL_STATE_QUALIFY3)
		{
			theEstrella3.material = starYes;
			theEstrella3.GetComponent<Animation>()[animationStarYes].time = 0;
			theEstrella3.GetComponent<Animation>().Play(animationStarYes);
		}
		Camera.main.GetComponent<GameCamera>().PlayMusic(theMusic, 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
