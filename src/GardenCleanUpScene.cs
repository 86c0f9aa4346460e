/*
 * Runs a three-stage garden cleanup. The player first drags eight pulsing items into the bin, then
 * drags the "wacum" tool over four mud patches until they fade, then taps the broken stand to play
 * a hammering sequence, after which a next button appears. Update turns mouse input into began,
 * moved and ended calls. The shared selectedItem, isDrag and stop fields carry the drag state
 * between these calls. stop blocks any new pick while a drag or its follow-up tween is still
 * running. Each stage starts only when the list for the previous stage is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GardenCleanUpScene : MonoBehaviour {

	/// <summary>
	/// Found by name in Start. Entries are removed only once they have fully faded, so an empty
	/// list means the mud stage is done.
	/// </summary>
	private List<GameObject> arrayOfDirtOnLand = new List<GameObject> ();
	/// <summary>
	/// Entries leave this list only in the jump tween's OnComplete, so the vacuum stage waits until
	/// the last item has finished its jump.
	/// </summary>
	private List<GameObject> arrayOfItemsToTrash = new List<GameObject> ();
	/// <summary>
	/// The hammer sequence reads indices 0, 1 and 2, so this list must hold at least three sprites.
	/// </summary>
	public List<Sprite> arrayOfNailAnimation = new List<Sprite>();
	private GameObject indicator ;
	private GameObject nextButton;
	private bool allItemPlaced ;
	private bool fenceFixed ;
	private bool isMouseDown = false;
	private GameObject selectedItem ;
	private bool stop = false;
	private bool isDrag = false;
	private Vector3 savedPosition ;
	private Vector3 location;

	void Start () {
		// Fixes the camera at a 3:2 ratio, so the hard-coded world positions used in the tweens
		// line up.
		Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.bottom);


        for (int  i = 0; i < 4; i++) {
			arrayOfDirtOnLand.Add (GameObject.Find("mudOnLand"+(i+1)));
		}

		for (int i = 0; i < 8; i++) {
			arrayOfItemsToTrash.Add (GameObject.Find ("ITT" + (i + 1)));
			// A loop count of -1 repeats forever. Each cycle grows the item to 1.2 over one second
			// and then restarts, which makes the pulse hint.
			arrayOfItemsToTrash [i].transform.DOScale (1.2f, 1f).SetLoops(-1) ;
		}

		indicator = GameObject.Find ("hand");

		// The hand keeps bobbing but stays invisible until an item is picked.
		indicator.transform.DOMoveY ( -1.09f, 1).SetLoops(-1) ;

		indicator.GetComponent<SpriteRenderer> ().enabled = false;
		nextButton = GameObject.Find ("nextButton");
		nextButton.GetComponent<SpriteRenderer> ().enabled = false;

		GameObject.Find ("PutScalingItemsIntoTheTrash").GetComponent<AudioSource>().Play();

	}


	void Update () {
		if( Input.GetMouseButtonDown(0) )
		{
			// onTouchBegan always returns true, so after any press onTouchMoved runs on later
			// frames until release. It does not run on the press frame itself.
			isMouseDown = onTouchBegan();

		}
		else if( isMouseDown )
		{
			onTouchMoved();
		}

		if( Input.GetMouseButtonUp(0) )
		{
			isMouseDown = false;
			onTouchEnded();
		}


        if (Input.GetKeyDown (KeyCode.Escape))
        {
            SceneManager.LoadScene("MainScene", LoadSceneMode.Single);
        }
    }


	void goToNextScene (){
		// This only raises the saved level to at least 5 and never lowers a higher one.
		if (SelectionScene.level < 5) {
			SelectionScene.level = 5 ;
		}
		LoadingScene.SceneNumber = 10;

		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);
	}

	bool onTouchBegan(){

		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		location.z = 0;

		// While stop is set, a drag or its tween is still running, so taps are ignored. This
		// includes taps on the next button.
		if (!stop) {


			
			if (arrayOfItemsToTrash.Count != 0) {

				for (int i = 0; i < arrayOfItemsToTrash.Count; i++) {
					GameObject itemToTrash = arrayOfItemsToTrash [i];

					// The loop does not break. If colliders overlap, the last matching item in
					// list order is the one selected.
					if (itemToTrash.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = itemToTrash;
						isDrag = true;
						stop = true;
						// Kept so onTouchEnded can snap the item back if it is released outside
						// the bin.
						savedPosition = selectedItem.transform.position;
							indicator.GetComponent<SpriteRenderer> ().enabled = true;

							GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();

					}
				}

			} else if (arrayOfItemsToTrash.Count == 0 && arrayOfDirtOnLand.Count != 0) {
				// The vacuum stage is reachable only once every trash item is gone.
				if (GameObject.Find ("wacum").GetComponent<SpriteRenderer>().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("wacum");
					isDrag = true;
					stop = true;
					// Ends a running slide-in, so it moves neither the tool nor its return spot.
					selectedItem.transform.DOKill (true);
					savedPosition = selectedItem.transform.position;

					GameObject.Find ("VacuumCleaner").GetComponent<AudioSource>().Play();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				}
			
			} else if ( arrayOfDirtOnLand.Count == 0 && !fenceFixed) {
				if (GameObject.Find ("stand_broken").GetComponent<SpriteRenderer>().bounds.Contains (location)) {
					// Set before the tweens start, so a second tap cannot start the sequence
					// again.
					fenceFixed = true;

					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();

					indicator.GetComponent<SpriteRenderer> ().enabled = false;
					indicator.transform.DOPause ();
					GameObject.Find ("stand_broken").GetComponent<SpriteRenderer> ().enabled = false;
					GameObject.Find ("stand_broken_orignal").GetComponent<SpriteRenderer> ().enabled = true;
					// Tween callbacks are nested so each step starts when the previous one ends.
					// The nail moves in and the hammer moves in. Three strikes follow, each
					// playing a sound and a particle burst and setting nail frames 0, 1 and 2. The
					// hammer then leaves, and only then is the next button shown.
					GameObject.Find ("nail").transform.DOLocalMove (new Vector3 (-0.385f, -0.140f, -1.182513f), 1f).OnComplete (() => {
						GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-0.621f, 0.1070001f, -1.182513f), 1f).OnComplete (() => {
							GameObject.Find ("hammer").transform.DORotate (new Vector3 (0, 0, -26.873f), 1f).OnComplete (() => {
								GameObject.Find ("hammering").GetComponent<AudioSource>().Play();
								GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
								GameObject.Find ("nail").GetComponent<SpriteRenderer>().sprite = arrayOfNailAnimation[0] ;
								GameObject.Find ("hammer").transform.DORotate (new Vector3 (0, 0, 26.868f), .5f).OnComplete (() => {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0, 0, -26.873f), .5f).OnComplete (() => {
										GameObject.Find ("hammering").GetComponent<AudioSource>().Play();
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
										GameObject.Find ("nail").GetComponent<SpriteRenderer>().sprite = arrayOfNailAnimation[1] ;
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0, 0, 26.868f), .5f).OnComplete (() => {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0, 0, -26.873f), .5f).OnComplete (() => {
												GameObject.Find ("hammering").GetComponent<AudioSource>().Play();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
												GameObject.Find ("nail").GetComponent<SpriteRenderer>().sprite = arrayOfNailAnimation[2] ;
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0, 0, 56.659f), .5f).OnComplete (() => {
													GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1).OnComplete (() => {
														GameObject.Find ("sparkle").GetComponent<AudioSource>().Play();
														nextButton.GetComponent<SpriteRenderer> ().enabled = true;
													});
												});
											});
										});
									});
								});
							});
						});
					});
						
				} 
			}

			
				// The button only becomes visible at the end of the hammer chain, so this branch
				// does nothing earlier.
				if (nextButton.GetComponent<SpriteRenderer>().enabled) {

					if (nextButton.GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
						goToNextScene ();
					}

				}

		}

		return true;
	}

	void onTouchMoved(){

		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		location.z = 0;

		if(selectedItem != null && isDrag) {
			selectedItem.transform.position = location;

			// Trash items are recognised by tag, and the vacuum is recognised by name.
			if(selectedItem.tag=="itemToTrash"){

				// A drop counts when the item's sprite bounds cover either the hand's position or
				// the dustbin's position.
				if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (indicator.transform.position) || selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("dustbin").GetComponent<BoxCollider2D> ().transform.position)) {
					GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkle").GetComponent<AudioSource>().Play();

					Debug.Log ("Item Drag To Trash!");
					// Clearing isDrag stops further moves and keeps onTouchEnded from snapping the
					// item back. stop stays set until the jump ends.
					isDrag = false;
					indicator.GetComponent<SpriteRenderer> ().enabled = false;
					selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 1;
					selectedItem.transform.DOLocalJump (new Vector3 (3.26f, -1.284183f, -1.09668f), 1, 1, 1).OnComplete (() => {
						arrayOfItemsToTrash.Remove (selectedItem);
						Destroy (selectedItem);
						selectedItem = null;
						stop = false;

						// After the last item, the bin slides off and is destroyed. The vacuum
						// slides in and the mud patches start pulsing, which begins stage two.
						if (arrayOfItemsToTrash.Count == 0) {

							indicator.transform.DOPause ();
							GameObject.Find ("dustbin").transform.DOMoveX (6.92f, 2).OnComplete (() => {
								Destroy (GameObject.Find ("dustbin"));
								GameObject.Find ("wacum").transform.DOMoveX (4.010f, 1);
								GameObject.Find ("CleanTheMudFromTheFloor").GetComponent<AudioSource>().Play();

								for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
									arrayOfDirtOnLand [i].transform.DOScale (1.1f, 1).SetLoops(-1);
								}
							});
						}
					});


				} 

			}else if(selectedItem.name == "wacum"){

				for(int i =0 ; i< arrayOfDirtOnLand.Count ; i++){
					GameObject mudDirt = arrayOfDirtOnLand[i];

					if(selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(mudDirt.transform.position)){

						// Each frame of overlap takes 0.01 from alpha. A patch starting at alpha 1
						// therefore needs about 100 frames under the tool.
						mudDirt.GetComponent<SpriteRenderer>().color = new Color(mudDirt.GetComponent<SpriteRenderer>().color.r, mudDirt.GetComponent<SpriteRenderer>().color.g, mudDirt.GetComponent<SpriteRenderer>().color.b, mudDirt.GetComponent<SpriteRenderer>().color.a - 0.01f);

						if(mudDirt.GetComponent<SpriteRenderer> ().color.a <= 0 ){
							// i steps back with the removal, so the next element is still checked
							// this frame.
							arrayOfDirtOnLand.Remove (mudDirt);
							i--;

							// Once the last patch is gone, the drag ends and the tool slides away.
							// Only in that tween's callback is stop cleared and the hand moved to
							// the stand, so no tap is taken during the slide.
							if (arrayOfDirtOnLand.Count == 0) {

								isDrag = false ;
								GameObject.Find ("VacuumCleaner").GetComponent<AudioSource>().Stop();
								selectedItem.transform.DOMoveX (-7.26f, 2).OnComplete (() => {

									selectedItem = null;
									stop = false;

									indicator.GetComponent<SpriteRenderer> ().enabled = true;
									// The hand is moved to the stand and starts a new bobbing
									// tween, pointing at the fence stage.
									indicator.transform.position = new Vector3 (1.141f, -1.305f, 0);
									indicator.transform.DOMoveY (-1.552f, 1).SetLoops(-1) ;
						
									GameObject.Find ("GudMain").GetComponent<ParticleSystem>().Play();
									GameObject.Find ("sparkle").GetComponent<AudioSource>().Play();
									GameObject.Find ("FixThePointedFence").GetComponent<AudioSource>().Play();
								});
							}


						}

					}
				}
				

			}
		} 	
	}

	void onTouchEnded(){

		// This only runs if the drop did not already finish, because successful drops clear isDrag
		// first.
		if(selectedItem != null && isDrag) {

			// Returns the released item or tool to where it was picked up. Any fade already
			// applied to the mud stays.
			selectedItem.transform.position = savedPosition ;
			indicator.GetComponent<SpriteRenderer> ().enabled = false;
			indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y , 0);

			if (selectedItem.name == "brush") {
				selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y , 0);
			}

			selectedItem = null;
			isDrag = false;
			stop = false;
			GameObject.Find ("VacuumCleaner").GetComponent<AudioSource>().Stop();
		}
	}
}
