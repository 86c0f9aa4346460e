using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {

	/// <summary>
	/// The build index of the scene to open next. Every caller sets it just before it loads the
	/// scene named "LoadingScene".
	/// </summary>
	public static int SceneNumber;

	void Start () {
		SceneManager.LoadScene (SceneNumber);
	}
}
