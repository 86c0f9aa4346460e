/*
 * Runs a four-stage cleaning level driven by mouse or touch input: six ITT items are dragged into
 * a bin, twelve PI items are dragged or tapped onto set spots, three mudOnLand patches are rubbed
 * away with the wacum sprite, and three webs with the brush, after which a next button appears.
 * Update routes each press, hold and release to onTouchBegan, onTouchMoved and onTouchEnded.
 * onTouchBegan picks the active stage only from which lists are still non-empty, so emptying a
 * list is what moves play on. The lists are filled once in Start by scene object name and shrink
 * as each object is finished. selectedItem, isDrag and stop are shared by the three handlers and
 * the DOTween completion callbacks: stop stays true from a pick until the item snaps back or its
 * finishing step ends, which blocks new picks and keeps selectedItem pointing at that item for the
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;
/// <summary>
/// Relies on DOTween and on scene objects looked up by name; GameObject.Find only returns active
/// objects, so every name used here must belong to an active object at the moment it is looked up.
/// </summary>
public class ReceptionScene : MonoBehaviour
{

    /// <summary>
    /// Hand sprite that bobs in Y. During the trash stage its position also counts as a drop point
    /// in onTouchMoved, and in the placing stage onTouchBegan moves it to point at the chosen
    /// item's target.
    /// </summary>
    GameObject indicator;
    /// <summary>
    /// Holds web1 to web3. Each entry is removed once it has faded out under the brush, and an
    /// empty list means the last stage is done.
    /// </summary>
    List<GameObject> arrayOfWeb = new List<GameObject>();
    /// <summary>
    /// Holds mudOnLand1 to mudOnLand3. Each entry is removed once its alpha reaches 0 or below
    /// under the wacum.
    /// </summary>
    List<GameObject> arrayOfDirtOnLand = new List<GameObject>();
    /// <summary>
    /// Holds ITT1 to ITT6. Each entry is removed only in the jump callback, after it has landed in
    /// the bin.
    /// </summary>
    List<GameObject> arrayOfItemsToTrash = new List<GameObject>();
    /// <summary>
    /// Holds PI1 to PI12. Each entry is removed on placement, and onTouchEnded checks for an empty
    /// list to start the wacum stage.
    /// </summary>
    List<GameObject> arrayOfPlacingItems = new List<GameObject>();
    GameObject nextButton;
    /// <summary>
    /// Keeps the wacum slide-in in onTouchEnded to a single run, since that branch is reached again
    /// on every later release with nothing held.
    /// </summary>
    private bool allItemPlaced = false;
    private bool isMouseDown;
    /// <summary>
    /// The object that is held or still animating, and null between interactions. The finishing
    /// callbacks read this field, so it must not change until stop is cleared.
    /// </summary>
    GameObject selectedItem;
    /// <summary>
    /// While true, onTouchBegan ignores presses entirely, the next button included. It is set on
    /// every pick and cleared when the item snaps back, is placed on tap, or its finishing
    /// animation completes.
    /// </summary>
    private bool stop;
    /// <summary>
    /// True only while the held item follows the pointer. It is cleared as soon as a drop succeeds,
    /// so onTouchEnded does not snap a finished item back.
    /// </summary>
    private bool isDrag;
    /// <summary>
    /// World position at pick time, restored by onTouchEnded when the press ends before a drop
    /// succeeds.
    /// </summary>
    Vector3 savedPosition;
    void Start()
    {
        // Forces a 3:2 view ratio on the main camera, whatever the screen's own shape.
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
        // Scene names are 1-based while the list is 0-based, hence i + 1: web1 to web3 land at
        // indices 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            arrayOfWeb.Add(GameObject.Find("web" + (i + 1)));
        }
        for (int i = 0; i < 3; i++)
        {
            arrayOfDirtOnLand.Add(GameObject.Find("mudOnLand" + (i + 1)));
        }
        for (int i = 0; i < 6; i++)
        {
            arrayOfItemsToTrash.Add(GameObject.Find("ITT" + (i + 1)));
            // Each trash item loops a one-second scale tween toward 1.3 with no end, so the six
            // stand out as the first targets.
            arrayOfItemsToTrash[i].transform.DOScale(1.3f, 1f).SetLoops(-1);
        }
        for (int i = 0; i < 12; i++)
        {
            // The placing items are only collected here; their pulse starts after the last trash
            // item is binned.
            arrayOfPlacingItems.Add(GameObject.Find("PI" + (i + 1)));
        }


        indicator = GameObject.Find("hand");

        // Loops the hand's Y toward -1.09 over one second with no end. The hand stays hidden until
        // a trash item is picked.
        indicator.transform.DOMoveY(-1.09f, 1).SetLoops(-1);
        indicator.GetComponent<SpriteRenderer>().enabled = false;
        nextButton = GameObject.Find("nextButton");
        // onTouchBegan treats the button as clickable only while this renderer is enabled, which
        // happens in the brush's finishing callback.
        nextButton.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("PutScalingItemsIntoTheTrash").GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        // onTouchBegan always returns true, so any press counts as held, even one that hits
        // nothing.
        if (Input.GetMouseButtonDown(0))
        {
            isMouseDown = onTouchBegan();
        }
        else if (isMouseDown)
        {
            // Runs every frame the button stays down, not only when the pointer moves, so the
            // wacum and brush keep fading whatever they cover while held still. It also runs once
            // in the release frame, before onTouchEnded.
            onTouchMoved();
        }

        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            onTouchEnded();
        }
        // GetKeyDown is true only in the frame the key goes down, so the load is requested once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainScene");
        }
    }
    /// <summary>
    /// Raises SelectionScene.level to at least 2 without lowering a higher value: 1 becomes 2 but 3
    /// stays 3. The static LoadingScene.SceneNumber is set before the load so it already holds 1
    /// when that scene starts.
    /// </summary>
    void goToNextScene()
    {
        if (SelectionScene.level < 2)
            SelectionScene.level = 2;
        LoadingScene.SceneNumber = 1;
        SceneManager.LoadScene("LoadingScene");
    }
    /// <summary>
    /// Last pointer position in world space, shared by onTouchBegan and onTouchMoved. The
    /// tap-placed cases also use it to position the particle burst.
    /// </summary>
    Vector3 location;
    /// <summary>
    /// Tests the stages in fixed order (trash, placing, wacum, brush) using list counts, so only
    /// one stage's objects can be grabbed per press. A press that hits nothing changes no state.
    /// </summary>
    bool onTouchBegan()
    {

        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Drops the camera depth from the converted point before the bounds tests.
        location.z = 0;
        if (!stop)
        {
            if (arrayOfItemsToTrash.Count != 0)
            {
                // There is no break here: if colliders overlap, every hit plays the click and the
                // last matching item in list order stays selected.
                for (int i = 0; i < arrayOfItemsToTrash.Count; i++)
                {
                    GameObject item = arrayOfItemsToTrash[i];
                    if (item.GetComponent<BoxCollider2D>().bounds.Contains(location))
                    {
                        selectedItem = item;
                        isDrag = true;
                        stop = true;
                        savedPosition = selectedItem.transform.position;
                        // Shows the hand, whose bobbing position then works as a second drop point
                        // beside the dustbin.
                        indicator.GetComponent<SpriteRenderer>().enabled=true;
                        GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    }
                }
            }
            else if (arrayOfItemsToTrash.Count == 0 && arrayOfPlacingItems.Count != 0)
            {//step 2
                // Only reached once all six trash items are gone.
                for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                {
                    GameObject item = arrayOfPlacingItems[i];
                    if (item.GetComponent<BoxCollider2D>().bounds.Contains(location))
                    {
                        selectedItem = item;
                        isDrag = true;
                        stop = true;
                        savedPosition = selectedItem.transform.position;
                        GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                        // Most cases show the hand at the item's target and tilt it. PI7, PI10 and
                        // PI11 instead finish on the tap itself, with isDrag and stop cleared at
                        // once so no drag or snap-back follows.
                        switch (selectedItem.name)
                        {
                               case "PI1":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(-3.7f, 0.62f, 0);
                                // Only the z angle is replaced; the hand's x and y rotation are
                                // carried over.
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, -45f);
                                break;
                            case "PI2":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(-3.4f, 0.62f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, -45f);

                                break;
                            case "PI3":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(-4.34f, 0.28f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI4":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(-4.047f, 0.28f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI5":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(-1.39f, 0.9f, 0f);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI6":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(-1.39f, 0.9f, 0f);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                            case "PI7":
                                isDrag = false;
                                // DOKill ends the pulse started when the trash stage finished. The
                                // scale is then reset to 1 because the pulse may have left it
                                // anywhere up to 1.2.
                                selectedItem.transform.DOKill();
                                selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                                selectedItem.transform.localPosition=new Vector3(5.559f, -0.157f, -0.6879883f);
                                selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 48.483f);
                                arrayOfPlacingItems.Remove(selectedItem);
                                selectedItem = null;
                                stop = false;
                                // The burst and sparkle sound mark a finished placement at the tap
                                // point.
                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                break;
                            case "PI8":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(0.76f, 1.39f, 0f);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, -45f);
                                break;
                            case "PI9":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(3.06f, 1.01f, 0f);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, -45f);
                                break;
                            case "PI10":
                                isDrag = false;
                                selectedItem.transform.DOKill();
                                // PI10 is not moved. Its sprite is hidden and the
                                // receiverOnTelephone sprite is shown in its place.
                                selectedItem.GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("receiverOnTelephone").GetComponent<SpriteRenderer>().enabled = true;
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
                                selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                                // PI11 keeps its position and only gets its final z rotation and
                                // scale.
                                selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 21.013f);
                                arrayOfPlacingItems.Remove(selectedItem);
                                selectedItem = null;
                                stop = false;
                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                break;
                            case "PI12":
                                indicator.GetComponent<SpriteRenderer>().enabled = true;
                                indicator.transform.position = new Vector3(-1.82f, 0.695f, 0);
                                indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                break;
                        }
                    }
                }
            }
            else if (arrayOfPlacingItems.Count == 0 && arrayOfDirtOnLand.Count != 0)
            {
                
                // The wacum is hit-tested by its sprite bounds. This branch can run before its
                // slide-in from onTouchEnded has finished.
                if (GameObject.Find("wacum").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    selectedItem = GameObject.Find("wacum");
                    isDrag = true;
                    stop = true;
                    // Ends a running slide-in, so it moves neither the tool nor its return spot.
                    selectedItem.transform.DOKill(true);
                    savedPosition = selectedItem.transform.position;
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    // This sound keeps playing until the last patch is cleared or the press ends
                    // early.
                    GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Play();
                }

            }
            else if (arrayOfDirtOnLand.Count == 0 && arrayOfWeb.Count != 0)
            {
                // Reached once all three mudOnLand patches are gone. The brush itself is slid in
                // by the wacum's finishing callback.
                if(GameObject.Find("brush").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    selectedItem = GameObject.Find("brush");
                    isDrag = true;
                    stop = true;
                    selectedItem.transform.DOKill(true);
                    savedPosition = selectedItem.transform.position;
                    // Tilts the brush to -121.826 degrees while it is held; onTouchEnded sets z
                    // back to 0 if it is dropped early.
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    GameObject.Find("Rub").GetComponent<AudioSource>().Play();
                }
            }
            // Tested after the stage branches in the same press. Once every list is empty none of
            // those match, so only this test remains. Because it sits inside the !stop check, the
            // button ignores presses while the brush is still sliding out.
            if (nextButton.GetComponent<SpriteRenderer>().enabled)
            {
                if (nextButton.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
                    goToNextScene();
                }
            }
        }
        // Always true: Update stores this in isMouseDown, so holds are tracked even for presses
        // that hit nothing.
        return true;
    }
    /// <summary>
    /// Moves the held item to the pointer and applies the drop or rub rule for its stage. It does
    /// nothing unless isDrag is set, so tap-placed and finished items are left alone.
    /// </summary>
    void onTouchMoved()
    {
        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;
        if (selectedItem != null && isDrag)
        {
            selectedItem.transform.position = location;
            // The stage is chosen here by the held item's tag or name, not by list counts, so the
            // scene objects must carry the tags itemToTrash and placingItem.
            if (selectedItem.tag == "itemToTrash")
            {
                // A drop counts when the item's sprite bounds cover either the hand's current
                // position or the dustbin's position. Both are single points, so the item must be
                // dragged over them rather than merely touching their edges.
                if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(indicator.transform.position)||
                    selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("dustbin").GetComponent<BoxCollider2D>().transform.position))
                {
                    Debug.Log("Item Drag To Trash!");
                    // isDrag goes false at once, so later frames and the release leave the item to
                    // the jump. stop stays true to block new picks until the callback runs.
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    // Jumps to a fixed local spot with height 1, one jump, over one second. The
                    // callback relies on selectedItem still pointing at this item, which holds
                    // because stop blocks other picks in the meantime.
                    selectedItem.transform.DOLocalJump(new Vector3(3.176f,-1.735f,-0.63f),1f,1,1f).OnComplete(()=>{
                    arrayOfItemsToTrash.Remove(selectedItem);
                    Destroy(selectedItem);
                    selectedItem = null;
                    stop = false;
                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                        // After the sixth item, the hand's bob is paused so it does not overwrite
                        // the fixed positions set for each placing item. The dustbin slides to x
                        // 6.92 over 2 s and is destroyed, and the twelve placing items start
                        // pulsing.
                        if (arrayOfItemsToTrash.Count == 0)
                        {
                            indicator.transform.DOPause();
                            GameObject.Find("dustbin").transform.DOMoveX(6.92f, 2).OnComplete(() => { Destroy(GameObject.Find("dustbin")); });
                            for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                            {
                                arrayOfPlacingItems[i].transform.DOScale(1.2f, 1f).SetLoops(-1);
                            }
                            GameObject.Find("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource>().Play();
                        }
                    });
                }
            }
            else if (selectedItem.tag == "placingItem")
            {

                // Each PIn has its own drop target and final pose. When its sprite covers the
                // target point, the item is locked to a fixed local position, scale and z rotation
                // and removed from the list. PI7, PI10 and PI11 have no branch here because they
                // finish on tap.
                if (selectedItem.name == "PI1" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC1").GetComponent<BoxCollider2D>().transform.localPosition))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    // DOKill has already ended the pulse, so the fixed scale written next is the
                    // one that stays.
                    selectedItem.transform.localPosition = new Vector3(-2.88f, 0.559f, -0.688f);
                    selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 93.37f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI2" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC2").GetComponent<BoxCollider2D>().transform.localPosition))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    selectedItem.transform.localPosition = new Vector3(-2.625f, 0.559f, -0.688f);
                    selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 93.37f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI3" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC3").GetComponent<BoxCollider2D>().transform.localPosition))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    selectedItem.transform.localPosition = new Vector3(-3.293f, -0.408f, -0.688f);
                    // PI3 and PI4 settle at scale 0.885 rather than 1.
                    selectedItem.transform.localScale = new Vector3(0.885f, 0.885f, 0.885f);
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 56.039f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI4" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC4").GetComponent<BoxCollider2D>().transform.localPosition))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    selectedItem.transform.localPosition = new Vector3(-2.999f, -0.417f, -0.688f);
                    selectedItem.transform.localScale = new Vector3(0.885f, 0.885f, 0.885f);
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 56.039f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI5" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("pen_box").GetComponent<BoxCollider2D>().transform.position))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    selectedItem.transform.localPosition = new Vector3(-0.445f, 0.143f, -0.688f);
                    selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -50.723f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI6" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("pen_box").GetComponent<BoxCollider2D>().transform.position))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    selectedItem.transform.localPosition = new Vector3(-0.487f, 0.182f, -0.688f);
                    selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 100.615f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI8" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC8").GetComponent<BoxCollider2D>().transform.localPosition))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    selectedItem.transform.localPosition = new Vector3(1.329f, 1.298f, -0.69F);
                    selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI9" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC9").GetComponent<BoxCollider2D>().transform.localPosition))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    // PI9 is not repositioned: it is hidden and the calender1_orignial sprite is
                    // shown instead.
                    selectedItem.GetComponent<SpriteRenderer>().enabled=false;
                    GameObject.Find("calender1_orignial").GetComponent<SpriteRenderer>().enabled=true;
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
                else if (selectedItem.name == "PI12" && selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC12").GetComponent<BoxCollider2D>().transform.localPosition))
                {
                    isDrag = false;
                    indicator.GetComponent<SpriteRenderer>().enabled = false;
                    indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                    selectedItem.transform.DOKill();
                    selectedItem.transform.localPosition =new  Vector3(-0.837f, 0.167f, -0.688f);
                    selectedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -0.715f);
                    stop = false;
                    arrayOfPlacingItems.Remove(selectedItem);
                    selectedItem = null;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                    GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                }
            }
            else if (selectedItem.name == "wacum")
            {
                // Fades every patch whose centre lies inside the wacum's collider by 0.01 alpha
                // per frame. From alpha 1 that takes about 100 held frames, roughly 1.7 s at 60
                // fps.
                for (int i = 0; i < arrayOfDirtOnLand.Count; i++)
                {
                    GameObject dirtOnLand = arrayOfDirtOnLand[i];
                    if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(dirtOnLand.transform.position))
                    {
                        dirtOnLand.GetComponent<SpriteRenderer>().color = new Color(dirtOnLand.GetComponent<SpriteRenderer>().color.r, dirtOnLand.GetComponent<SpriteRenderer>().color.g, dirtOnLand.GetComponent<SpriteRenderer>().color.b, dirtOnLand.GetComponent<SpriteRenderer>().color.a - 0.01f);
                        if (dirtOnLand.GetComponent<SpriteRenderer>().color.a <= 0)
                        {
                            arrayOfDirtOnLand.Remove(dirtOnLand);
                            // Removing an entry shifts the later ones down one slot; i-- revisits
                            // index i so the entry that moved into it is not skipped.
                            i--;
                            if (arrayOfDirtOnLand.Count == 0)
                            {
                                // On the last patch, isDrag goes false so the wacum stops
                                // following and onTouchEnded does not snap it back. The wacum
                                // slides to x -7.26 over 2 s, and only then are stop and
                                // selectedItem cleared, the brush slid in to x 3.18 and the webs
                                // set pulsing.
                                isDrag = false;
                                GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Stop();
                                GameObject.Find("GudMain").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                selectedItem.transform.DOMoveX(-7.26f, 2f).OnComplete(() => {
                                    selectedItem = null;
                                    stop = false;
                                    GameObject.Find("brush").transform.DOMoveX(3.18f, 2);
                                    GameObject.Find("CleanTheSpiderWebs").GetComponent<AudioSource>().Play();
                                    for (int j = 0; j < arrayOfWeb.Count; j++)
                                    {
                                        arrayOfWeb[j].transform.DOScale(1.1f, 1f).SetLoops(-1);
                                    }
                                });

                            }
                        }
                    }

                }
            }
            else if (selectedItem.name == "brush")
            {
                for (int i = 0; i < arrayOfWeb.Count; i++)
                {
                    GameObject web = arrayOfWeb[i];
                    if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(web.transform.position))
                    {
                        // Same fade as the wacum but at 0.02 per frame, so about 50 held frames
                        // from full alpha.
                        web.GetComponent<SpriteRenderer>().color = new Color(web.GetComponent<SpriteRenderer>().color.r, web.GetComponent<SpriteRenderer>().color.g, web.GetComponent<SpriteRenderer>().color.b, web.GetComponent<SpriteRenderer>().color.a - 0.02f);
                        if (web.GetComponent<SpriteRenderer>().color.a <= 0)
                        {
                            arrayOfWeb.Remove(web);
                            i--;
                            if (arrayOfWeb.Count == 0)
                            {
                                // On the last web the brush slides off to x -7.26. Its callback
                                // clears the selection and enables the next button, which is the
                                // only way that button becomes clickable.
                                isDrag = false;
                                GameObject.Find("GudMain").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                GameObject.Find("Rub").GetComponent<AudioSource>().Stop();
                                selectedItem.transform.DOMoveX(-7.26f, 2f).OnComplete(() => {
                                    selectedItem = null;
                                    stop = false;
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
    /// Runs on every release. An item still in drag mode returns to where it was picked up;
    /// otherwise this checks whether the placing stage has just been finished.
    /// </summary>
    void onTouchEnded()
    {

        if (selectedItem != null && isDrag)
        {
            // Snaps the item back, hides and untilts the hand, and stops both loop sounds,
            // whichever stage was active.
            selectedItem.transform.position = savedPosition;
            indicator.GetComponent<SpriteRenderer>().enabled = false;
            indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
            if (selectedItem.name == "brush")
            {
                selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
            }
            selectedItem = null;
            isDrag = false;
            stop = false;
            GameObject.Find("Rub").GetComponent<AudioSource>().Stop();
            GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Stop();
        }
        else if (arrayOfPlacingItems.Count == 0 && !allItemPlaced)
        {
            // Reached on the release after the last placement, because that placement cleared
            // isDrag or selectedItem. allItemPlaced limits this to once, since every later release
            // with nothing held lands here too.
            Debug.Log("All Things are Placed");
           // Slides the wacum in to x 3.17 over one second and starts a looping pulse on the three
           // mudOnLand patches.
           GameObject.Find("wacum").transform.DOMoveX(3.17f,1f);
            allItemPlaced = true;
            GameObject.Find("CleanTheMudFromTheFloor").GetComponent<AudioSource>().Play();
            for (int i = 0; i < arrayOfDirtOnLand.Count; i++)
            {
                arrayOfDirtOnLand[i].transform.DOScale(1.1f, 1f).SetLoops(-1);
            }
        }
    }
}
