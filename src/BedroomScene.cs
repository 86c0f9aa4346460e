/*
 * Runs a bedroom tidy-up mini-game as four stages, each opened by which work lists are still
 * non-empty: putting four flagged items in the bin, placing eleven items (three of them finished
 * by a tap), vacuuming five mud patches and brushing away three webs. Start fills the lists from
 * numbered scene objects and starts looping tweens. Update turns the mouse into onTouchBegan,
 * onTouchMoved and onTouchEnded calls, which share selectedItem, isDrag and stop to pick up one
 * object, move it, then either finish it or send it back. Each finished stage's tween callback or
 * release handler starts the next stage, and the last one reveals the button that calls
 * goToNextScene.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class BedroomScene : MonoBehaviour
{
    /// <summary>
    /// Hand sprite that bobs on a looping tween. It is shown while a trash item or one of PI1 to
    /// PI8 is held, and it moves to that item's target. Its current position also counts as a drop
    /// point for trash items.
    /// </summary>
    private GameObject indicator;
    /// <summary>
    /// Stays hidden until the last web is cleared; onTouchBegan checks its enabled flag before
    /// testing a tap on it.
    /// </summary>
    private GameObject nextButton;

    /// <summary>
    /// Work lists for the four stages. An entry is removed once it is finished, and a stage in
    /// onTouchBegan opens only when the list before it is empty, so these counts are the game's
    /// progress state.
    /// </summary>
    private List<GameObject> arrayOfWeb = new List<GameObject>();
    private List<GameObject> arrayOfDirtOnLand = new List<GameObject>();
    private List<GameObject> arrayOfItemsToTrash = new List<GameObject>();
    private List<GameObject> arrayOfPlacingItems = new List<GameObject>();
    /// <summary>
    /// Set once the end of the placing stage has been handled in onTouchEnded, so the vacuum
    /// slide-in and mud pulsing start only on the first release after that list empties.
    /// </summary>
    private bool allItemPlaced;

    /// <summary>
    /// True from a press until release; onTouchBegan returns true in every case, so every press
    /// turns on move handling.
    /// </summary>
    private bool isMouseDown;
    /// <summary>
    /// Object currently held: a trash item, a placing item, the vacuum or the brush. It is cleared
    /// when the object is finished or returned.
    /// </summary>
    private GameObject selectedItem;
    /// <summary>
    /// Blocks picking up anything new, and blocks the next-button tap, while an object is held or
    /// its finishing tween is still running. It is set on pickup and reset on release, on a tap
    /// completion, or in a tween callback.
    /// </summary>
    private bool stop;
    /// <summary>
    /// True while the held object should follow the pointer. It is cleared the moment the object is
    /// finished, so the release does not send it back to savedPosition.
    /// </summary>
    private bool isDrag;
    /// <summary>
    /// World position the held object had at pickup; onTouchEnded returns the object there if the
    /// drag is abandoned.
    /// </summary>
    private Vector3 savedPosition;
    /// <summary>
    /// Pointer in world space, refreshed on each press and each move frame. It is also reused as
    /// the spot where the butterfly particles play.
    /// </summary>
    private Vector3 location;

    /// <summary>
    /// Builds the stage lists by looking up numbered objects, such as web1 to web3 and PI1 to PI11.
    /// GameObject.Find returns null for a name that is not in the scene, and such an entry would
    /// throw later when its components are read.
    /// </summary>
    void Start()
    {
        // Forces a 3:2 camera aspect, so the view width is 1.5 times its height regardless of the
        // window's own shape.
        Camera.main.aspect = 3f / 2f;
		
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.bottom);       
        for(int i=0;i<3;i++)
        {
           arrayOfWeb.Add(GameObject.Find("web" + (i+1))); 
        }
        for (int i = 0; i < 5; i++)
        {
            arrayOfDirtOnLand.Add(GameObject.Find("mudOnLand" + (i + 1)));
        }
        for (int i = 0; i < 4; i++)
        {
            arrayOfItemsToTrash.Add(GameObject.Find("ITT" + (i + 1)));
            // Each trash item grows toward scale 1.4 over one second. With -1 loops the tween
            // repeats until DOKill or Destroy ends it.
            arrayOfItemsToTrash[i].transform.DOScale(1.4f, 1.0f).SetLoops(-1);
        }
        for (int i = 0; i < 11; i++)
        {
            arrayOfPlacingItems.Add(GameObject.Find("PI" + (i + 1)));
        }
        indicator = GameObject.Find("hand");
        // The hand bobs toward y = -1.09 on an endless loop but stays hidden until a drag starts.
        indicator.transform.DOMoveY(-1.09f, 1.0f).SetLoops(-1);
        indicator.GetComponent<SpriteRenderer>().enabled = false;

        nextButton = GameObject.Find("nextButton");
        nextButton.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("PutScalingItemsIntoTheTrash").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Turns mouse button 0 into a began, moved and ended sequence. In the press frame only
    /// onTouchBegan runs; moves are handled on later frames until release.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isMouseDown = onTouchBegan();
        }
        else if (isMouseDown)
        {
            onTouchMoved();
        }

        // Checked separately from the press branch, so a press and a release in the same frame run
        // both began and ended.
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            onTouchEnded();
        }
        // GetKeyDown is true only in the frame the key goes down, so the load is requested once.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainScene");
        }
       
    }
    /// <summary>
    /// Raises the static SelectionScene.level to at least 3 and never lowers it: 5 stays 5, and 2
    /// becomes 3. It then sets LoadingScene.SceneNumber to 1 before the LoadingScene load is
    /// requested.
    /// </summary>
    void goToNextScene()
    {
        if (SelectionScene.level < 3)
        {
            SelectionScene.level = 3;
        }

        LoadingScene.SceneNumber = 1;
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// Picks the object under the pointer for the current stage. The stage branches are tested in
    /// list order, so only the first non-empty list is considered, and nothing is picked while stop
    /// is set.
    /// </summary>
    bool onTouchBegan()
    {
        // The z value is forced to 0 so the point lies on the scene plane rather than at the
        // camera's depth, because Bounds.Contains compares z as well.
        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;

        if (!stop)
        {
            // Stage one: a hit on any trash item's box collider selects that item. The loop has no
            // break, so with overlapping items the last hit in list order wins.
            if (arrayOfItemsToTrash.Count != 0)
            {
                for (int i = 0; i < arrayOfItemsToTrash.Count; i++)
                {
                    GameObject item = arrayOfItemsToTrash[i];
                    if (item.GetComponent<BoxCollider2D>().bounds.Contains(location))
                    {
                        selectedItem = item;
                        isDrag = true;
                        stop = true;
                        savedPosition = selectedItem.transform.position;
                        // Shows the hand without moving it, so for trash items it stays wherever
                        // its bob tween has it, and onTouchMoved treats that spot as a drop point.
                        indicator.GetComponent<SpriteRenderer>().enabled = true;

                        GameObject.Find("itemClick").GetComponent<AudioSource>().Play();


                    }
                }
            }
            else if (arrayOfItemsToTrash.Count == 0 && arrayOfPlacingItems.Count != 0)
            {
                // Stage two is reached only after every trash item is gone; hits here use the
                // sprite bounds instead of a collider.
                for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                {
                    GameObject item = arrayOfPlacingItems[i];
                    if (item.GetComponent<SpriteRenderer>().bounds.Contains(location))
                    {
                        selectedItem = item;
                        isDrag = true;
                        stop = true;
                        savedPosition = selectedItem.transform.position;

                        GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                        // PI1 to PI8 become draggable and move the hand to a fixed target point
                        // with zero roll. PI9 to PI11 are completed by the tap itself, so nothing
                        // is dragged for them.
                        switch (selectedItem.name)
                        {
                            case "PI1":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(1.26f, 1.2f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI2":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(3.96f, 0.66f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI3":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(1.7f, 1.1f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI4":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(2.87f, 1.16f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI5":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(2.25f, 0.94f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI6":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(4.42f, 0.36f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI7":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(2.04f, 1.06f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI8":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(1.84f, 1.05f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI9":
                                // Tap completion: isDrag and stop are cleared at once, so the
                                // release is ignored and the next pick is open. DOKill stops the
                                // pulse started when the bin emptied, and the scale is set back to
                                // 1.
                                isDrag = false;
                                selectedItem.transform.DOKill();
                                selectedItem.transform.localScale = new Vector3(1, 1, 1);
                                // PI9 is finished by turning it to a roll of 30.301 degrees where
                                // it stands.
                                selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 30.301f);
                                arrayOfPlacingItems.Remove(selectedItem);
                                selectedItem = null;
                                stop = false;

                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();

                                break;
                            case "PI10":
                                isDrag = false;
                                selectedItem.transform.DOKill();
                                selectedItem.transform.localScale = new Vector3(1, 1, 1);
                                // PI10 is finished by hiding its own sprite; the object stays in
                                // the scene.
                                GameObject.Find("PI10").GetComponent<SpriteRenderer>().enabled = false;
                                arrayOfPlacingItems.Remove(selectedItem);
                                selectedItem = null;
                                stop = false;

                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();

                                break;
                            case "PI11":
                                isDrag = false;
                                selectedItem.transform.DOKill();
                                selectedItem.transform.localScale = new Vector3(1, 1, 1);
                                // PI11 is finished by hiding the tv_image object instead of
                                // itself.
                                GameObject.Find("tv_image").GetComponent<SpriteRenderer>().enabled = false;
                                arrayOfPlacingItems.Remove(selectedItem);
                                selectedItem = null;
                                stop = false;

                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();

                                break;
                        }
                    }
                }

            }
            else if (arrayOfPlacingItems.Count == 0 && arrayOfDirtOnLand.Count != 0)
            {
                // Stage three opens as soon as the placing list is empty, even before onTouchEnded
                // slides the vacuum in. The vacuum is looked up by name on each tap.
                if (GameObject.Find("wacum").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    selectedItem = GameObject.Find("wacum");
                    isDrag = true;
                    stop = true;
                    // Ends a running slide-in, so it moves neither the tool nor its return spot.
                    selectedItem.transform.DOKill(true);
                    savedPosition = selectedItem.transform.position;
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Play();

                }
            }
            else if (arrayOfDirtOnLand.Count == 0 && arrayOfWeb.Count != 0)
            {
                if (GameObject.Find("brush").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    selectedItem = GameObject.Find("brush");
                    isDrag = true;
                    stop = true;
                    // Completes the brush's slide to x = 3.18 if it is still running, so
                    // savedPosition is its end point and the tween cannot pull the brush away
                    // mid-drag.
                    selectedItem.transform.DOKill(true);
                    savedPosition = selectedItem.transform.position;
                    // Tilts the brush to a roll of -121.826 degrees while it is held; onTouchEnded
                    // sets the roll back to 0 if the drag is abandoned.
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    GameObject.Find("Rub").GetComponent<AudioSource>().Play();

                }
            }
            // A tap on the revealed button loads the next scene, but only when stop is clear. It
            // is tested after the stage checks, and every stage list is empty by then, so none of
            // those branches can select anything.
            if (nextButton.GetComponent<SpriteRenderer>().enabled)
            {
                if (nextButton.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
                    goToNextScene();
                }
            }
        }

        // Returns true in every case, so Update starts move handling even when nothing was picked;
        // onTouchMoved then does nothing because selectedItem is null.
        return true;

    }
    /// <summary>
    /// Moves the held object to the pointer each frame and checks its stage's finish rule. Trash
    /// and placing items finish at a drop point; the vacuum and brush finish by fading what they
    /// overlap. Finishing clears isDrag first, so the object stops following and onTouchEnded
    /// leaves it alone.
    /// </summary>
    void onTouchMoved()
    {
        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;

        if (selectedItem != null && isDrag)
        {
            selectedItem.transform.position = location;

            if (selectedItem.tag == "itemToTrash")
            {
                // A trash item counts as binned when its sprite covers either the hand's current
                // position or the dustbin's position.
                if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(indicator.transform.position) || selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("dustbin").GetComponent<BoxCollider2D>().transform.position))
                {
                    Debug.Log("Item Drag To Trash!");
                    isDrag = false;

                    indicator.GetComponent<SpriteRenderer>().enabled = false;

                    // The item is drawn at sorting order 1 while it jumps into the bin at a fixed
                    // local point: one jump of power 1 lasting one second.
                    selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    selectedItem.transform.DOLocalJump(new Vector3(4.63f, -1.61f, -0.268f), 1, 1, 1).OnComplete(() =>
                    {
                        // Runs when the jump ends. stop stays set until here, so no other item can
                        // be picked during the jump, and selectedItem therefore still holds this
                        // item.
                        arrayOfItemsToTrash.Remove(selectedItem);
                        Destroy(selectedItem);
                        selectedItem = null;
                        stop = false;

                        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                        if (arrayOfItemsToTrash.Count == 0)
                        {
                            // The bin is now empty. The hand's bob is paused, and the dustbin
                            // slides off to x = 6.92 over two seconds and is then destroyed. Every
                            // placing item starts pulsing toward 1.2, and all eleven are still in
                            // the list at this point.
                            indicator.transform.DOPause();
                            GameObject.Find("dustbin").transform.DOMoveX(6.92f, 2).OnComplete(() => Destroy(GameObject.Find("dustbin")));
                            for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                            {
                                arrayOfPlacingItems[i].transform.DOScale(1.2f, 1.0f).SetLoops(-1);
                            }

                            GameObject.Find("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource>().Play();
                        }
                    });



                }
            }
            else if (selectedItem.tag == "placingItem")
            {
                // Each of PI1 to PI8 is finished when its sprite covers the point given by the
                // localPosition of its matching PICn transform, for example PI1 with PIC1.
                if (selectedItem.name == "PI1")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC1").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        // Stops the endless pulse before fixing the item at its final local
                        // position and scale; without DOKill the loop would keep overwriting the
                        // scale set next.
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(1.84f, 0.46f, -1.103831f);
                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                        stop = false;

                        // Leaving the list is what counts the item as placed. When the last item
                        // leaves, the next release in onTouchEnded starts the mud stage.
                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }
                else if (selectedItem.name == "PI2")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC2").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(4.536f, -0.038f, -1.103831f);
                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                        stop = false;

                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }
                else if (selectedItem.name == "PI3")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC3").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(2.214f, 0.451f, -1.103831f);
                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                        // PI3 also gets its roll set to 0 in its final spot.
                        selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
                        stop = false;

                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }
                else if (selectedItem.name == "PI4")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC4").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(3.424f, 0.387f, -1.103831f);
                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                        stop = false;

                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }
                else if (selectedItem.name == "PI5")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC5").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(2.809f, 0.293f, -1.103831f);
                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                        stop = false;

                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }
                else if (selectedItem.name == "PI6")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC6").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(5.041f, -0.33f, -1.103831f);
                        // PI6 alone gets a reduced uniform scale and a roll of 121.371 degrees in
                        // its final spot.
                        selectedItem.transform.localScale = new Vector3(0.6128015f, 0.6128015f, 0.6128015f);
                        selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 121.371f);
                        stop = false;

                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }
                else if (selectedItem.name == "PI7")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC7").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(2.62f, 0.452f, -1.103831f);
                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                        stop = false;

                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }
                else if (selectedItem.name == "PI8")
                {
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC8").GetComponent<BoxCollider2D>().transform.localPosition))
                    {
                        isDrag = false;

                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                        selectedItem.transform.DOKill();
                        selectedItem.transform.localPosition = new Vector3(2.333f, 0.414f, -1.103831f);
                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                        stop = false;

                        arrayOfPlacingItems.Remove(selectedItem);
                        selectedItem = null;

                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();

                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    }
                }

            }
            else if (selectedItem.name == "wacum")
            {
                // Vacuum stage: each mud patch whose position lies inside the vacuum's box
                // collider loses 0.01 alpha per move frame. An opaque patch at alpha 1 therefore
                // needs about 100 frames of overlap. Patches are faded out, not destroyed.
                for (int i = 0; i < arrayOfDirtOnLand.Count; i++)
                {
                    GameObject item = arrayOfDirtOnLand[i];
                    if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(item.transform.position))
                    {
                        item.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.01F);
                        if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                        {
                            arrayOfDirtOnLand.Remove(item);
                            // Steps back after the removal so the patch that shifted into slot i
                            // is still checked this frame.
                            i--;
                            if (arrayOfDirtOnLand.Count == 0)
                            {
                                // Last patch gone: isDrag is cleared so the release leaves the
                                // vacuum alone, and it slides off to x = -7.26 over two seconds
                                // while stop stays set.
                                isDrag = false;

                                GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Stop();

                                GameObject.Find("GudMain").GetComponent<ParticleSystem>().Play();

                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();

                                selectedItem.transform.DOMoveX(-7.26f, 2).OnComplete(() =>
                                {
                                    // Only when the slide ends is the selection released. Stage
                                    // four then starts: the brush slides in to x = 3.18 and the
                                    // webs start pulsing toward 1.1.
                                    selectedItem = null;
                                    stop = false;


                                    GameObject.Find("brush").transform.DOMoveX(3.18f, 2);
                                    GameObject.Find("CleanTheSpiderWebs").GetComponent<AudioSource>().Play();
                                    for (int j = 0; j < arrayOfWeb.Count; j++)
                                    {
                                        arrayOfWeb[j].transform.DOScale(1.1f, 1.0f).SetLoops(-1);
                                    }
                                });
                            }
                        }
                    }
                }
            }
            else if (selectedItem.name == "brush")
            {
                // The brush stage works the same way at 0.02 alpha per frame, so an opaque web
                // fades out in about 50 overlapping move frames.
                for (int i = 0; i < arrayOfWeb.Count; i++)
                {
                    GameObject item = arrayOfWeb[i];
                    if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(item.transform.position))
                    {
                        item.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.02F);
                        if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                        {
                            arrayOfWeb.Remove(item);
                            i--;
                            if (arrayOfWeb.Count == 0)
                            {
                                isDrag = false;

                                GameObject.Find("GudMain").GetComponent<ParticleSystem>().Play();

                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                GameObject.Find("Rub").GetComponent<AudioSource>().Stop();

                                selectedItem.transform.DOMoveX(-7.26f, 2).OnComplete(() =>
                                {
                                    selectedItem = null;
                                    stop = false;

                                    // Shown only after the brush has slid off. Because stop is
                                    // cleared on the line above, onTouchBegan can now accept a tap
                                    // on the button.
                                    nextButton.GetComponent<SpriteRenderer>().enabled = true;
                                });
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles a release in one of two ways. An object still being dragged goes back to
    /// savedPosition, with the hand hidden and the tool sounds stopped. Otherwise, once all placing
    /// items are done, the mud stage is started a single time.
    /// </summary>
    void onTouchEnded()
    {
        if (selectedItem != null && isDrag)
        {
            selectedItem.transform.position = savedPosition;
            indicator.GetComponent<SpriteRenderer>().enabled = false;
            indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);

            if (selectedItem.name == "brush")
            {
                // Undoes the -121.826 roll given to the brush at pickup.
                selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
            }
            selectedItem = null;
            isDrag = false;
            stop = false;

            // Both tool sounds are stopped whichever object was held; stopping a source that is
            // not playing has no effect.
            GameObject.Find("Rub").GetComponent<AudioSource>().Stop();
            GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Stop();
        }
        else if (arrayOfPlacingItems.Count == 0 && !allItemPlaced)
        {
            // Reached on a release when nothing is mid-drag and the placing list is empty.
            // allItemPlaced keeps this from running on later releases. The vacuum slides in to x =
            // 3.17 over one second, and each mud patch starts pulsing toward 1.1.
            Debug.Log("All Things are Placed");
            GameObject.Find("wacum").transform.DOMoveX(3.17f, 1);
            allItemPlaced = true;

            GameObject.Find("CleanTheMudFromTheFloor").GetComponent<AudioSource>().Play();
            for (int i = 0; i < arrayOfDirtOnLand.Count; i++)
            {
                arrayOfDirtOnLand[i].transform.DOScale(1.1f, 1.0f).SetLoops(-1);
            }
        }
    }
}
