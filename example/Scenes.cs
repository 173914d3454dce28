/*
 * Builds the Game and GameOver scenes in code and registers their builders, which the engine runs
 * when a load of that name takes effect. Box gives an object a 3D box and Panel gives it a 2D box
 * 8 wide. The seven cars and the explosion are made as prefabs, so they stay out of the scene
 * until they are copied in.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes that the engine's editor would hold, built in code with the values its inspector
/// would set.
/// </summary>
public static class Scenes {

	public const float frameTime = 0.02f;

	public static void Register () {
		Engine.scenes ["Game"] = Game;
		Engine.scenes ["GameOver"] = GameOver;
	}

	static GameObject Box (string name, float x, float y, Vector3 size, bool prefab = false) {
		GameObject box = new GameObject (name, prefab);
		box.transform.position = new Vector3 (x, y, 0);
		box.AddComponent<Collider> ().size = size;
		return box;
	}

	static GameObject Panel (string name, float y, float height) {
		GameObject panel = new GameObject (name);
		panel.transform.position = new Vector3 (0, y, 0);
		panel.AddComponent<BoxCollider2D> ().size = new Vector2 (8, height);
		return panel;
	}

	static Text Label (string name) {
		return new GameObject (name).AddComponent<Text> ();
	}

	static void Game () {
		GameManagers gameManagers = new GameObject ("GameManagers").AddComponent<GameManagers> ();
		for (int i = 1; i <= 7; i++) {
			// The speeds 3 + i % 3 for cars 1 to 7 come to 4, 5, 3, 4, 5, 3, 4.
			GameObject car = Box ("Car" + i, 0, 0, new Vector3 (1, 2, 1), true);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<ObjectMoveMent> ().speed = 3 + i % 3;
			// Sets the public fields car1 to car7 by name; GetField gives null for a missing
			// field, so SetValue would then throw.
			typeof(GameManagers).GetField ("car" + i).SetValue (gameManagers, car);
		}
		gameManagers.spawnValue = new Vector3 (3, 11, 0);
		gameManagers.hazardCount = 3;
		gameManagers.spawnWait = 0.5f;
		gameManagers.waveWait = 1.5f;
		gameManagers.txtCurrentScore = Label ("Score");

		// Spans x -6 to 6 and y -4 to 13, so cars spawned at y 11 start inside. A car that leaves
		// ends their overlap, which the engine reports as a trigger exit.
		GameObject boundary = Box ("Boundary", 0, 4.5f, new Vector3 (12, 17, 10));
		boundary.tag = "Boundary";
		boundary.AddComponent<DestroyByBoundary> ().gameManagers = gameManagers;

		GameObject ourCar = Box ("OurCar", 0, -1, new Vector3 (1, 2, 1));
		ourCar.AddComponent<DestroyByContact> ().explosion = new GameObject ("Explosion", true);
		ourCar.AddComponent<Animator> ();
		OurCarMovement movement = ourCar.AddComponent<OurCarMovement> ();
		movement.jumpMove = new GameObject ("Jump").AddComponent<Button> ();
		movement.g = 10;
		new GameObject ("MoveUp").AddComponent<MoveUp> ().ourCar = ourCar;
		new GameObject ("MoveDown").AddComponent<MoveDown> ().ourCar = ourCar;
		new GameObject ("MoveLeft").AddComponent<MoveLeft> ().ourCar = ourCar;
		new GameObject ("MoveRight").AddComponent<MoveRight> ().ourCar = ourCar;

		for (int i = 0; i < 4; i++) {
			// Panels sit 10 apart and are 10.42 tall, so each overlaps its neighbour by 0.42.
			// Being 2D boxes, they meet only each other and BGLooper, never the cars.
			Panel ("Road" + i, 10 * i, 10.42f).AddComponent<BackGround> ();
		}
		// Its top at -10 lies 4.79 below Road0's bottom at -5.21, so a panel meets it only after
		// scrolling that far.
		Panel ("BGLooper", -15, 10);
		new GameObject ("Ad").AddComponent<AdScript> ();
	}

	static void GameOver () {
		GameOverManager gameOverManager = new GameObject ("GameOverManager").AddComponent<GameOverManager> ();
		gameOverManager.textAchiveScore = Label ("Score");
		gameOverManager.textHighScore = Label ("HighScore");
		GameObject playAgain = new GameObject ("PlayAgain");
		SceneLoader sceneLoader = playAgain.AddComponent<SceneLoader> ();
		sceneLoader.sceneName = "Game";
		playAgain.AddComponent<Button> ().onClick.AddListener (sceneLoader.loadScene);
	}
}
