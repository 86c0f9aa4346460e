/*
 * Runs a bathroom-cleaning mini-game as a fixed sequence of phases driven by mouse input. Update
 * routes the press, held and release frames to onTouchBegan, onTouchMoved and onTouchEnded, which
 * share the selected object, its saved return position, the last touch point and the stop and
 * isDrag flags. Nine items are placed first. A tap on the shower then brings in the vacuum for the
 * floor mud, followed by a dust brush and then a web brush, and each phase opens only when the
 * previous list is empty. DOTween slides tools in and out and pulses the current targets, and the
 * next button appears only after the last web is gone.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene objects are looked up by exact name with GameObject.Find, which returns null for a missing
/// name, so renaming one in the scene makes the calls on it throw.
/// </summary>
public class BathroomScene : MonoBehaviour {
	/// <summary>
	/// Holds web1 to web4 for the last phase. An entry is removed once its sprite fades out, and an
	/// empty list shows the next button.
	/// </summary>
	private List <GameObject> arrayOfWeb = new List <GameObject>();

	/// <summary>
	/// Holds mudOnLand1 to mudOnLand5, which the vacuum clears. An empty list opens the dust phase.
	/// </summary>
	private List <GameObject> arrayOfDirtOnLand = new List <GameObject>();
	/// <summary>
	/// Holds dust1 to dust8, which brushForDust clears. An empty list opens the web phase.
	/// </summary>
	private List <GameObject> arrayOfDirt = new List <GameObject>();

	/// <summary>
	/// Holds the PI items not yet placed; each one is removed when placed. A count of zero enables
	/// the shower tap and the TurnTheShowerOff prompt.
	/// </summary>
	private List <GameObject> arrayOfPlacingItems = new List <GameObject>();

	/// <summary>
	/// The hand sprite, shown at a fixed spot near the target while one of PI2 to PI9 is held.
	/// </summary>
	private GameObject indicator;

	private GameObject nextButton;

	/// <summary>
	/// Set once the shower is tapped, so that branch cannot run again and the vacuum branch can.
	/// </summary>
	private bool showerDone;
	/// <summary>
	/// Makes the all-placed voice prompt in onTouchEnded play only once.
	/// </summary>
	private bool allItemPlaced;

	// standard rules
	private bool isMouseDown = false;

	/// <summary>
	/// The object under the finger: a PI item or a tool, or null when nothing is held. After a tool
	/// clears its last target, it stays selected until its slide-out tween completes.
	/// </summary>
	private GameObject selectedItem;

	/// <summary>
	/// While true, onTouchBegan ignores every tap, including the next button. It is set on pick-up
	/// and cleared on release, on placement, or when a tool's slide-out finishes.
	/// </summary>
	private bool stop = false;
	/// <summary>
	/// Decides whether onTouchMoved makes the object follow the touch and whether onTouchEnded
	/// snaps it back. Success paths clear it, so a placed item or finished tool is not returned.
	/// </summary>
	private bool isDrag = false;

	/// <summary>
	/// Position captured at pick-up; onTouchEnded restores it when the drag ends without success.
	/// </summary>
	private Vector3 savedPosition;
	/// <summary>
	/// Latest touch point in world space with z set to 0. Particle effects are also placed at it.
	/// </summary>
	private Vector3 location;
    // Use this for initialization
    void Start () {
		// Forces a 3:2 width-to-height ratio on the main camera, whatever the screen shape.
		Camera.main.aspect = 1.5f;

		// Calls DorbeVan.ShowAddBanner with the AdTop position.
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.AdTop);


		// Finds web1 to web4 in order. The same name-plus-index pattern fills the mud, dust and PI
		// lists, so each named object must exist.
		for (int i = 0; i < 4 ;  i++){
			arrayOfWeb.Add(GameObject.Find("web" + (i + 1)));
		}

		for (int i = 0; i < 5 ;  i++){
			arrayOfDirtOnLand.Add(GameObject.Find("mudOnLand" + (i + 1)));
		}

		for (int i = 0; i < 8 ;  i++){
			arrayOfDirt.Add(GameObject.Find("dust" + (i + 1)));
		}

		for (int i = 0; i < 9 ;  i++){
			arrayOfPlacingItems.Add(GameObject.Find("PI" + (i + 1)));
			// Each item grows toward scale 1.2 over one second. With -1 loops the tween repeats
			// until DOKill stops it at placement.
			arrayOfPlacingItems[i].transform.DOScale(1.2f, 1f).SetLoops(-1);
		}

		// showing
		indicator = GameObject.Find("hand");
		// The hand stays hidden until an item that needs a target is picked.
		indicator. GetComponent <SpriteRenderer>().enabled = false;

		nextButton = GameObject.Find("nextButton");
		// The next button is hidden. onTouchBegan only tests it while its sprite is enabled, so it
		// cannot be pressed before the webs are cleared.
		nextButton.GetComponent<SpriteRenderer> ().enabled = false;

		GameObject.Find ("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource> ().Play ();
    }

    // Update is called once per frame
    void Update () {
		// On the press frame only onTouchBegan runs, so moving starts on the next held frame.
		if (Input.GetMouseButtonDown (0)) {
			isMouseDown = onTouchBegan ();
		} else if (isMouseDown) {
			onTouchMoved ();
		}

		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
			onTouchEnded ();
		}

		// GetKeyDown fires only in the frame the key goes down, not on every held frame.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Leaves for MainScene without touching the unlocked level.
			SceneManager.LoadScene ("MainScene");
		}
    }

	/// <summary>
	/// Only raises the unlocked level, and never lowers it. A player replaying this scene after
	/// reaching a higher level keeps it.
	/// </summary>
	void goToNextScene () {
		if (SelectionScene.level < 5) {
			SelectionScene.level = 5;
		}
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene ("LoadingScene");
	}

	bool onTouchBegan ()
	{
		// Converts the mouse position to world space. z is then zeroed so the hit tests depend on
		// x and y, not on the camera's depth.
		location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		location.z = 0f;

		// All selection, including the next button, is skipped while something is held or a tool
		// is sliding out.
		if (!stop) {
			// checking items
			if (arrayOfPlacingItems.Count != 0) {
				// There is no break, so if several item colliders contain the touch, the last one
				// in list order ends up selected.
				for (int i = 0; i < arrayOfPlacingItems.Count; i++) {
					GameObject item = arrayOfPlacingItems [i];
					if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = item;
						isDrag = true;
						stop = true;

						// The return point is recorded before any dragging moves the item.
						savedPosition = selectedItem.transform.position;

						GameObject.Find("itemClick").GetComponent<AudioSource> ().Play ();

						switch (selectedItem.name) {
						// PI1 needs no drag. A tap places it at once by killing its pulse,
						// resetting scale and tilt, removing it from the list and playing the
						// butterfly effect at the tap point.
						case "PI1":
							isDrag = false;
							selectedItem.transform.DOKill (false);
							selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
							selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -2.591f);
							stop = false;
							arrayOfPlacingItems.Remove (selectedItem);
							selectedItem = null;

							// animation
							GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
							GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

							GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
							break;
						// For PI2 to PI9, the hand is shown at a fixed world position for that
						// item's target and its z rotation is reset to 0. Dragging starts because
						// isDrag stays true.
						case "PI2":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(-2.202f, 1.629f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI3":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(-4.13f, 0.09f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI4":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(-2.16f, 1.13f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI5":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(-1.95f, 1.62f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI6":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(-2.79f, 0.11f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI7":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(4.74f, 0.78f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI8":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(-2.74f, 1.66f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI9":
							indicator. GetComponent <SpriteRenderer>().enabled = true;
							indicator.transform.position = new Vector3(2.43f, 1.39f, 0);
							indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						}
					}
				}
			} else if (arrayOfPlacingItems.Count == 0 && !showerDone) {
				GameObject shower = GameObject.Find ("shower");

				if (shower.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
					GameObject.Find ("showerPS").GetComponent<ParticleSystem> ().Stop ();

					showerDone = true;
					// Slides the vacuum to x 3.17 over one second. Its pick-up branch becomes live
					// immediately because showerDone is set.
					GameObject.Find ("wacum").transform.DOMoveX (3.17f, 1f);

					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("CleanTheMudFromTheFloor").GetComponent<AudioSource> ().Play ();

					// Starts an endless pulse toward 1.1 on each mud sprite to mark the new
					// targets.
					for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
						arrayOfDirtOnLand[i].transform.DOScale(1.1f, 1f).SetLoops(-1);
					}
				}
			} else if (showerDone && arrayOfDirtOnLand.Count != 0) {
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
			} else if (arrayOfDirtOnLand.Count == 0 && arrayOfDirt.Count != 0) {
				if (GameObject.Find ("brushForDust").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("brushForDust");
					isDrag = true;
					stop = true;	

					selectedItem.transform.DOKill (true);
					savedPosition = selectedItem.transform.position;

					// Tilts the brush to -121.826 degrees while held. onTouchEnded sets z back to
					// 0 on a plain release.
					selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
					GameObject.Find ("Rub").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				}
			} else if (arrayOfDirt.Count == 0 && arrayOfWeb.Count != 0) {
				if (GameObject.Find ("brush").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("brush");
					isDrag = true;
					stop = true;	

					// Completes any running slide-in before savedPosition is read, so a release
					// returns the brush to its resting spot.
					selectedItem.transform.DOKill (true);
					savedPosition = selectedItem.transform.position;

					selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
					GameObject.Find ("Rub").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				}
			}

			// Checked after the phase branches on every tap that is not blocked by stop.
			if (nextButton.GetComponent<SpriteRenderer> ().enabled) {
				if (nextButton.GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
					goToNextScene ();
				}
			}
		}

		// Always returns true, so any press sets isMouseDown and onTouchMoved runs on every held
		// frame after it.
		return true;
	}

	/// <summary>
	/// Moves the held object to the touch, then runs the success test for its kind: item placement
	/// or one frame of cleaning under the tool.
	/// </summary>
	void onTouchMoved ()
	{
		location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		location.z = 0f;

		// Does nothing when no object is held or a success path has already cleared isDrag.
		if (selectedItem != null && isDrag) {
			selectedItem.transform.position = location;

			// Items are told apart by the placingItem tag, and tools by name in the else-if
			// branches below.
			if (selectedItem.tag == "placingItem") {
				if (selectedItem.name == "PI2") {
					// Placement succeeds when the item's sprite bounds contain the local position
					// of its matching PICn object. The item is then pinned to a fixed local
					// position, scale and rotation.
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC2").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						// Kills the pulse without completing it; the scale set below then
						// overrides whatever size the pulse had reached.
						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3(-2.069f, 0.888f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 80.361f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
				else if (selectedItem.name == "PI3") {
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC3").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3(-4.094f, -0.612f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 8.361f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
				else if (selectedItem.name == "PI4") {
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC4").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3(-2.224f, 0.368f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						// PI4 alone also gets sorting order 2, so it draws above sprites with
						// lower orders in its layer.
						selectedItem. GetComponent <SpriteRenderer>().sortingOrder = 2;
						selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 3.739f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
				else if (selectedItem.name == "PI5") {
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC5").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3(-1.695f, 1.099f, -0.7519531f);
						// PI5 rests at scale 0.773044 rather than 1.
						selectedItem.transform.localScale = new Vector3 (0.773044f, 0.773044f, 0.773044f);
						selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -88.663f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
				else if (selectedItem.name == "PI6") {
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC6").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3(-2.872f, -0.653f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 15.056f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
				else if (selectedItem.name == "PI7") {
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC7").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3(4.639f, 0.083f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 55.945f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
				else if (selectedItem.name == "PI8") {
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC8").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						selectedItem.transform.DOKill (false);
						// PI8 keeps its current rotation because none is set here.
						selectedItem.transform.localPosition = new Vector3(-2.652f, 0.993f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
				else if (selectedItem.name == "PI9") {
					if (selectedItem. GetComponent <SpriteRenderer>().bounds.Contains(GameObject.Find("PIC9").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;

						indicator. GetComponent <SpriteRenderer>().enabled = false;
						indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3(2.489f, 0.897f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;

						// animation
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
			} else if (selectedItem.name == "wacum") {
				for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
					GameObject item = arrayOfDirtOnLand [i];

					if (selectedItem. GetComponent <BoxCollider2D>().bounds.Contains(item.transform.position)) {
						// Lowers alpha by 0.01 per frame of overlap, so the rate depends on frame
						// rate. A sprite starting at alpha 1 needs about 100 overlapping frames.
						item.GetComponent <SpriteRenderer> ().color = new Color (item. GetComponent <SpriteRenderer> ().color.r,
							item. GetComponent <SpriteRenderer> ().color.g, item. GetComponent <SpriteRenderer> ().color.b, item. GetComponent <SpriteRenderer> ().color.a - 0.01f);

						// Once alpha reaches 0 or below, the entry is removed, and i is stepped
						// back so the element that shifted into slot i is not skipped.
						if (item. GetComponent <SpriteRenderer> ().color.a <= 0) {
							arrayOfDirtOnLand.Remove (item);
							i--;

							if (arrayOfDirtOnLand.Count == 0) {
								// Clearing isDrag keeps onTouchEnded from snapping the vacuum
								// back. stop stays true, so taps are ignored until the slide-out
								// completes.
								isDrag = false;
								GameObject.Find ("GudMain").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();

								// Slides the vacuum to x -7.26 over two seconds. The callback
								// reads selectedItem, which stop keeps unchanged meanwhile, then
								// brings in the dust brush and pulses the dust.
								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (delegate {
									selectedItem = null;
									stop = false;

									GameObject.Find ("brushForDust").transform.DOMoveX (3.18f, 2f);
									GameObject.Find ("Clean the Dirt").GetComponent<AudioSource> ().Play ();

									for (int j = 0; j < arrayOfDirt.Count; j++) {
										arrayOfDirt[j].transform.DOScale(1.1f, 1f).SetLoops(-1);
									}
								});
							}
						}
					}
				}
			} else if (selectedItem.name == "brushForDust") {
				for (int i = 0; i < arrayOfDirt.Count; i++) {
					GameObject item = arrayOfDirt [i];

					if (selectedItem. GetComponent <BoxCollider2D>().bounds.Contains(item.transform.position)) {
						item.GetComponent <SpriteRenderer> ().color = new Color (item. GetComponent <SpriteRenderer> ().color.r,
							item. GetComponent <SpriteRenderer> ().color.g, item. GetComponent <SpriteRenderer> ().color.b, item. GetComponent <SpriteRenderer> ().color.a - 0.02f);

						if (item. GetComponent <SpriteRenderer> ().color.a <= 0) {
							arrayOfDirt.Remove (item);
							i--;

							// Each cleared dust sprite gets the Gud particle moved to its local
							// position, unlike the vacuum, which plays GudMain once at the end.
							GameObject.Find("Gud").transform.localPosition = item.transform.localPosition;
							GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
							GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();

							if (arrayOfDirt.Count == 0) {
								isDrag = false;
								GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();

								// Slides the dust brush out. Its callback brings in the web brush
								// and starts the web pulses.
								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (delegate {
									selectedItem = null;
									stop = false;

									GameObject.Find ("brush").transform.DOMoveX (3.18f, 2f);
									GameObject.Find ("CleanTheSpiderWebs").GetComponent<AudioSource> ().Play ();

									for (int j = 0; j < arrayOfWeb.Count; j++) {
										arrayOfWeb[j].transform.DOScale(1.1f, 1f).SetLoops(-1);
									}
								});
							}
						}
					}
				}
			} else if (selectedItem.name == "brush") {
				for (int i = 0; i < arrayOfWeb.Count; i++) {
					GameObject item = arrayOfWeb [i];

					if (selectedItem. GetComponent <BoxCollider2D>().bounds.Contains(item.transform.position)) {
						item. GetComponent <SpriteRenderer>().color = new Color (item. GetComponent <SpriteRenderer>().color.r,
							item. GetComponent <SpriteRenderer>().color.g, item. GetComponent<SpriteRenderer>().color.b, item. GetComponent <SpriteRenderer>().color.a - 0.02f);

						if (item. GetComponent <SpriteRenderer>().color.a <= 0) {
							arrayOfWeb.Remove (item);
							i--;
							GameObject.Find("Gud").transform.localPosition = location;
							GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
							GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();

							if (arrayOfWeb.Count == 0) {
								isDrag = false;
								GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();

								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (delegate {
									selectedItem = null;
									stop = false;

									// Revealing the next button makes the check in onTouchBegan
									// able to trigger goToNextScene.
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
	/// Handles release: undoes an unfinished drag, then plays the all-placed prompt once.
	/// </summary>
	void onTouchEnded ()
	{
		// Skipped for placed items and finished tools, whose success paths cleared isDrag.
		if (selectedItem != null && isDrag) {
			// Returns the object to its pick-up spot and hides the hand.
			selectedItem.transform.position = savedPosition;
			indicator. GetComponent <SpriteRenderer>().enabled = false;
			indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

			// Only the brushes were tilted on pick-up, so only they are straightened.
			if (selectedItem.name == "brush" || selectedItem.name == "brushForDust") {
				selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
			}

			selectedItem = null; 
			isDrag = false;
			stop = false;

			// Both looping tool sounds are stopped whichever tool was held. Stopping a source that
			// is not playing has no effect.
			GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
		}

		// PI1 can be placed by a tap, so this check runs on every release, not only after a drag.
		// allItemPlaced keeps the prompt from repeating.
		if (arrayOfPlacingItems.Count == 0 && !allItemPlaced) {
			GameObject.Find ("TurnTheShowerOff").GetComponent<AudioSource> ().Play ();
			allItemPlaced = true;
		}
	}
}
