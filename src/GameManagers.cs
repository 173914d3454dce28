/*
 * Spawns falling cars in timed waves and tracks score, level and game-over state in static fields
 * shared across scripts. A coroutine started in Start spawns hazardCount random cars per wave,
 * then raises level, which ObjectMoveMent uses to scale fall speed. Update mirrors the score to
 * the UI. Once isGameOver is set, Update saves the score and loads the GameOver scene after a
 * pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagers : MonoBehaviour {

	[HideInInspector]
	public static float currentScore;
	[HideInInspector]
	public static float level = 1;
	[HideInInspector]
	public static bool isGameOver;
	public float timeLevel = 5;
	float timeDelay = 2;

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car6;
	public GameObject car7;
	public GameObject backGround;

	public Vector3 spawnValue;
	public float spawnWait;
	public float waveWait;
	public int hazardCount;

	public Text txtCurrentScore;
	bool isObjectCreate;
	bool isLoadingGameOver;
	// Use this for initialization
	void Start () {
		txtCurrentScore.text = string.Empty; //"" = string.Empty
		// Statics keep their values across scene loads, so each run resets them here.
		isGameOver = false;
		currentScore = 0;
		level = 1;
		StartCoroutine(createObjects());
	}
	
	// Update is called once per frame
	void Update () {
		txtCurrentScore.text = currentScore.ToString ();
		// The flag stops a new coroutine being started every frame while isGameOver stays true.
		if (isGameOver && !isLoadingGameOver) {
			isLoadingGameOver = true;
			StartCoroutine (LoadGameOver ());
		}
	}

	IEnumerator LoadGameOver(){
		PlayerPrefs.SetFloat ("ArchiveScore", currentScore);
		yield return new WaitForSeconds (2);
		SceneManager.LoadSceneAsync ("GameOver");
	}
	IEnumerator createObjects() {
		yield return new WaitForSeconds (timeDelay);
		while (true) {
			for (int i = 0; i < hazardCount; i++) {
				// With spawnValue.x = 3, x falls anywhere from -3 to 3, while y and z stay fixed.
				Vector3 spawPosition = new Vector3(Random.Range(-spawnValue.x, spawnValue.x), spawnValue.y, spawnValue.z);
				Quaternion spawnRotation = Quaternion.identity;
				// The integer overload excludes the upper bound, so this picks 1 to 7, one value
				// per car.
				int random = Random.Range (1, 8);
				switch (random) {
				case 1:
					Instantiate (car1, spawPosition, spawnRotation);
					break;
				case 2:
					Instantiate (car2, spawPosition, spawnRotation);
					break;
				case 3:
					Instantiate (car3, spawPosition, spawnRotation);
					break;
				case 4:
					Instantiate (car4, spawPosition, spawnRotation);
					break;
				case 5:
					Instantiate (car5, spawPosition, spawnRotation);
					break;
				case 6:
					Instantiate (car6, spawPosition, spawnRotation);
					break;
				case 7:
					Instantiate (car7, spawPosition, spawnRotation);
					break;
				}
				yield return new WaitForSeconds (spawnWait);
			}
			yield return new WaitForSeconds (waveWait);
			level++;
		}
	}
	public void AddScore(){
		currentScore++;
		txtCurrentScore.text = currentScore.ToString ();
	}
}
