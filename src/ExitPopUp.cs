/*
 * Shows an exit confirmation over the main page when Escape is pressed, hiding its play, rate and
 * more-fun objects while the popup is up. The No handler restores them and the Yes handler quits.
 * Every button handler first plays the AudioSource on the scene object named "ButtonClick". The
 * rate and more-fun handlers open store pages.
 */
using UnityEngine;

public class ExitPopUp : MonoBehaviour {

    public GameObject ExitPopBg;

    public GameObject playOfMainPage;
    public GameObject rateOfMainPage;
    public GameObject moreFunOfMainPage;

    // Use this for initialization 
    void Start()
    {
        // The popup starts hidden, so only Escape can bring it up.
        ExitPopBg.SetActive(false);
    }

    // Update is called once per frame 
    void Update()
    {
        // GetKey is true on every frame the key is held, so these same SetActive calls repeat
        // until it is released.
        if (Input.GetKey(KeyCode.Escape))
        {
            Debug.Log("Exit Button Pressed");
            ExitPopBg.SetActive(true);
            playOfMainPage.SetActive(false);
            rateOfMainPage.SetActive(false);
            moreFunOfMainPage.SetActive(false);
        }
    }

    public void YesButton()
    {
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        Application.Quit();
    }
    public void NoButton()
    {
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        // This exactly undoes the Escape branch in Update, so the page returns to its starting
        // state.
        ExitPopBg.SetActive(false);
        playOfMainPage.SetActive(true);
        rateOfMainPage.SetActive(true);
        moreFunOfMainPage.SetActive(true);
    }

    public void rateButton()
    {
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtebex.hotelroomcleanupandfixit");
    }

    public void moreFunButton()
    {

        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=galtebex");
    }

}
