/*
 * Shows the score saved as ArchiveScore and the stored high score, replacing HighScore when the
 * new score is strictly greater.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour {

	public Text textAchiveScore;
	public Text textHighScore;

	// Use this for initialization
	void Start () {
		float archiveScore = PlayerPrefs.GetFloat ("ArchiveScore");
		textAchiveScore.text = archiveScore.ToString ();
		// Defaults to 0 when never saved.
		float highScore = PlayerPrefs.GetFloat ("HighScore", 0);
		if (archiveScore > highScore) {
			textHighScore.text = archiveScore.ToString ();
			PlayerPrefs.SetFloat ("HighScore", archiveScore);
		} else {
			textHighScore.text = highScore.ToString ();
		}
	}
}
