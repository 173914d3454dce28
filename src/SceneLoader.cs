/*
 * Loads the scene named by sceneName asynchronously when loadScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader: MonoBehaviour {

	public string sceneName;

	public void loadScene(){
		SceneManager.LoadSceneAsync (sceneName);
	}
}
