using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>One test a job, through the scenes that the start builds, with frames run as it runs them.</summary>
public class GameTests {

	public GameTests () {
		Scenes.Register ();
	}

	static void Load (string scene) {
		SceneManager.LoadSceneAsync (scene);
		Engine.Step (Scenes.frameTime);
	}

	static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds / Scenes.frameTime); i++) {
			Engine.Step (Scenes.frameTime);
		}
	}

	static T Find<T> () {
		return Engine.FindAll<T> ().First ();
	}

	[Fact]
	public void BannerAdIsAskedForAtTheTopWhenTheGameStarts () {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Load ("Game");
		Assert.Contains ("SmartBanner at Top for ca-app-pub-", output.ToString ());
	}

	[Fact]
	public void RoadPanelsScrollDownAndOnlyTheLooperSendsOneUp () {
		Load ("Game");
		Transform[] panels = Engine.FindAll<BackGround> ().Select (b => b.transform).ToArray ();
		// Not yet touching BGLooper, whose top is at -10; one frame down, it is.
		panels [0].position = new Vector3 (0, -4.78f, 0);
		Run (0.04f);
		Assert.Equal (-4.78f - 0.08f + 40, panels [0].position.y, 3);
		// Each panel touches the next from the start; they only scroll.
		Assert.Equal (30 - 0.12f, panels [3].position.y, 3);
	}
}
