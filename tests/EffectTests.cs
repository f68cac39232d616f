/*
 * Checks the fader's clip speeds and where the screen anchor puts an object as the screen size
 * changes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The fader's clips and the corner anchor.
/// </summary>
public class EffectTests : SceneTest {
	[Fact]
	public void FadesAndDimsPlayAtTheInverseOfTheirTime()
	{
		GameObject theObject = new GameObject("Fader");
		Animation theAnimation = theObject.AddComponent<Animation>();
		Fader theFader = theObject.AddComponent<Fader>();

		// Speed is the inverse of the requested time: no argument gives 1, FadeIn(4) gives 0.25,
		// and both dims are expected at 2.
		theFader.FadeOut();
		Assert.True(theAnimation.IsPlaying("fade-out"));
		Assert.Equal(1, theAnimation["fade-out"].speed);
		theFader.FadeIn(4);
		Assert.True(theAnimation.IsPlaying("fade-in"));
		Assert.Equal(0.25f, theAnimation["fade-in"].speed);
		theFader.DimIn();
		Assert.True(theAnimation.IsPlaying("dim-in"));
		Assert.Equal(2, theAnimation["dim-in"].speed);
		theFader.DimOut();
		Assert.True(theAnimation.IsPlaying("dim-out"));
		Assert.Equal(2, theAnimation["dim-out"].speed);
	}

	[Fact]
	public void CornerAnchorFollowsTheScreen()
	{
		GameObject theCamera = ResultScene.MainCamera();
		theCamera.transform.position = new Vector3(0, 0, -10);
		Screen.width = 960;
		Screen.height = 640;
		GameObject theObject = new GameObject("Anchor");
		theObject.transform.position = new Vector3(0, 0, 3);
		theObject.AddComponent<AnchorToScreen>();
		GameObject theArt = Child(theObject, "Art");
		theArt.AddComponent<MeshRenderer>().bounds = new Bounds { center = new Vector3(0, 0, 3), extents = new Vector3(1, 0.5f, 0) };

		theObject.SendMessage("Start");
		theObject.SendMessage("Update");
		// At 960 by 640 the aspect is 1.5, so the top-right corner lies at x = 5 * 1.5 = 7.5 and y
		// = 5; the anchor is moved in by the art's extents (1, 0.5) and keeps its own z of 3.
		Assert.Equal(new Vector3(7.5f - 1, 5 - 0.5f, 3), theObject.transform.position);

		Screen.width = 640;
		theObject.SendMessage("Update");
		// At 640 wide the aspect is 1, so the corner's x drops to 5 and the next Update follows
		// it.
		Assert.Equal(new Vector3(5 - 1, 5 - 0.5f, 3), theObject.transform.position);
	}
}
