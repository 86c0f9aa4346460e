/*
 * Plays each room from its first task to the next button. Play.Open boots and loads the room, and
 * its callback lays out, after the load has cleared the old scene, the named objects and rows the
 * room script looks up, plus Common's shared ones. The test then drags, taps and sweeps as a
 * player would, checks that a wrong drop leaves an item where it was, and ends in Finish, which
 * presses next and checks the level and the scene reached.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoomTests
{
	/// <summary>
	/// Frames the tool rests over each mud or web target in Play.Sweep; at a sixtieth of a second a
	/// frame, 110 is about 1.8 seconds and 60 is one.
	/// </summary>
	const int Mud = 110, Web = 60;

	/// <summary>
	/// Called inside the layout callback, so these shared objects are made after the load's
	/// clean-up and not lost to it.
	/// </summary>
	static void Common()
	{
		Play.Sounds("itemClick", "sparkle", "ButtonClick", "VacuumCleaner", "Rub", "CleanTheMudFromTheFloor", "CleanTheSpiderWebs",
			"PutScalingItemsIntoTheTrash", "PlaceTheScalingItemsToThePointedArea");
		Play.Effects("Liberate_02 Butterfly", "Gud", "GudMain");
		Host.Sprite("nextButton", 0, 0, 1.5f, 0.8f);
		Host.Sprite("wacum", 9, -4.5f, 1, 1);
	}

	/// <summary>
	/// The next button must already be shown; the two frames after the tap give a load through
	/// LoadingScene time to land before the level and scene are read.
	/// </summary>
	static void Finish(int level, string scene)
	{
		Assert.True(Play.Shown("nextButton"));
		Play.Tap("nextButton");
		Host.Run(2);
		Assert.Equal(level, SelectionScene.level);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Reception_plays_through_to_the_next_button()
	{
		SelectionScene.level = 1;
		Play.Open("ReceptionScene", () => {
			Common();
			Host.Sprite("hand", 3.18f, -0.6f, 0.5f, 0.5f);
			Host.Sprite("dustbin", 3.176f, -1.735f, 1, 1);
			Host.Sprite("brush", 9, 4, 1, 1);
			Play.Row("ITT", 6, -5, -2.6f, "itemToTrash");
			Play.Row("PI", 12, -6, -3.6f, "placingItem");
			Play.Row("mudOnLand", 3, -4, -1);
			Play.Row("web", 3, -4, 3);
			Play.Marks(("PIC1", -2.88f, 0.559f), ("PIC2", -2.625f, 0.559f), ("PIC3", -3.293f, -0.408f), ("PIC4", -2.999f, -0.417f),
				("PIC8", 1.329f, 1.298f), ("PIC9", 3.06f, 1.01f), ("PIC12", -0.837f, 0.167f), ("pen_box", -0.466f, 0.162f),
				("receiverOnTelephone", 5, 1), ("calender1_orignial", 3.06f, 1.01f));
			GameObject.Find("receiverOnTelephone").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("calender1_orignial").GetComponent<SpriteRenderer>().enabled = false;
			new GameObject("Reception").AddComponent<ReceptionScene>();
		});

		Vector3 picked = Play.At("ITT1");
		// A drop away from the bin must put ITT1 back exactly where it was picked up; Drag presses
		// on the item, moves for one frame and lets go.
		Play.Drag("ITT1", new Vector3(0, 1, 0));
		Assert.Equal(picked, Play.At("ITT1"));
		Play.Drag("PI1", "PIC1");
		// Dropped on its mark while trash remains, PI1 is expected back at its row spot: Row put
		// it at x = -6 + 0, y = -3.6.
		Assert.Equal(new Vector3(-6, -3.6f, 0), Play.At("PI1"));
		// Each of the six items goes into the bin, followed by 62 frames, about a second, for its
		// jump.
		Play.Trash(6);
		Assert.Null(GameObject.Find("ITT6"));
		Host.Run(130);
		Assert.Null(GameObject.Find("dustbin"));

		foreach (int i in new[] { 1, 2, 3, 4, 8, 9, 12 }) Play.Drag("PI" + i, "PIC" + i);
		Play.Drag("PI5", "pen_box");
		Play.Drag("PI6", "pen_box");
		foreach (int i in new[] { 7, 10, 11 }) Play.Tap("PI" + i);
		// PI1 ends on its mark's x and y; the mark's z is 0, so the -0.688 comes from the room
		// script.
		Assert.Equal(new Vector3(-2.88f, 0.559f, -0.688f), Play.At("PI1"));
		Assert.True(Play.Shown("receiverOnTelephone") && Play.Shown("calender1_orignial"));
		Host.Run(70);

		// Each sweep holds the tool over mudOnLand1 to 3 in turn, lets go and waits 250 frames;
		// the last patch must have faded out.
		Play.Sweep("wacum", "mudOnLand", 3, Mud);
		Assert.True(Play.Alpha("mudOnLand3") <= 0);
		Play.Sweep("brush", "web", 3, Web);
		Assert.True(Play.Alpha("web3") <= 0);
		Finish(2, "SelectionScene");
	}

	[Fact]
	public void Bedroom_plays_through_to_the_next_button()
	{
		SelectionScene.level = 2;
		Play.Open("BedroomScene", () => {
			Common();
			Host.Sprite("hand", 4.63f, -0.6f, 0.5f, 0.5f);
			Host.Sprite("dustbin", 4.63f, -1.61f, 1, 1);
			Host.Sprite("brush", 9, 4, 1, 1);
			Host.Sprite("tv_image", -3, 1.5f, 2, 1);
			Play.Row("ITT", 4, -5, -2.6f, "itemToTrash");
			Play.Row("PI", 11, -6, -3.6f, "placingItem");
			Play.Row("mudOnLand", 5, -5, -1);
			Play.Row("web", 3, -4, 3);
			Play.Marks(("PIC1", 1.84f, 0.46f), ("PIC2", 4.536f, -0.038f), ("PIC3", 2.214f, 0.451f), ("PIC4", 3.424f, 0.387f),
				("PIC5", 2.809f, 0.293f), ("PIC6", 5.041f, -0.33f), ("PIC7", 2.62f, 0.452f), ("PIC8", 2.333f, 0.414f));
			new GameObject("Bedroom").AddComponent<BedroomScene>();
		});

		Play.Trash(4);
		Assert.Null(GameObject.Find("ITT4"));
		Vector3 picked = Play.At("PI1");
		// Here trash goes first, and PI1 dropped at (0, -2), on no mark, must return to its row
		// spot.
		Play.Drag("PI1", new Vector3(0, -2, 0));
		Assert.Equal(picked, Play.At("PI1"));

		for (int i = 1; i <= 8; i++) Play.Drag("PI" + i, "PIC" + i);
		for (int i = 9; i <= 11; i++) Play.Tap("PI" + i);
		Assert.Equal(new Vector3(5.041f, -0.33f, -1.103831f), Play.At("PI6"));
		Assert.False(Play.Shown("PI10") || Play.Shown("tv_image"));
		Host.Run(70);

		Play.Sweep("wacum", "mudOnLand", 5, Mud);
		Assert.True(Play.Alpha("mudOnLand5") <= 0);
		Play.Sweep("brush", "web", 3, Web);
		Assert.True(Play.Alpha("web3") <= 0);
		Finish(3, "SelectionScene");
	}

	[Fact]
	public void Kitchen_plays_through_to_the_next_button()
	{
		SelectionScene.level = 3;
		Play.Open("KitchenScene", () => {
			Common();
			Host.Sprite("hand", -4.04f, -0.5f, 0.5f, 0.5f);
			Host.Sprite("dustbin", -4.04f, -1.17f, 1, 1);
			// The kitchen has no brush or web row; its last task is sweeping the nine mud patches.
			Play.Row("ITT", 8, -2, -2.6f, "itemToTrash");
			Play.Row("PI", 9, -4, -3.6f, "placingItem");
			Play.Row("mudOnLand", 9, -3, -1);
			Play.Marks(("PIC1", -4.885f, 1.486f), ("PIC2", -4.404f, 0.679f), ("PIC3", -4.607f, 0.673f), ("PIC4", 3.435f, 1.009f),
				("PIC5", -2.39f, 2.198f), ("PIC6", -0.086f, 1.719f), ("PIC7", -4.614f, 0.996f), ("PIC8", -4.843f, 2.237f), ("PIC9", -4.9f, 1.076f));
			new GameObject("Kitchen").AddComponent<KitchenScene>();
		});

		Play.Trash(8);
		Assert.Null(GameObject.Find("ITT8"));
		Host.Run(130);
		Assert.Null(GameObject.Find("dustbin"));

		Vector3 picked = Play.At("PI2");
		Play.Drag("PI2", new Vector3(0, -2, 0));
		Assert.Equal(picked, Play.At("PI2"));
		for (int i = 1; i <= 9; i++) Play.Drag("PI" + i, "PIC" + i);
		Assert.Equal(new Vector3(-4.9f, 1.076f, -0.5017953f), Play.At("PI9"));
		Host.Run(70);

		Play.Sweep("wacum", "mudOnLand", 9, Mud);
		Assert.True(Play.Alpha("mudOnLand9") <= 0);
		Finish(4, "SelectionScene");
	}

	[Fact]
	public void Bathroom_plays_through_to_the_next_button()
	{
		SelectionScene.level = 4;
		Play.Open("BathroomScene", () => {
			Common();
			Play.Sounds("TurnTheShowerOff", "Clean the Dirt");
			Play.Effects("showerPS");
			GameObject.Find("showerPS").GetComponent<ParticleSystem>().Play();
			Host.Sprite("hand", 0, 4, 0.5f, 0.5f);
			Host.Sprite("shower", 4, 2.5f, 1, 1);
			Host.Sprite("brushForDust", 9, 4, 1, 1);
			Host.Sprite("brush", 9, 3, 1, 1);
			Play.Row("PI", 9, -4, -3.6f, "placingItem");
			Play.Row("mudOnLand", 5, -4, -1);
			Play.Row("dust", 8, -4, -2);
			Play.Row("web", 4, -4, 3);
			// There is no trash and no PIC1 here: PI1 is tapped instead of dragged.
			Play.Marks(("PIC2", -2.069f, 0.888f), ("PIC3", -4.094f, -0.612f), ("PIC4", -2.224f, 0.368f), ("PIC5", -1.695f, 1.099f),
				("PIC6", -2.872f, -0.653f), ("PIC7", 4.639f, 0.083f), ("PIC8", -2.652f, 0.993f), ("PIC9", 2.489f, 0.897f));
			new GameObject("Bathroom").AddComponent<BathroomScene>();
		});

		Vector3 picked = Play.At("PI3");
		Play.Drag("PI3", new Vector3(0, -2, 0));
		Assert.Equal(picked, Play.At("PI3"));
		Play.Tap("PI1");
		for (int i = 2; i <= 9; i++) Play.Drag("PI" + i, "PIC" + i);
		Assert.Equal(new Vector3(4.639f, 0.083f, -0.7519531f), Play.At("PI7"));
		Assert.True(GameObject.Find("TurnTheShowerOff").GetComponent<AudioSource>().isPlaying);

		Play.Tap("shower");
		// The showerPS effect was started at layout; tapping the shower must stop it.
		Assert.False(GameObject.Find("showerPS").GetComponent<ParticleSystem>().isPlaying);
		Host.Run(70);
		Play.Sweep("wacum", "mudOnLand", 5, Mud);
		Assert.True(Play.Alpha("mudOnLand5") <= 0);
		Play.Sweep("brushForDust", "dust", 8, Web);
		Assert.True(Play.Alpha("dust8") <= 0);
		Play.Sweep("brush", "web", 4, Web);
		Assert.True(Play.Alpha("web4") <= 0);
		Finish(5, "SelectionScene");
	}

	/// <summary>
	/// Lays out the garden; the given sprites fill the script's arrayOfNailAnimation list. It sets
	/// no level, so SelectionScene.level keeps its last value.
	/// </summary>
	static void Garden(Sprite[] nail)
	{
		Play.Open("GardenCleanUpScene", () => {
			Common();
			Play.Sounds("FixThePointedFence", "hammering");
			Host.Sprite("hand", 3.26f, -0.5f, 0.5f, 0.5f);
			Host.Sprite("dustbin", 3.26f, -1.284183f, 1, 1);
			Host.Sprite("stand_broken", 1.141f, -0.6f, 1, 1);
			Host.Sprite("stand_broken_orignal", 1.141f, -0.6f, 1, 1).GetComponent<SpriteRenderer>().enabled = false;
			Host.Sprite("nail", 2, 3, 0.2f, 0.2f);
			Host.Sprite("hammer", 3, 3, 0.5f, 0.5f);
			Play.Row("ITT", 8, -5, -2.6f, "itemToTrash");
			Play.Row("mudOnLand", 4, -4, -1);
			new GameObject("Garden").AddComponent<GardenCleanUpScene>().arrayOfNailAnimation.AddRange(nail);
		});
	}

	[Fact]
	public void Escape_leaves_a_room_for_the_main_menu()
	{
		// An empty nail list, since this test leaves before the nail; Escape must load the main
		// menu within one frame.
		Garden(new Sprite[0]);
		Input.SetKey(KeyCode.Escape, true);
		Host.Run(1);
		Input.SetKey(KeyCode.Escape, false);
		Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Garden_plays_through_to_the_next_button_and_asks_for_scene_10()
	{
		SelectionScene.level = 5;
		// Three separate Sprite objects, compared by reference, so the order in which the nail
		// shows them can be checked against this array.
		Sprite[] nail = { new Sprite(), new Sprite(), new Sprite() };
		Garden(nail);

		Vector3 picked = Play.At("ITT2");
		Play.Drag("ITT2", new Vector3(0, 1, 0));
		Assert.Equal(picked, Play.At("ITT2"));
		Play.Trash(8);
		Assert.Null(GameObject.Find("ITT8"));
		Host.Run(200);
		Assert.Null(GameObject.Find("dustbin"));

		Play.Sweep("wacum", "mudOnLand", 4, Mud);
		Assert.True(Play.Alpha("mudOnLand4") <= 0);
		Assert.True(Play.Shown("hand"));

		Play.Tap("stand_broken");
		Assert.True(Play.Shown("stand_broken_orignal"));
		List<Sprite> shown = new List<Sprite>();
		// Over 420 frames, seven seconds, each sprite the nail's renderer shows is recorded once,
		// in order of first appearance; the final check needs exactly the three given sprites in
		// array order.
		for (int frame = 0; frame < 420; frame++) {
			Sprite sprite = GameObject.Find("nail").GetComponent<SpriteRenderer>().sprite;
			if (sprite != null && !shown.Contains(sprite)) shown.Add(sprite);
			Host.Run(1);
		}
		Assert.Equal(nail, shown);

		// Debug.LogError writes to Console, so swapping Console.Out captures the load's message.
		// The build list holds 8 scenes, indices 0 to 7, so index 10 is refused with an error
		// naming it, LoadingScene stays active and the level stays 5, as Finish checks.
		TextWriter output = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		Finish(5, "LoadingScene");
		System.Console.SetOut(output);
		Assert.Contains("build index 10", log.ToString());
	}
}
