// The start. It does the host's part, what the Unity engine and the scene files would do, and no
// more: it gives the build list, lays out the main menu, the loading scene and the room selection
// as their scenes hold them, and plays from the menu into the first room.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	/// <summary>The build settings: room 1 to room 5 are scenes 2 to 6, in SelectionScene's order.</summary>
	static readonly string[] BuildList = {
		"MainScene", "SelectionScene", "ReceptionScene", "BedroomScene", "KitchenScene", "BathroomScene", "GardenCleanUpScene", "LoadingScene"
	};

	static void Main()
	{
		Boot();
		Run(2);
		Console.WriteLine("Pressing Play");
		GameObject.Find("Menu").GetComponent<MainScene>().playButton();
		Run(180);
		Console.WriteLine("Tapping room 1");
		Tap(-2.32f, 2.08f);
		Run(2);
		Console.WriteLine("Now in scene " + SceneManager.GetActiveScene().buildIndex + ", " + SceneManager.GetActiveScene().name);
	}

	/// <summary>Starts the game afresh: the build list, the scenes' layouts, and scene 0 loaded.</summary>
	public static void Boot()
	{
		Engine.Reset();
		Engine.buildScenes = BuildList;
		SceneManager.sceneLoaded += (scene, mode) => {
			Console.WriteLine("Scene loaded: " + scene.buildIndex + " " + scene.name);
			if (scene.name == "MainScene") LayOutMainMenu();
			else if (scene.name == "SelectionScene") LayOutSelection();
			else if (scene.name == "LoadingScene") new GameObject("Loading").AddComponent<LoadingScene>();
		};
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	static void LayOutMainMenu()
	{
		new GameObject("girlHand");
		Sound("bgMusic").Play();
		Sound("ButtonClick");
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<MainScene>();
		ExitPopUp exit = menu.AddComponent<ExitPopUp>();
		exit.ExitPopBg = new GameObject("ExitPopBg");
		exit.playOfMainPage = new GameObject("playOfMainPage");
		exit.rateOfMainPage = new GameObject("rateOfMainPage");
		exit.moreFunOfMainPage = new GameObject("moreFunOfMainPage");
	}

	static void LayOutSelection()
	{
		string[] tiles = { "reception1", "bedroom2", "kitchen3", "Washroom4", "garden5" };
		string[] copies = { "Reception--copy", "Bedroom---copy", "Kitchen---copy", "Washroom---copy", "Garden---copy" };
		for (int i = 0; i < 5; i++) {
			// The tiles start small at the centre and grow into their places; kitchen3 already sits in its own.
			Sprite(tiles[i], 0, i == 2 ? 0.14f : 0, 3.2f, 1.8f).transform.localScale = new Vector3(0, 0, 0);
			GameObject copy = new GameObject(copies[i]);
			copy.AddComponent<Animator>().enabled = false;
			copy.transform.localScale = new Vector3(0, 0, 0);
			Sprite("lock (" + (i + 1) + ")", 0, 0, 0.5f, 0.5f).transform.localScale = new Vector3(0, 0, 0);
		}
		Sound("ButtonClick");
		new GameObject("Selection").AddComponent<SelectionScene>();
	}

	/// <summary>An object with a sprite of that size in world units, and a box collider of the same size.</summary>
	public static GameObject Sprite(string name, float x, float y, float width, float height)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, 0);
		gameObject.AddComponent<SpriteRenderer>().size = new Vector2(width, height);
		gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return gameObject;
	}

	public static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

	public static void Run(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	/// <summary>A finger put down on a point of the world, for one frame.</summary>
	public static void Press(float x, float y)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		Input.SetMouseButton(true);
		Engine.Frame();
	}

	public static void Release()
	{
		Input.SetMouseButton(false);
		Engine.Frame();
	}

	public static void Tap(float x, float y)
	{
		Press(x, y);
		Release();
	}
}
