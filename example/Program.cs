/*
 * Plays the game without a screen: seeds the random source, registers the scenes, asks for Game
 * and steps the engine through at most 30000 fixed frames. Frames are counted from each scene
 * change. In Game, Play presses controls at set counts and prints the car and a status line. Any
 * other scene has its scores printed at once and its first button tapped at frame 50. Main returns
 * 0 at the second score print, or 1 if the frames run out.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part for the game's scripts, runs frames at a fixed step in game
/// time, and plays two games to their end as a player would.
/// </summary>
public static class Program {

	static bool crashed;
	static float lastZ;

	static int Main () {
		// A fixed seed makes Random.Range give the same numbers, so each run prints the same.
		UnityEngine.Random.InitState (10);
		Scenes.Register ();
		// This only marks Game as pending; the first Step below builds it.
		SceneManager.LoadSceneAsync ("Game");
		string scene = null;
		int sceneFrame = 0, gameOvers = 0;
		for (int frame = 0; frame < 30000; frame++) {
			Engine.Step (Scenes.frameTime);
			if (Engine.scene != scene) {
				scene = Engine.scene;
				sceneFrame = frame;
				crashed = false;
				Console.WriteLine ("== Scene " + scene);
			}
			int f = frame - sceneFrame;
			if (scene == "Game") {
				Play (f);
			} else if (f == 0) {
				GameOverManager gameOver = Engine.FindAll<GameOverManager> ().First ();
				Console.WriteLine ("Score: " + gameOver.textAchiveScore.text + "  High score: " + gameOver.textHighScore.text);
				if (++gameOvers == 2) {
					return 0;
				}
			} else if (f == 50) {
				Console.WriteLine ("Tap: play again");
				Engine.FindAll<Button> ().First ().onClick.Invoke ();
			}
		}
		Console.WriteLine ("The game never ended");
		return 1;
	}

	static void Play (int f) {
		OurCarMovement car = Engine.FindAll<OurCarMovement> ().FirstOrDefault ();
		IPointerDownHandler[] steering = Engine.FindAll<IPointerDownHandler> ().ToArray ();
		for (int i = 0; i < steering.Length; i++) {
			// Handler i is held from frame 50+30i to 70+27i, that is frames 50–70, 80–97, 110–124
			// and 140–151, so the holds shorten and never overlap.
			if (f == 50 + 30 * i) {
				Console.WriteLine ("Hold " + ((Component)steering [i]).name);
				steering [i].OnPointerDown (new PointerEventData ());
			} else if (f == 70 + 27 * i) {
				Console.WriteLine ("Let go");
				((IPointerUpHandler)steering [i]).OnPointerUp (new PointerEventData ());
			}
		}
		if (car != null) {
			if (f == 200) {
				Console.WriteLine ("Tap: jump");
				car.jumpMove.onClick.Invoke ();
			}
			Vector3 position = car.transform.position;
			bool steered = MoveUp.pressing || MoveDown.pressing || MoveLeft.pressing || MoveRight.pressing;
			// The jump takes z below zero. A frame that goes from z below 0 to 0 or above is the
			// landing, and it is printed even off the five-frame beat.
			bool landed = position.z >= 0 && lastZ < 0;
			if (f % 5 == 0 && (steered || position.z < 0) || landed) {
				Console.WriteLine ("  our car at " + position + (landed ? ", landed" : ""));
			}
			lastZ = position.z;
		}
		if (GameManagers.isGameOver && !crashed) {
			crashed = true;
			Console.WriteLine ("Crash! " + string.Join (", ", Engine.objects.Select (o => o.name).Where (n => n == "Explosion")) + ", game over");
		}
		if (f % 50 == 0) {
			Console.WriteLine (string.Format ("{0,3}s score {1} level {2} cars {3} road panels at y {4}", f / 50,
				Engine.FindAll<GameManagers> ().First ().txtCurrentScore.text, GameManagers.level, Engine.FindAll<ObjectMoveMent> ().Count (),
				string.Join (" ", Engine.FindAll<BackGround> ().Select (b => b.transform.position.y.ToString ("0.0")))));
		}
	}
}
