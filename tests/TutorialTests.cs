/*
 * These tests drive a Tutorial component by sending it the event names its animation clip would
 * fire, each with an index, and then check the vases, hands, lines, message and egg that it
 * changes. Playback puts every part under one object and sends Start only after every field is
 * set. Further tests check that an index outside one to three changes nothing, that the clip's
 * time survives a disable, and that the tutorial scene's settings screen freezes time and releases
 * it on leaving or ending.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorial clip's events and the tutorial scene.
/// </summary>
public class TutorialTests : SceneTest {
	/// <summary>
	/// Each Tutorial field gets the named child of one object, so a test can reach every part
	/// through the returned component.
	/// </summary>
	static Tutorial Playback()
	{
		GameObject theObject = new GameObject("Tutorial");
		theObject.AddComponent<Animation>();
		Tutorial theTutorial = theObject.AddComponent<Tutorial>();

		// The template is tagged Egg and then destroyed, so after ThrowEgg the test expects
		// FindWithTag to return only the thrown clone.
		GameObject theEgg = new GameObject("Egg");
		theEgg.tag = "Egg";
		// A prefab is an asset, not an object of the scene.
		Object.Destroy(theEgg);
		theTutorial.chicken = Child(theObject, "Chicken").transform;
		// A y of 2 here is the height that TutorialPlayback expects the thrown egg to have.
		theTutorial.chicken.position = new Vector3(1, 2, 3);
		theTutorial.chicken.gameObject.AddComponent<Chicken>().egg = theEgg;

		theTutorial.message = Child(theObject, "Message").transform;
		Child(theTutorial.message.gameObject, "Text").AddComponent<MeshRenderer>().material = new Material();
		// With two textures, message index 2 selects the slot at array index 1.
		theTutorial.messageTexs = new Texture[] { new Texture(), new Texture() };
		// Vases and hands each get an Animation, so a test can ask whether "dump" or "touch" is
		// playing on one of them.
		theTutorial.vase1 = Animated<Vase>(theObject, "Vase1");
		theTutorial.vase2 = Animated<Vase>(theObject, "Vase2");
		theTutorial.vase3 = Animated<Vase>(theObject, "Vase3");
		theTutorial.hand1 = Animated<TutorialVase>(theObject, "Hand1");
		theTutorial.hand2 = Animated<TutorialVase>(theObject, "Hand2");
		theTutorial.hand3 = Animated<TutorialVase>(theObject, "Hand3");
		theTutorial.line1 = new Transform[] { Child(theObject, "Line1").transform };
		theTutorial.line2 = new Transform[] { Child(theObject, "Line2").transform };
		theTutorial.line3 = new Transform[] { Child(theObject, "Line3").transform };
		theObject.SendMessage("Start");
		return theTutorial;
	}

	/// <summary>
	/// T must have a parameterless constructor to satisfy the new() constraint; the caller gets a
	/// Transform because that is the type the Tutorial fields hold.
	/// </summary>
	static Transform Animated<T>(GameObject theParent, string theName) where T : Component, new()
	{
		GameObject theChild = Child(theParent, theName);
		theChild.AddComponent<Animation>();
		theChild.AddComponent<T>();
		return theChild.transform;
	}

	[Fact]
	public void TutorialPlayback()
	{
		Tutorial theTutorial = Playback();
		GameObject theObject = theTutorial.gameObject;
		// Start is expected to begin the "tutorial" clip at once.
		Assert.True(theTutorial.GetComponent<Animation>().IsPlaying("tutorial"));

		theObject.SendMessage("ThrowEgg");
		GameObject theEgg = GameObject.FindWithTag("Egg");
		Assert.Equal("Egg(Clone)", theEgg.name);
		Assert.Equal(2, theEgg.transform.position.y);

		theObject.SendMessage("DumpVase", 2);
		Assert.True(theTutorial.vase2.GetComponent<Animation>().IsPlaying("dump"));
		// Vase1 stays idle, which shows that only the vase with the given index dumps.
		Assert.False(theTutorial.vase1.GetComponent<Animation>().IsPlaying("dump"));

		// The clip's indices are 1-based: the last message shows the last texture.
		theObject.SendMessage("ShowMessage", 2);
		Assert.True(theTutorial.message.gameObject.activeSelf);
		Assert.Same(theTutorial.messageTexs[1], theTutorial.message.Find("Text").GetComponent<Renderer>().material.mainTexture);
		theObject.SendMessage("HideMessage");
		Assert.False(theTutorial.message.gameObject.activeSelf);

		// The line is hidden first and then shown again, so the test checks both directions of the
		// change.
		theObject.SendMessage("HideLine", 3);
		Assert.False(theTutorial.line3[0].gameObject.activeSelf);
		theObject.SendMessage("ShowLine", 3);
		Assert.True(theTutorial.line3[0].gameObject.activeSelf);

		theObject.SendMessage("HideTouch", 1);
		Assert.False(theTutorial.hand1.gameObject.activeSelf);
		theObject.SendMessage("ShowTouch", 1);
		Assert.True(theTutorial.hand1.gameObject.activeSelf);
		Assert.True(theTutorial.hand1.GetComponent<Animation>().IsPlaying("touch"));

		theObject.SendMessage("EndTutorial");
		// Scene() reads the active build index after EndTutorial has loaded the level chooser.
		Assert.Equal(GameConfig.CHOOSELEVEL_LEVELINDEX, Scene());
	}

	[Fact]
	public void AnIndexOutsideOneToThreeDoesNothing()
	{
		Tutorial theTutorial = Playback();
		foreach (string theEvent in new string[] { "DumpVase", "ShowLine", "HideLine", "ShowTouch", "HideTouch" })
		{
			// Index 4 goes to every indexed event, and each target must then stay as Start left
			// it.
			theTutorial.gameObject.SendMessage(theEvent, 4);
		}

		foreach (Transform theVase in new Transform[] { theTutorial.vase1, theTutorial.vase2, theTutorial.vase3 })
		{
			Assert.False(theVase.GetComponent<Animation>().IsPlaying("dump"));
		}
		foreach (Transform theHand in new Transform[] { theTutorial.hand1, theTutorial.hand2, theTutorial.hand3 })
		{
			Assert.True(theHand.gameObject.activeSelf);
			Assert.False(theHand.GetComponent<Animation>().IsPlaying("touch"));
		}
		Assert.True(theTutorial.line1[0].gameObject.activeSelf && theTutorial.line2[0].gameObject.activeSelf && theTutorial.line3[0].gameObject.activeSelf);
	}

	[Fact]
	public void TheClipGoesOnWhereItStoppedWhenEnabledAgain()
	{
		Tutorial theTutorial = Playback();
		AnimationState theClip = theTutorial.GetComponent<Animation>()["tutorial"];
		// The clip is moved to 2.5 seconds so that its restored position can be told apart from a
		// rewind to 0.
		theClip.time = 2.5f;

		theTutorial.gameObject.SetActive(false);
		// The engine rewinds the clip of a disabled object.
		theClip.time = 0;
		theTutorial.gameObject.SetActive(true);
		// Only a time saved on disable and written back on enable can bring 2.5 back after the
		// reset to 0.
		Assert.Equal(2.5f, theClip.time);
	}

	[Fact]
	public void TutorialSceneSettingsFreezeTimeUntilLeftOrUnloaded()
	{
		GameObject theManager = new GameObject("ScreenManager");
		TutorialScreenManager theScene = theManager.AddComponent<TutorialScreenManager>();
		GameObject theScreen = Child(theManager, "TutorialScreen");
		GameObject theSettings = Child(theManager, "SettingsScreen");
		GameObject theDimmer = Child(theManager, "Dimmer");
		theManager.SendMessage("Start");
		// Because the base constructor clears PlayerPrefs, a 1 here can only come from this Start.
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialShown", 0));
		AssertShown(theScreen, theDimmer);

		Switch(theScene, TutorialScreenManager.State.SHOWSETTINGS);
		AssertShown(theSettings, theScreen);
		Assert.True(theDimmer.activeSelf);
		// While settings are open, the dimmer stays visible and time is stopped at a scale of 0.
		Assert.Equal(0, Time.timeScale);
		Switch(theScene, TutorialScreenManager.State.SHOWSCREEN);
		AssertShown(theScreen, theSettings, theDimmer);
		Assert.Equal(1, Time.timeScale);

		Switch(theScene, TutorialScreenManager.State.SHOWSETTINGS);
		// Ending the tutorial while settings are open must still restore a time scale of 1 when it
		// leaves the scene.
		theScene.EndTutorial();
		Assert.Equal(GameConfig.CHOOSELEVEL_LEVELINDEX, Scene());
		Assert.Equal(1, Time.timeScale);
	}
}
