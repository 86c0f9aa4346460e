/*
 * Drives a five-room level select screen. Start finds the five room windows by name and chains
 * DOTween animations so each window grows into place, then its copy scales in, its Animator starts
 * and its lock icon appears; unlockLevel then hides the lock sprites for the rooms the static
 * level allows. Update turns left mouse presses into onTouchBegan calls, which hit-test the
 * windows and call the matching levelN method. A levelN method opens its room only when that
 * room's lock sprite is hidden, passing a scene number to LoadingScene through a static field.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionScene : MonoBehaviour {

	/// <summary>
	/// Room windows, filled by GameObject.Find in Start; if a name is missing from the scene, Find
	/// returns null and the tween calls in Start throw.
	/// </summary>
	GameObject win1,win2,win3,win4,win5;
	bool isMouseDown=false;
	/// <summary>
	/// Static, so the value outlives scene loads and is shared by every instance; it is read once,
	/// in Start, through unlockLevel.
	/// </summary>
	public static int level=1;
	bool stop=false;

	void Start () {
		Camera.main.aspect=1.5f;
		DorbeVan.HideAddBanner();
		win1 = GameObject.Find ("reception1");
		win2 = GameObject.Find ("bedroom2");
		win3 = GameObject.Find ("kitchen3");
		win4 = GameObject.Find ("Washroom4");
		win5 = GameObject.Find ("garden5");




		// Each room runs a three-step chain: a 2 second grow (and move), then its copy scales in
		// over 1 second, then the copy's Animator is enabled and the lock scales in over 1 second.
		win1.transform.DOLocalMove(new Vector3 (-2.32f, 2.08f, 0.0f),2f);
		win1.transform.DOScale (1f, 2f).OnComplete(()=>{
			GameObject.Find("Reception--copy").transform.DOScale(1f,1f).OnComplete(()=>{
				GameObject.Find("Reception--copy").GetComponent<Animator>().enabled=true;
				GameObject.Find("lock (1)").transform.DOScale(1f,1f);
			});
		});

		win2.transform.DOLocalMove(new Vector3 (2.33f, 2.08f, 0.0f),2f);
		win2.transform.DOScale(1f,2f).OnComplete (() => {
			GameObject.Find("Bedroom---copy").transform.DOScale(1f,1f).OnComplete(()=>{
				GameObject.Find("Bedroom---copy").GetComponent<Animator>().enabled=true;
				GameObject.Find("lock (2)").transform.DOScale(1f,1f);
			});
		});
		win3.transform.DOScale (1f, 2f).OnComplete(()=>{
			GameObject.Find("Kitchen---copy").transform.DOScale(1f,1f).OnComplete(()=>{
				GameObject.Find("Kitchen---copy").GetComponent<Animator>().enabled=true;
				GameObject.Find("lock (3)").transform.DOScale(1f,1f);
			});
		});

		win4.transform.DOLocalMove(new Vector3 (-2.24f, -1.8f, 0.0f),2f);
		win4.transform.DOScale (1f, 2f).OnComplete(()=>{
			GameObject.Find("Washroom---copy").transform.DOScale(1f,1f).OnComplete(()=>{
				GameObject.Find("Washroom---copy").GetComponent<Animator>().enabled=true;
				GameObject.Find("lock (4)").transform.DOScale(1f,1f);
			});
		});

		win5.transform.DOLocalMove(new Vector3 (2.32f, -1.8f, 0.0f),2f);
		win5.transform.DOScale (1f, 2f).OnComplete(()=>{
			GameObject.Find("Garden---copy").transform.DOScale(1f,1f).OnComplete(()=>{
				GameObject.Find("Garden---copy").GetComponent<Animator>().enabled=true;
				GameObject.Find("lock (5)").transform.DOScale(1f,1f);
			});
		});



		// Runs at once, before the tweens finish; it only disables renderers, so a lock hidden
		// here stays invisible after its later scale-in.
		unlockLevel ();


	}
	void Update(){



		if (Input.GetMouseButtonDown(0))
		{ 
			// isMouseDown stays true until the button is released, so onTouchMoved runs on every
			// frame the button is held after the press frame.
			this.isMouseDown = onTouchBegan();

		}
		else if (isMouseDown)
		{ 
			onTouchMoved();
		}

		if(Input.GetMouseButtonUp(0)){
			isMouseDown = false;
			onTouchEnded();

		}

		// GetKeyDown is true only in the frame the key goes down, so the load is requested once.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			SceneManager.LoadScene ("MainScene");
		}





	}

	/// <summary>
	/// Hides locks 1 through level, for example level 3 hides locks 1, 2 and 3. A value outside 1
	/// to 5 matches no case and leaves every lock showing.
	/// </summary>
	void unlockLevel(){
		switch (level) {
		case 1:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 2:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 3:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 4:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (4)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 5:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (4)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (5)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		}
	}

	/// <summary>
	/// Room N loads LoadingScene with SceneNumber N+1; a lock renderer that is still enabled makes
	/// the call do nothing.
	/// </summary>
	public void level1(){
		if (!GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 2;
			SceneManager.LoadScene ("LoadingScene");
		}
	}
	public void level2(){
		if (!GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 3;
			SceneManager.LoadScene ("LoadingScene");
		}
	}
	public void level3(){
		if (!GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 4;
			SceneManager.LoadScene ("LoadingScene");
		}
	}
	public void level4(){
		if (!GameObject.Find ("lock (4)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 5;
			SceneManager.LoadScene ("LoadingScene");
		}
	}
	public void level5(){
		if (!GameObject.Find ("lock (5)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 6;
			SceneManager.LoadScene ("LoadingScene");
		}
	}
		Vector3 location;
		bool onTouchBegan(){

			// Bounds.Contains compares all three axes, so z is set to 0 to test the tap in the z 0
			// plane.
			location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			location.z = 0.0f;

		if(!stop){
			// The nested else chain stops at the first window containing the point, so where
			// windows overlap the lower-numbered one takes the tap. The click sound plays even
			// when that room is still locked.
			if (win1.GetComponent<SpriteRenderer>().bounds.Contains (location)) {
				GameObject.Find ("ButtonClick").GetComponent<AudioSource>().Play ();
				level1 ();	
			} else {
			if (win2.GetComponent<SpriteRenderer>().bounds.Contains (location)) {	
				GameObject.Find ("ButtonClick").GetComponent<AudioSource>().Play ();
				level2 ();	
			} else {

			if (win3.GetComponent<SpriteRenderer>().bounds.Contains (location)) {
				GameObject.Find ("ButtonClick").GetComponent<AudioSource>().Play ();
				level3 ();	
			} else {
			if (win4.GetComponent<SpriteRenderer>().bounds.Contains (location)) {
				GameObject.Find ("ButtonClick").GetComponent<AudioSource>().Play ();
				level4 ();	
			} else {



				if (win5.GetComponent<SpriteRenderer>().bounds.Contains (location)) {
						GameObject.Find ("ButtonClick").GetComponent<AudioSource>().Play ();
						level5 ();	
		}
			}
			}
			}
			}


		
	}

		return true;
		
		}

		/// <summary>
		/// Called every frame while the button is held; it has an empty body.
		/// </summary>
		void onTouchMoved(){

		}


		/// <summary>
		/// Called in the frame the left button is released, after isMouseDown is cleared.
		/// </summary>
		void onTouchEnded(){
			
		
		}
	
	
}
