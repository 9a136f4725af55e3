/*
 * Drives the scene that Program builds with the same text commands the start reads, then checks
 * the camera, cubes, weather, fog, speech and message label through positions, angles, alpha and
 * text. Each test begins from a fresh scene with the clock at zero and the random generator seeded
 * the same way, and time moves only in whole frames of 1/60 second, so every expected value is
 * seconds times sixty frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the stand-in's scene, run one at a time.
public class SceneTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so BuildScene's Reset clears the shared scene, the
	/// waiting coroutines and the clock before every test.
	/// </summary>
	public SceneTests () { Program.BuildScene(); }

	static void Run (params string[] lines) { Array.ForEach(lines, Program.Run); }
	static Transform Find (string name) => GameObject.Find(name).transform;

	[Fact]
	public void SwipesMoveAndSpinTheCameraTheirWay () {
		Transform camera = Find("Camera");
		Run("Camera SetCamOffset UP", "frames 60");
		Assert.Equal(0, camera.position.x);
		Assert.Equal(5, camera.eulerAngles.y, 1e-3f);
		Run("Camera SetCamOffset LEFT", "frames 60");
		float turned = camera.eulerAngles.y;
		Assert.True(camera.position.x > .99f && turned < -40);
		Run("Camera SetCamOffset RIGHT", "Camera SetCamOffset RIGHT", "Camera SetCamOffset RIGHT", "frames 300");
		Assert.Equal(-1, camera.position.x, 1e-3f);
		Assert.True(camera.eulerAngles.y > turned + 300);
	}

	[Fact]
	public void SnowFollowsTheSeason () {
		// The expectation comes from the machine's clock, and the renderer is set to the opposite
		// state first, so the test passes only if the first frame sets it.
		bool winter = DateTime.Now.Month is 12 or 1;
		Renderer snow = GameObject.Find("Snow").renderer;
		snow.enabled = !winter;
		Run("frames 1");
		Assert.Equal(winter, snow.enabled);
	}

	[Theory]
	[InlineData("SetWeather", "Snow")]
	[InlineData("Bg", "Background")]
	public void MessagesShowAndHideTheirObjects (string method, string name) {
		Run("Camera " + method + " no");
		Assert.False(GameObject.Find(name).renderer.enabled);
		Run("Camera " + method + " yes");
		Assert.True(GameObject.Find(name).renderer.enabled);
	}

	[Fact]
	public void SetRotationStopsAndRestartsEveryCube () {
		Transform[] cubes = GameObject.FindGameObjectsWithTag("CubeTag").Select(o => o.transform).ToArray();
		Run("Camera SetRotation no", "frames 10");
		Assert.All(cubes, c => Assert.Equal(0, c.eulerAngles.y));
		Run("Camera SetRotation yes", "frames 10");
		Assert.All(cubes, c => Assert.True(c.eulerAngles.y < 0));
	}

	[Fact]
	public void TapSpeedsUpTheMiddleCubeAndItSlowsBack () {
		// The corner tap casts a ray along (-0.5, -0.5, 1) that misses all three cubes. The tap at
		// the centre of the 480 by 800 screen goes straight along +z from the camera at z -10 into
		// Cube2 at x 0.
		Run("Camera CheckUserTouch 0,0", "Camera CheckUserTouch 240,400");
		Transform cube = Find("Cube2");
		float fastest = 0, x = 0, y;
		for (int i = 0; i < 150; i++) {
			Run("frames 1");
			fastest = Math.Max(fastest, cube.eulerAngles.x - x);
			x = cube.eulerAngles.x;
		}
		// At 1/60 second a frame, a largest step of 100/60 degrees is a top rate of 100 degrees a
		// second.
		Assert.Equal(100 / 60f, fastest, 1e-3f);
		y = cube.eulerAngles.y;
		Run("frames 1");
		Assert.Equal(x, cube.eulerAngles.x);
		Assert.Equal(-10 / 60f, cube.eulerAngles.y - y, 1e-3f);
		Assert.Equal(0, Find("Cube1").eulerAngles.x + Find("Cube3").eulerAngles.x);
	}

	[Fact]
	public void RotateTurnsAtSpeedWhileEnabled () {
		Transform rotator = Find("Rotator");
		Run("frames 60");
		// Sixty frames make one second, so this is a turn of -10 degrees a second.
		Assert.Equal(-10, rotator.eulerAngles.y, 1e-3f);
		rotator.GetComponent<Rotate>().SetRotation(false);
		Run("frames 60");
		Assert.Equal(-10, rotator.eulerAngles.y, 1e-3f);
	}

	[Fact]
	public void FogCreepsWithTime () {
		Run("frames 150");
		// 150 frames make 2.5 seconds of clock time.
		Assert.Equal(2.5f, GameObject.Find("Fog").renderer.material.mainTextureOffset.x, 1e-3f);
	}

	[Fact]
	public void FigureGruntsFourToSixSecondsAndTheLabelFollows () {
		SpeechBubbles figure = GameObject.Find("Figure").GetComponent<SpeechBubbles>();
		GameObject label = GameObject.Find("Label");
		// The cap of 100000 frames ends the loop instead of hanging if the figure never speaks.
		for (int i = 0; i < 100000 && !figure.ShowLock; i++)
			Run("frames 1");
		Assert.Contains(figure.SayWhat, new[] { "UUNGH", "GUK", "HUNGH!", "HMMGG!", "GUHH", "HMMMMMMM" });
		Assert.Equal(figure.SayWhat, label.GetComponent<TextMesh>().text);
		// Both alphas start at 1, so a sum of 2 means the figure and its label are both fully
		// shown.
		Assert.Equal(2, figure.renderer.material.color.a + label.renderer.material.color.a);
		int frames = 0;
		for (; figure.ShowLock; frames++)
			Run("frames 1");
		// At sixty frames a second this allows four to six seconds, with one extra frame for the
		// frame in which ShowLock clears.
		Assert.InRange(frames, 4 * 60, 6 * 60 + 1);
		Run("frames 1");
		Assert.Equal(0, figure.renderer.material.color.a + label.renderer.material.color.a);
	}

	[Theory]
	[InlineData("hello", "hello")]
	[InlineData(2.5, "2.5")]
	public void MessageLabelShowsValues (object value, string text) {
		GameObject message = GameObject.Find("Message");
		message.SendMessage("ShowValue", value);
		Assert.Equal(text, message.GetComponent<TextMesh>().text);
	}
}
