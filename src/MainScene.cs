/*
 * Sets up the menu screen on start and keeps the music object alive across scenes; each button
 * handler plays a click sound, then loads a scene or opens a store page.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainScene : MonoBehaviour {
	void Start() {
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
		// SetLoops(-1) repeats the two-second rotation forever, restarting from the initial angle
		// each loop.
		GameObject.Find ("girlHand").transform.DORotate (new Vector3(0,0,26.977f),2).SetLoops(-1);
		DontDestroyOnLoad(GameObject.Find("bgMusic"));
	}
	public void playButton() {
		GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
		// Set before LoadScene so the value is already stored when the next scene starts.
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene("LoadingScene");
	}
	
	public void rateButton() {
		GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtebex.hotelroomcleanupandfixit");
	}
	
	public void moreFunButton() {
		GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=galtebex");
	}
}
