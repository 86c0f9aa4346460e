/*
 * Runs a three-stage drag-and-drop cleanup scene. First the player drags the eight objects
 * ITT1–ITT8 onto the hand indicator or the dustbin. Next the nine objects PI1–PI9 go onto their
 * matching PIC targets. Last the object "wacum" is dragged over the nine "mudOnLand" sprites until
 * they fade out. Update routes mouse events to onTouchBegan, onTouchMoved and onTouchEnded, and
 * the stage is chosen only by which list is still non-empty. The fields selectedItem, isDrag and
 * stop are shared by these handlers and by DOTween completion callbacks. When the last dirt is
 * gone the next button appears, and tapping it leads to LoadingScene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class KitchenScene : MonoBehaviour {

	/// <summary>
	/// Dirt sprites for the last stage; each one is removed once its alpha reaches zero, and an
	/// empty list ends the scene.
	/// </summary>
	private List<GameObject> arrayOfDirtOnLand = new List<GameObject>();
	/// <summary>
	/// Stage-one objects. Each is removed in its jump tween's OnComplete, and an empty list opens
	/// stage two.
	/// </summary>
	private List<GameObject> arrayOfItemsToTrash = new List<GameObject>();
	/// <summary>
	/// Stage-two objects. Each is removed the moment it snaps onto its target, and an empty list
	/// opens the vacuum stage.
	/// </summary>
	private List<GameObject> arrayOfPlacingItems = new List<GameObject>();

	/// <summary>
	/// The "hand" sprite stays hidden except during drags. In stage one its position is also a drop
	/// target.
	/// </summary>
	private GameObject indicator;
	private GameObject nextButton;
	/// <summary>
	/// Makes the switch into the vacuum stage in onTouchEnded run once only.
	/// </summary>
	private bool allItemPlaced = false;
	/// <summary>
	/// True from a press to its release for any press, because onTouchBegan always returns true,
	/// even when nothing was hit.
	/// </summary>
	private bool isMouseDown = false;
	private GameObject selectedItem;
	/// <summary>
	/// While true, onTouchBegan ignores presses completely, including taps on the next button. It
	/// stays true from a pick until that drag ends or its finishing animation completes.
	/// </summary>
	private bool stop = false;
	/// <summary>
	/// True only while selectedItem follows the pointer. A successful drop clears it so
	/// onTouchEnded does not snap the item back.
	/// </summary>
	private bool isDrag = false;
	/// <summary>
	/// The item's position when it was picked. onTouchEnded restores it if the release comes before
	/// a successful drop.
	/// </summary>
	private Vector3 savedPosition;
	/// <summary>
	/// Pointer position in world space with z set to 0. onTouchMoved reuses it to place the
	/// butterfly effect at the drop point.
	/// </summary>
	private Vector3 location;

	// Use this for initialization
	void Start () {

		// Forces a 3:2 camera aspect whatever the screen's shape; every drop point below is a
		// hard-coded coordinate.
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.center);
		// Names use 1-based suffixes, so the scene must contain mudOnLand1 to mudOnLand9. The
		// entries are later used without null checks.
		for (int i = 0; i < 9; i++) {
			arrayOfDirtOnLand.Add (GameObject.Find ("mudOnLand" + (i + 1)));
		}

		for (int i = 0; i < 8; i++) {
			arrayOfItemsToTrash.Add (GameObject.Find ("ITT" + (i + 1)));
			// Indexing with i works because each Add appends at position i. A loop count of -1
			// makes the pulse repeat until the tween is killed.
			arrayOfItemsToTrash [i].transform.DOScale (1.3f, 1f).SetLoops (-1);
		}

		// Stage-two items are only collected here; they start pulsing when the trash list empties.
		for (int i = 0; i < 9; i++) {
			arrayOfPlacingItems.Add (GameObject.Find ("PI" + (i + 1)));
		}

		indicator = GameObject.Find ("hand");
		// The hand bobs on Y without end but stays hidden until a drag starts.
		indicator.transform.DOMoveY (-1.09f, 1f).SetLoops (-1);
		indicator.GetComponent<SpriteRenderer> ().enabled = false;

		nextButton = GameObject.Find ("nextButton");
		nextButton.GetComponent<SpriteRenderer> ().enabled = false;

		// Audio cues are separate scene objects, found by name and played at each stage change.
		GameObject.Find ("PutScalingItemsIntoTheTrash").GetComponent<AudioSource> ().Play ();

	}

	// Update is called once per frame
	void Update () {


		// The press frame calls only onTouchBegan; each later frame with the button held calls
		// onTouchMoved.
		if (Input.GetMouseButtonDown (0)) {

			isMouseDown = onTouchBegan();

		}
		else if(isMouseDown)
		{
			onTouchMoved();
		}

		// This check is separate from the press check, so a press and release in the same frame
		// runs both the begin and end handlers.
		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
			onTouchEnded();
		}

		// GetKeyDown is true only in the first frame the key is held.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene ("MainScene");	
		}
	}

	void goToNextScene()
	{
		// Raises the level to at least 4 and never lowers a higher value.
		if (SelectionScene.level < 4) {
			SelectionScene.level = 4;
		}
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene ("LoadingScene");
	}

	/// <summary>
	/// Hit-tests the pointer against the objects of the current stage: trash items while any
	/// remain, then placing items, then the vacuum.
	/// </summary>
	bool onTouchBegan()
	{
		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Bounds.Contains also tests depth, so the point is flattened to z 0 before any hit test.
		location.z = 0;


		if (!stop) {
			if (arrayOfItemsToTrash.Count != 0) {
				// The loop does not break. If items overlap, the last one hit in list order
				// becomes selectedItem, and the click sound plays once for each hit.
				for(int i = 0; i < arrayOfItemsToTrash.Count; i++)
				{
					GameObject item = arrayOfItemsToTrash [i];

					if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = item;
						isDrag = true;
						stop = true;
						savedPosition = selectedItem.transform.position;
						// In stage one the hand appears wherever its bob currently has it and
						// serves as a drop mark.
						indicator.GetComponent<SpriteRenderer> ().enabled = true;
						GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
					} 
			
				}
			} else if (arrayOfItemsToTrash.Count == 0 && arrayOfPlacingItems.Count != 0) {
				for (int i = 0; i < arrayOfPlacingItems.Count; i++) {
					GameObject item = arrayOfPlacingItems [i];

					if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = item;
						isDrag = true;
						stop = true;
						savedPosition = selectedItem.transform.position;
						GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();


						// Each PI item moves the hand to a fixed point near its target and clears
						// the hand's z rotation. Any other name leaves the hand hidden.
						switch (selectedItem.name) {
						case "PI1":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.483f, 1.99f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI2":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.029f, 1.179f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI3":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.237f, 1.179f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI4":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (3.841f, 1.631f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI5":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-1.977f, 2.737f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI6":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (0.22f, 2.35f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI7":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.19f, 1.48f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI8":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.44f, 2.74f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;
						case "PI9":

							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.45f, 1.53f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);

							break;

						default:
							break;
						}
			
				
					} 

				

				}
			} else if (arrayOfPlacingItems.Count == 0 && arrayOfDirtOnLand.Count != 0) {
				// The vacuum is hit-tested with its SpriteRenderer bounds rather than a collider.
				// It becomes reachable only after onTouchEnded slides it in.
				if (GameObject.Find ("wacum").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("wacum");
					isDrag = true;
					stop = true;
					// Ends a running slide-in, so it moves neither the tool nor its return spot.
					selectedItem.transform.DOKill (true);
					savedPosition = selectedItem.transform.position;
					GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				} 
			}

			// Checked on every press while stop is false; the button's enabled renderer is the
			// only "scene finished" flag.
			if (nextButton.GetComponent<SpriteRenderer> ().enabled) {

				if (nextButton.GetComponent<SpriteRenderer> ().bounds.Contains (location)) {

					GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
					goToNextScene ();

				}

			}

		}




		// Always true, so a press on empty space still sets isMouseDown. onTouchMoved then does
		// nothing because isDrag stays false.
		return true;
	}

	/// <summary>
	/// Runs every held frame: moves the picked item to the pointer and checks for a finished drop.
	/// It branches on the tag for the first two stages and on the name for the vacuum.
	/// </summary>
	void onTouchMoved()
	{
		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		location.z = 0;

		if (selectedItem != null && isDrag) {


			selectedItem.transform.position = location;

			if (selectedItem.tag == "itemToTrash") {
			
				// A drop counts when the dragged sprite covers either the hand's position or the
				// dustbin's transform position.
				if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains(indicator.transform.position) || selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("dustbin").GetComponent<BoxCollider2D>().transform.position)) {
					Debug.Log ("Item Drag To Trash!");
					// isDrag is cleared at once so a release during the jump does not snap the
					// item back. stop stays true until OnComplete, so no new pick can replace
					// selectedItem before the callback uses it.
					isDrag = false;
					indicator.GetComponent<SpriteRenderer>().enabled = false;

					selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 1;

					// One jump, 1 unit high, lasting 1 second, toward a fixed local point. The
					// item is removed from its list and destroyed only when the jump ends.
					selectedItem.transform.DOLocalJump(new Vector3(-4.04f, -1.17f, -0.502f), 1f, 1, 1f).OnComplete (() => {

						arrayOfItemsToTrash.Remove(selectedItem);
						Destroy(selectedItem);
						selectedItem = null;

						stop = false;

						GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();

						// After the eighth item, the dustbin slides to x -6.22 over 2 seconds and
						// is then destroyed, and the stage-two items start pulsing.
						if(arrayOfItemsToTrash.Count == 0)
						{
							// Pausing freezes the hand where it is. Stage-two picks move it to
							// fixed points anyway.
							indicator.transform.DOPause();
							GameObject.Find("dustbin").transform.DOMoveX(-6.22f, 2f).OnComplete (() => {


								Destroy (GameObject.Find("dustbin"));

							});
							for(int i= 0; i < arrayOfPlacingItems.Count; i++)
							{
								arrayOfPlacingItems[i].transform.DOScale (1.3f, 1f).SetLoops (-1);
							}

							GameObject.Find("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource> ().Play ();
						}

					});


				}
			

			} else if (selectedItem.tag == "placingItem") {

				// Each PI name is tested against its own PIC target. The target's localPosition is
				// compared with the sprite's world bounds, and the two agree only when the
				// target's parent adds no offset.
				if(selectedItem.name == "PI1")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC1").GetComponent<BoxCollider2D>().transform.localPosition)) {

					
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						// Kills the pulsing scale loop so the fixed scale set below is not
						// overwritten.
						selectedItem.transform.DOKill ();

						// Snaps the item to a fixed local pose. stop is released and the item
						// leaves the list at once, so the next item can be picked in the same
						// stage.
						selectedItem.transform.localPosition = new Vector3 (-4.885f, 1.486f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (0.622f, 0.622f, 0.622f);

						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						// Moves the butterfly effect to the drop point; location is world space
						// but is written as localPosition.
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI2")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC2").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (-4.404f, 0.679f, -0.5018f);
						selectedItem.transform.localScale = new Vector3 (0.84f, 0.84f, 0.84f);

						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI3")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC3").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (-4.607f, 0.673f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (0.9023688f, 0.9023688f, 0.9023688f);
						// Only PI3 and PI6 also set their z rotation, to 0 and -94.73 degrees. The
						// other items keep the rotation they had.
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0);
						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI4")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC4").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (3.435f, 1.009f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);

						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI5")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC5").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (-2.39f, 2.198f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (0.6838284f, 0.6838284f, 0.6838284f);

						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI6")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC6").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (-0.086f, 1.719f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -94.73f);
						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI7")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC7").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (-4.614f, 0.996f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI8")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC8").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (-4.843f, 2.237f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (0.833942f, 0.833942f, 0.833942f);

						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}

				else if(selectedItem.name == "PI9")
				{

					if(selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find("PIC9").GetComponent<BoxCollider2D>().transform.localPosition)) {


						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						selectedItem.transform.DOKill ();

						selectedItem.transform.localPosition = new Vector3 (-4.9f, 1.076f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						stop = false;
						arrayOfPlacingItems.Remove(selectedItem);
						selectedItem = null;

						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
						GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
						GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
					}
				}


			} else if (selectedItem.name == "wacum") {
			
				// Each frame the vacuum's box covers a dirt's centre, that dirt's alpha falls by
				// 0.01. From alpha 1 this takes about 100 held frames, so the speed depends on the
				// frame rate.
				for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {

					GameObject dirt = arrayOfDirtOnLand [i];

					if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (dirt.transform.position)) {

						dirt.GetComponent<SpriteRenderer> ().color = new Color (dirt.GetComponent<SpriteRenderer> ().color.r, 
													dirt.GetComponent<SpriteRenderer> ().color.g, 
													dirt.GetComponent<SpriteRenderer> ().color.b, 
													dirt.GetComponent<SpriteRenderer> ().color.a - 0.01f);
					

						if (dirt.GetComponent<SpriteRenderer> ().color.a <= 0) {

							arrayOfDirtOnLand.Remove(dirt);
							// List.Remove shifts the later entries down, so i steps back to avoid
							// skipping the dirt that moved into this slot.
							i--;

							// After the last dirt, the drag ends without a snap-back and the
							// vacuum slides to x -7.26 over 2 seconds. selectedItem and stop are
							// cleared and the next button shown only after that tween completes.
							if (arrayOfDirtOnLand.Count == 0) {

								isDrag = false;
								GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();

								GameObject.Find("GudMain").GetComponent<ParticleSystem>().Play();
								GameObject.Find("sparkle").GetComponent<AudioSource>().Play();

								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (() => {

									selectedItem = null;
									stop = false;
									nextButton.GetComponent<SpriteRenderer> ().enabled = true;

								});

							}

						}

					}

				}

			}




		}




	}

	/// <summary>
	/// On release, an unfinished drag returns to savedPosition. Otherwise, after the last
	/// placement, the vacuum stage starts once.
	/// </summary>
	void onTouchEnded()
	{

		// The vacuum sound is stopped on any abandoned drag, whatever the stage.
		if (selectedItem != null && isDrag) {

			selectedItem.transform.position = savedPosition;
			indicator.GetComponent<SpriteRenderer>().enabled = false;
			indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
			selectedItem = null;
			isDrag = false;
			stop = false;

			GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();
		} else if(arrayOfPlacingItems.Count == 0 && !allItemPlaced)
		{
			Debug.Log ("All Things are Placed");

			// The vacuum slides in to x 3.17 over 1 second, and each remaining dirt sprite then
			// pulses without end.
			GameObject.Find("wacum").transform.DOMoveX(3.17f, 1f);
			allItemPlaced = true;
			GameObject.Find ("CleanTheMudFromTheFloor").GetComponent<AudioSource> ().Play ();

			for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
				arrayOfDirtOnLand [i].transform.DOScale (1.3f, 1f).SetLoops (-1);
			}
		}

	}

}
