/*
 * Drives the main menu, its exit dialog and the room selection through Host's layouts and frame
 * loop, checking scenes, sounds, store addresses and quits. Host.Boot empties the engine but
 * leaves SelectionScene.level, so a test that needs a level sets it first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	static AudioSource Click => GameObject.Find("ButtonClick").GetComponent<AudioSource>();

	[Fact]
	public void Menu_turns_the_hand_keeps_the_music_and_Play_opens_the_room_selection()
	{
		Host.Boot();
		Host.Run(31);
		float turned = GameObject.Find("girlHand").transform.rotation.eulerAngles.z;
		// Euler angles are kept between 0 and 360, so a turn the other way would read near 360 and
		// fail this range.
		Assert.InRange(turned, 1f, 26f);

		GameObject.Find("Menu").GetComponent<MainScene>().playButton();
		Assert.True(Click.isPlaying);
		// Play's load is applied at the end of the next frame; the frame after runs LoadingScene's
		// Start, whose load ends that frame in build index 1.
		Host.Run(1);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		Host.Run(1);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Null(GameObject.Find("girlHand"));
		// A load destroys every object not kept, so the music is found here only if it was kept.
		Assert.True(GameObject.Find("bgMusic").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Rate_and_more_fun_open_the_store_page_and_the_developer_page()
	{
		Host.Boot();
		Host.Run(1);
		GameObject menu = GameObject.Find("Menu");
		menu.GetComponent<MainScene>().rateButton();
		Assert.Contains("store/apps/details?id=", Application.openedURL);
		menu.GetComponent<MainScene>().moreFunButton();
		Assert.Contains("store/apps/developer?id=", Application.openedURL);
		menu.GetComponent<ExitPopUp>().rateButton();
		Assert.Contains("store/apps/details?id=", Application.openedURL);
		menu.GetComponent<ExitPopUp>().moreFunButton();
		Assert.Contains("store/apps/developer?id=", Application.openedURL);
		Assert.True(Click.isPlaying);
	}

	[Fact]
	public void Escape_shows_the_exit_dialog_No_hides_it_and_Yes_quits()
	{
		Host.Boot();
		Host.Run(1);
		ExitPopUp exit = GameObject.Find("Menu").GetComponent<ExitPopUp>();
		Assert.False(exit.ExitPopBg.activeSelf);

		Input.SetKey(KeyCode.Escape, true);
		Host.Run(1);
		Input.SetKey(KeyCode.Escape, false);
		Assert.True(exit.ExitPopBg.activeSelf);
		Assert.False(exit.playOfMainPage.activeSelf || exit.rateOfMainPage.activeSelf || exit.moreFunOfMainPage.activeSelf);

		exit.NoButton();
		Assert.False(exit.ExitPopBg.activeSelf);
		Assert.True(exit.playOfMainPage.activeSelf && exit.rateOfMainPage.activeSelf && exit.moreFunOfMainPage.activeSelf);
		Assert.False(Application.quitRequested);

		exit.YesButton();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Selection_opens_the_reached_rooms_only_and_Escape_goes_back()
	{
		// With level 3 the test expects only locks 4 and 5 to stay shown.
		SelectionScene.level = 3;
		Host.Boot();
		SceneManager.LoadScene("SelectionScene");
		Host.Run(242);
		bool[] locked = new bool[5];
		for (int i = 0; i < 5; i++) locked[i] = GameObject.Find("lock (" + (i + 1) + ")").GetComponent<SpriteRenderer>().enabled;
		Assert.Equal(new[] { false, false, false, true, true }, locked);

		Host.Tap(-2.24f, -1.8f);
		Host.Run(3);
		Assert.True(Click.isPlaying);
		Assert.Equal("SelectionScene", SceneManager.GetActiveScene().name);

		Input.SetKey(KeyCode.Escape, true);
		Host.Run(1);
		Input.SetKey(KeyCode.Escape, false);
		Assert.Equal("MainScene", SceneManager.GetActiveScene().name);

		Host.Run(1);
		GameObject.Find("Menu").GetComponent<MainScene>().playButton();
		Host.Run(124);
		// Kitchen3 is laid out at (0, 0.14); the tap's load goes through LoadingScene and ends in
		// build index 4, KitchenScene.
		Host.Tap(0, 0.14f);
		Host.Run(2);
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
	}
}
