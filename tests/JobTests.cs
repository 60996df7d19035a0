/*
 * Drives the game end to end through the host: each test builds a scene with Program.Start,
 * advances the 60-frames-per-second clock with Program.RunTo or Engine.Frame, feeds input lines
 * through Program.Do, then reads state by tag and name lookups. The engine, input and scene are
 * static, so every test begins with Program.Start, which unloads everything and sets the frame
 * count back to zero. The lookup properties search again on each call because a scene load
 * destroys and rebuilds the objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of the game, through the scenes that the host builds, with its frames and input.
/// The host's level spawns 1D items at song times 2, 5, 8, 11, 14, 17 and 19.
/// </summary>
public class JobTests
{
	static MainBody Body
	{
		get { return GameObject.FindGameObjectWithTag("Player").GetComponent<MainBody>(); }
	}

	static GameObject Controller
	{
		get { return GameObject.FindGameObjectWithTag("GameController"); }
	}

	static Transform Cam
	{
		get { return GameObject.FindGameObjectWithTag("MainCamera").transform; }
	}

	static StuffOneD[] Items(string prefab)
	{
		// Object.Instantiate names each copy after its prefab plus "(Clone)", and
		// FindObjectsOfType lists only active objects in scene order, so the newest copy comes
		// last.
		return Object.FindObjectsOfType<StuffOneD>().Where(item => item.name == prefab + "(Clone)").ToArray();
	}

	static void Do(params string[] lines)
	{
		// Fails with the line as its message when Program.Do can't read it, such as an unknown
		// word or a button name no active object has.
		foreach(string line in lines)
			Assert.True(Program.Do(line), line);
	}

	/// <summary>
	/// Runs frames until the next item of that prefab spawns, for at most 10 seconds.
	/// </summary>
	static StuffOneD NextItem(string prefab)
	{
		StuffOneD last = Items(prefab).LastOrDefault();
		// 600 frames at 1/60 s make the 10-second cap; comparing references spots a new last item
		// because new objects are appended to the scene list.
		for(int i = 0; i < 600 && Items(prefab).LastOrDefault() == last; i++)
			Engine.Frame();
		Assert.NotEqual(last, Items(prefab).LastOrDefault());
		return Items(prefab).Last();
	}

	static float Ahead(StuffOneD item)
	{
		return item.transform.position.x - Body.transform.position.x;
	}

	/// <summary>
	/// How far the body moves in one second.
	/// </summary>
	static float Speed()
	{
		float x = Body.transform.position.x;
		Program.RunTo(Time.time + 1);
		return Body.transform.position.x - x;
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// The 0.01 tolerance applies to the whole distance, not to each axis.
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	[Theory]
	[InlineData("salt", "OriginSalt")]
	[InlineData("scheol", "OriginScheol")]
	public void MenuButtonLoadsItsLevelAndFadesTheMaskIn(string button, string level)
	{
		Program.Start("Initial");
		// Do runs frames up to 0.5 s and then invokes the button's listeners at once, so the mask
		// is read before any further frame.
		Do("0.5 button " + button);
		Assert.True(GameObject.Find("Mask").GetComponent<Image>().color.a > 0);
		// A scene named to LoadSceneAsync is built only at the end of a frame, so the scene check
		// needs frames after the click.
		Program.RunTo(0.6f);
		Assert.Equal(level, Program.scene);
		Assert.Equal(level, Controller.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void LevelFlowsFromOneDToTwoDToThreeDThenFinishes()
	{
		Program.Start("OriginSalt");
		// Each pair of RunTo targets brackets a switch: 20.9 and 23 for 1D to 2D, 67.9 and 70.1
		// for 2D to 3D, 121.9 and 122.1 for the finish screen.
		Program.RunTo(20.9f);
		Assert.True(Controller.GetComponent<AudioSource>().isPlaying);
		Assert.False(Body.sphere.GetComponent<TrailRenderer>().enabled);
		Assert.Empty(Items("Stuff_2"));
		Program.RunTo(23);
		Assert.True(Body.sphere.GetComponent<TrailRenderer>().enabled);
		Assert.NotEmpty(Items("Stuff_2"));
		Program.RunTo(67.9f);
		Assert.True(Cam.GetComponent<Camera>().orthographic);
		Assert.Empty(Items("Stuff_3"));
		Program.RunTo(70.1f);
		Assert.False(Cam.GetComponent<Camera>().orthographic);
		Assert.NotEmpty(Items("Stuff_3"));
		Program.RunTo(121.9f);
		Assert.Null(GameObject.Find("Count"));
		Program.RunTo(122.1f);
		Assert.NotNull(GameObject.Find("Count"));
	}

	[Fact]
	public void OneDClickShowsTheSphereWhichCatchesAnItem()
	{
		Program.Start("OriginSalt");
		Program.RunTo(1);
		// The third argument is the number of decimal places compared.
		Assert.Equal(5, Speed(), 2);
		StuffOneD item = NextItem("Stuff_1");
		Assert.Equal(18, Ahead(item), 2);
		// A click holds the button for one frame only, because Input.EndFrame clears held when
		// clicked was set.
		Do("5.3 click");
		Program.RunTo(5.35f);
		Assert.True(Body.sphere.gameObject.activeSelf);
		Assert.Equal("click", Body.halo.GetComponent<SpriteRenderer>().sprite.name);
		Program.RunTo(5.9f);
		Assert.False(item);
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
		Assert.Equal(1, Controller.GetComponent<GameManager>().GetScore());
		Assert.False(Body.sphere.gameObject.activeSelf);
		Assert.Equal("normal", Body.halo.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void OneDClickWhileTheSphereShowsIsIgnored()
	{
		Program.Start("OriginSalt");
		Do("1 click", "1.3 click", "1.6 click");
		Program.RunTo(1.9f);
		Assert.True(Body.sphere.gameObject.activeSelf);
	}

	[Fact]
	public void OneDMissedItemScoresNothingAndGoesAfterTenSecondsAndLeftoversLoseTheirColliders()
	{
		Program.Start("OriginSalt");
		Program.RunTo(2.1f);
		// Single also fails if more than one 1D item exists by 2.1 s.
		StuffOneD item = Items("Stuff_1").Single();
		Program.RunTo(11.9f);
		Assert.True(item);
		Program.RunTo(12.1f);
		Assert.False(item);
		Assert.Equal(0, Controller.GetComponent<GameManager>().GetScore());
		Program.RunTo(21.1f);
		Assert.NotEmpty(Items("Stuff_1"));
		Assert.All(Items("Stuff_1"), left => Assert.False(left.GetComponent<Collider>().enabled));
	}

	[Fact]
	public void EmptySpawnTimesSpawnNothing()
	{
		Program.Start("OriginSalt");
		// Replaced before the first frame, so the Generator's Awake and Start already see the
		// empty array.
		GameObject.Find("Generator").GetComponent<Generator>().stuffSpawnTime = new float[0];
		Program.RunTo(20);
		Assert.Empty(Items("Stuff_1"));
	}

	[Fact]
	public void HandOverEasesTheSphereOutWithItsTrailThenTwoDHoldWidensTheOrbit()
	{
		Program.Start("OriginSalt");
		Program.RunTo(21.5f);
		Assert.True(Body.sphere.GetComponent<TrailRenderer>().enabled);
		Assert.InRange(Body.sphere.localPosition.z, 0.01f, 0.19f);
		Program.RunTo(25.1f);
		Assert.True(Body.sphere.gameObject.activeSelf);
		Assert.Equal(7, Speed(), 2);
		Do("26.5 hold");
		Program.RunTo(27.5f);
		Assert.Equal(2.2f, Body.sphere.localPosition.z, 2);
		StuffOneD item = NextItem("Stuff_2");
		Assert.Equal(15, Ahead(item), 2);
		Assert.Contains(item.transform.position.y, new float[] { -4, -3, -2, -1, 0, 1, 2, 3 });
	}

	[Fact]
	public void TwoDRadiusStaysWithinMinAndMaxRadius()
	{
		Program.Start("OriginSalt");
		Do("26 hold");
		Program.RunTo(30);
		// Exact equality holds because the clamp returns the bound itself.
		Assert.Equal(Body.maxRadius, Body.sphere.localPosition.z);
		Do("30 release");
		Program.RunTo(34);
		Assert.Equal(Body.minRadius, Body.sphere.localPosition.z);
	}

	[Fact]
	public void ThreeDShowsTheBigSphereAndItemsLeftFromTwoDNoLongerScore()
	{
		Program.Start("OriginSalt");
		Program.RunTo(68.1f);
		Assert.False(Cam.GetComponent<Camera>().orthographic);
		Assert.True(Body.sphere.gameObject.activeSelf);
		Assert.True(Body.sphere.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(1, Body.sphere.GetComponent<SphereCollider>().radius);
		Assert.NotEmpty(Items("Stuff_2"));
		Assert.All(Items("Stuff_2"), left => Assert.False(left.GetComponent<Collider>().enabled));
		Assert.Equal(15, Speed(), 2);
		Assert.Equal(80, Ahead(NextItem("Stuff_3")), 2);
	}

	[Fact]
	public void CameraFollowsTheBodyAtItsOffsetsAndEasesToTheThreeDPose()
	{
		Program.Start("OriginSalt");
		Program.RunTo(10);
		Near(Body.transform.position + new Vector3(0, 0, -10), Cam.position);
		// Turning the forward axis (0, 0, 1) and getting it back unchanged means the camera has no
		// turn in 1D.
		Near(new Vector3(0, 0, 1), Cam.rotation * new Vector3(0, 0, 1));
		Program.RunTo(71);
		Near(Body.transform.position + new Vector3(-16.6f, 3.25f, -2.8f), Cam.position);
		Near(new Vector3(0.962f, -0.234f, 0.137f), Cam.rotation * new Vector3(0, 0, 1));
	}

	[Theory]
	[InlineData("btnSalt", "OriginScheol", "OriginSalt")]
	[InlineData("btnScheol", "OriginSalt", "OriginScheol")]
	public void HudShowsSongTimeThenFinishShowsScoreAndButtonsThatLoadALevel(string button, string from, string level)
	{
		Program.Start(from);
		Program.RunTo(10);
		// Text written during a frame saw Time.time before Engine.Frame advanced the frame count,
		// so after RunTo it lags by one deltaTime.
		Assert.Equal(Time.time - Time.deltaTime, float.Parse(GameObject.Find("BgmTime").GetComponent<Text>().text), 3);
		GameManager manager = Controller.GetComponent<GameManager>();
		Program.RunTo(121.99f);
		Assert.Null(GameObject.Find("Count"));
		Assert.Null(GameObject.Find(button));
		int score = manager.GetScore();
		Assert.True(score > 0);
		Program.RunTo(122.1f);
		// A catch in the frames after Finish may still raise the score.
		Assert.InRange(int.Parse(GameObject.Find("Count").GetComponent<Text>().text), score, manager.GetScore());
		Do("122.1 button " + button);
		Assert.True(GameObject.Find("Mask").GetComponent<Image>().color.a > 0);
		Program.RunTo(122.2f);
		Assert.Equal(level, Program.scene);
	}

	[Fact]
	public void DebugKeysJumpCameraBodyAndSpawnerToThatDimension()
	{
		Program.Start("OriginSalt");
		// Program.Do maps "key 3" to Alpha1 plus two, and the press lasts one frame.
		Do("1 key 3");
		Program.RunTo(1.1f);
		Assert.False(Cam.GetComponent<Camera>().orthographic);
		Assert.Equal(1, Body.sphere.GetComponent<SphereCollider>().radius);
		NextItem("Stuff_3");
		Do("4 key 2");
		Program.RunTo(4.1f);
		Assert.All(Items("Stuff_3"), left => Assert.False(left.GetComponent<Collider>().enabled));
		Assert.Equal(7, Speed(), 2);
		NextItem("Stuff_2");
		Do("7 key 1");
		Program.RunTo(7.1f);
		Assert.False(Body.sphere.gameObject.activeSelf);
		NextItem("Stuff_1");
		// NextItem returns after the frame that spawned the item; that frame ran at Time.time
		// minus deltaTime, which must be 9 s.
		Assert.Equal(9, Time.time - Time.deltaTime, 2);
	}

	[Fact]
	public void StartGameCheckorStartsTheGameOnTheNextClick()
	{
		Program.Start("OriginSalt");
		GameManager manager = Controller.GetComponent<GameManager>();
		Program.RunTo(5);
		// Called outside any frame; the song time must then read 6 at 6 s and 0.5 half a second
		// after the click, so the click restarts it.
		manager.StartGameCheckor();
		Program.RunTo(6);
		Assert.Equal(6, manager.GetBGMTime(), 2);
		Do("6 click");
		Program.RunTo(6.5f);
		Assert.Equal(0.5f, manager.GetBGMTime(), 2);
	}
}
