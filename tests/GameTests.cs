/*
 * Checks the game through the scenes that Scenes builds, stepping the engine at Scenes.frameTime
 * as Program does. Load asks for a scene and takes the one Step that builds it and starts its
 * behaviours. Run steps for a given time, and Tap clicks the first button and steps once. The
 * engine keeps its state in static fields, so each test begins by loading a scene, which clears
 * the objects, coroutines and overlaps.
 */
using System;
using System.Collections.Generic;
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
		// Rounding turns the duration into whole frames even when the float quotient falls just
		// short, so 1.9 seconds is 95 steps.
		for (int i = 0; i < Math.Round (seconds / Scenes.frameTime); i++) {
			Engine.Step (Scenes.frameTime);
		}
	}

	static void Tap () {
		Find<Button> ().onClick.Invoke ();
		Engine.Step (Scenes.frameTime);
	}

	static T Find<T> () {
		return Engine.FindAll<T> ().First ();
	}

	[Fact]
	public void BannerAdIsAskedForAtTheTopWhenTheGameStarts () {
		StringWriter output = new StringWriter ();
		// Output stays redirected and catches what the banner prints during the Step that builds
		// Game.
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
		// The expected values mean 0.04 down per frame: two frames for panels[0], which was moved
		// after Load, and three for panels[3], counting Load's step.
		Run (0.04f);
		Assert.Equal (-4.78f - 0.08f + 40, panels [0].position.y, 3);
		// Each panel touches the next from the start; they only scroll.
		Assert.Equal (30 - 0.12f, panels [3].position.y, 3);
	}

	[Fact]
	public void WavesComeInAtTheSpawnLineEachLevelFaster () {
		Load ("Game");
		GameManagers gameManagers = Find<GameManagers> ();
		// Without our car, no crash can end the game while the waves are counted.
		MonoBehaviour.Destroy (Find<OurCarMovement> ().gameObject);
		Run (1.9f);
		Assert.Empty (Engine.FindAll<ObjectMoveMent> ());
		Dictionary<ObjectMoveMent, float> levels = new Dictionary<ObjectMoveMent, float> ();
		// Runs for up to 500 frames and stops once level 3 is reached, noting each new car's spawn
		// line, x range and level.
		for (int frame = 0; frame < 500 && GameManagers.level < 3; frame++) {
			Engine.Step (Scenes.frameTime);
			foreach (ObjectMoveMent car in Engine.FindAll<ObjectMoveMent> ().Where (c => !levels.ContainsKey (c))) {
				Assert.Equal (gameManagers.spawnValue.y, car.transform.position.y);
				Assert.InRange (car.transform.position.x, -gameManagers.spawnValue.x, gameManagers.spawnValue.x);
				Assert.StartsWith ("Car", car.name);
				levels [car] = GameManagers.level;
			}
		}
		Engine.Step (Scenes.frameTime);
		// Three cars come in each wave, matching hazardCount 3, and the level is one higher each
		// wave. The loop ends as the first level-3 car appears.
		Assert.Equal (new float[] { 1, 1, 1, 2, 2, 2, 3 }, levels.Values);
		foreach (ObjectMoveMent car in levels.Keys) {
			Assert.Equal (-car.speed * levels [car], car.GetComponent<Rigidbody> ().velocity.y);
		}
	}

	[Fact]
	public void ACarLeavingTheBoundaryIsDestroyedAndScored () {
		Load ("Game");
		GameManagers gameManagers = Find<GameManagers> ();
		// Falling at speed 4 from y -3, car1 leaves the boundary (bottom at -4) once its centre
		// passes -5, about 0.5 s in.
		GameObject car = MonoBehaviour.Instantiate (gameManagers.car1, new Vector3 (-5, -3, 0), Quaternion.identity);
		Run (1);
		Assert.DoesNotContain (car, Engine.objects);
		Assert.Equal ("1", gameManagers.txtCurrentScore.text);
	}

	[Fact]
	public void ACarTouchingOursEndsTheGameButTheBoundaryDoesNot () {
		Load ("Game");
		Run (0.1f);
		Assert.False (GameManagers.isGameOver);
		GameObject ourCar = Find<OurCarMovement> ().gameObject;
		// Holding MoveLeft during the crash checks that the crash lets the button go.
		Find<MoveLeft> ().OnPointerDown (null);
		// Placed on our car, car2 overlaps it at the next Step, which reports the meeting.
		MonoBehaviour.Instantiate (Find<GameManagers> ().car2, ourCar.transform.position, Quaternion.identity);
		Run (0.04f);
		Assert.True (GameManagers.isGameOver);
		Assert.Contains (Engine.objects, o => o.name == "Explosion");
		Assert.DoesNotContain (ourCar, Engine.objects);
		Assert.False (MoveLeft.pressing);
	}

	[Fact]
	public void GameOverSavesTheScoreTwoSecondsBeforeTheGameOverSceneAndANewGameStartsAfresh () {
		Load ("Game");
		GameManagers.currentScore = 3;
		GameManagers.level = 4;
		GameManagers.isGameOver = true;
		Engine.Step (Scenes.frameTime);
		// A car that leaves after the crash still scores, but the score saved is the crash's.
		Find<GameManagers> ().AddScore ();
		Run (1.9f);
		// After 1.9 s plus the earlier step, the scene is still Game and the score has been saved;
		// by 2.1 s, GameOver has loaded.
		Assert.Equal (("Game", 3f), (Engine.scene, PlayerPrefs.GetFloat ("ArchiveScore")));
		Run (0.2f);
		Assert.Equal ("GameOver", Engine.scene);
		Tap ();
		// Checks that the first Step of the new Game resets the static score, level and game-over
		// flag.
		Assert.Equal ((0f, 1f, false), (GameManagers.currentScore, GameManagers.level, GameManagers.isGameOver));
	}

	[Fact]
	public void GameOverShowsTheScoreAndStoresTheHighScoreOnlyWhenBeaten () {
		PlayerPrefs.DeleteAll ();
		// A first score of 5 sets the high score; a later 3 leaves it at 5.
		foreach ((float score, string high) in new[] { (5f, "5"), (3f, "5") }) {
			PlayerPrefs.SetFloat ("ArchiveScore", score);
			Load ("GameOver");
			GameOverManager screen = Find<GameOverManager> ();
			Assert.Equal ((score.ToString (), high), (screen.textAchiveScore.text, screen.textHighScore.text));
			Assert.Equal (5, PlayerPrefs.GetFloat ("HighScore"));
		}
	}

	[Fact]
	public void HoldingASteeringButtonMovesOurCarThatWayFasterUntilItsBound () {
		Load ("Game");
		Find<GameManagers> ().hazardCount = 0;
		Transform car = Find<OurCarMovement> ().transform;
		MonoBehaviour[] buttons = { Find<MoveUp> (), Find<MoveDown> (), Find<MoveLeft> (), Find<MoveRight> () };
		Vector3[] ways = { Vector3.up, Vector3.down, Vector3.left, Vector3.right };
		for (int i = 0; i < 4; i++) {
			car.position = new Vector3 (0, 0, 0);
			Func<float> along = () => car.position.x * ways [i].x + car.position.y * ways [i].y;
			((IPointerDownHandler)buttons [i]).OnPointerDown (null);
			Run (0.2f);
			float first = along ();
			Run (0.2f);
			// The second 0.2 s must cover more ground than the first, so the car speeds up while
			// the button is held.
			Assert.True (first > 0 && along () - first > first);
			Run (2);
			float past = along ();
			Run (0.2f);
			// After two more seconds the car has reached its bound and stays there.
			Assert.Equal (past, along ());
			((IPointerUpHandler)buttons [i]).OnPointerUp (null);
		}
		MoveUp up = Find<MoveUp> ();
		up.OnPointerDown (null);
		car.position = new Vector3 (0, 0, 0);
		Run (0.2f);
		up.OnPointerUp (null);
		Vector3 letGo = car.position;
		Run (0.2f);
		Assert.Equal (letGo, car.position);
		// With no car to move, pressing the button leaves the pressing flag false.
		up.ourCar = null;
		up.OnPointerDown (null);
		Assert.False (MoveUp.pressing);
	}

	[Fact]
	public void TheJumpButtonLiftsOurCarAndItLandsAgain () {
		Load ("Game");
		OurCarMovement car = Find<OurCarMovement> ();
		car.jumpMove.onClick.Invoke ();
		Run (0.5f);
		Assert.True (car.transform.position.z < 0);
		Run (1);
		Assert.True (car.transform.position.z >= 0);
	}

	[Fact]
	public void SceneButtonsLoadTheSceneTheyNameOrLeaveTheSceneAsItIs () {
		Load ("GameOver");
		SceneLoader sceneLoader = Find<SceneLoader> ();
		// An unknown name only logs an error, so the scene stays GameOver.
		sceneLoader.sceneName = "Nowhere";
		Tap ();
		Assert.Equal ("GameOver", Engine.scene);
		sceneLoader.sceneName = "Game";
		Tap ();
		Assert.Equal ("Game", Engine.scene);
	}
}
