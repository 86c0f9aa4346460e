using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps one game at a time, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Lays out a room as its scene holds it, and moves the mouse as a player would.</summary>
static class Play
{
	/// <summary>Starts the game and opens the room, laid out by layOut when it loads.</summary>
	public static void Open(string scene, Action layOut)
	{
		Host.Boot();
		SceneManager.sceneLoaded += (loaded, mode) => { if (loaded.name == scene) layOut(); };
		SceneManager.LoadScene(scene);
		Host.Run(2);
	}

	public static void Sounds(params string[] names) { foreach (string name in names) Host.Sound(name); }

	public static void Effects(params string[] names) { foreach (string name in names) new GameObject(name).AddComponent<ParticleSystem>(); }

	/// <summary>Objects prefix1 to prefixN, half a unit wide, in a row one unit apart from (x, y).</summary>
	public static void Row(string prefix, int count, float x, float y, string tag = "Untagged")
	{
		for (int i = 0; i < count; i++) Host.Sprite(prefix + (i + 1), x + i, y, 0.5f, 0.5f).tag = tag;
	}

	public static void Marks(params (string name, float x, float y)[] marks)
	{
		foreach (var mark in marks) Host.Sprite(mark.name, mark.x, mark.y, 0.2f, 0.2f);
	}

	public static Vector3 At(string name) => GameObject.Find(name).transform.position;

	public static void MoveTo(Vector3 point, int frames)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(point);
		Host.Run(frames);
	}

	public static void Tap(string name) { Vector3 at = At(name); Host.Tap(at.x, at.y); }

	/// <summary>Picks the item up, holds it over the point for some frames, and lets go.</summary>
	public static void Drag(string item, Vector3 to, int frames = 1)
	{
		Vector3 from = At(item);
		Host.Press(from.x, from.y);
		MoveTo(to, frames);
		Host.Release();
	}

	public static void Drag(string item, string target) { Drag(item, At(target)); }

	/// <summary>Each trash item into the bin, waiting for its jump to end.</summary>
	public static void Trash(int count)
	{
		for (int i = 1; i <= count; i++) { Drag("ITT" + i, "dustbin"); Host.Run(62); }
	}

	/// <summary>Holds the tool over targets prefix1 to prefixN in turn, then lets go and waits for it to leave.</summary>
	public static void Sweep(string tool, string prefix, int count, int framesEach)
	{
		Vector3 from = At(tool);
		Host.Press(from.x, from.y);
		for (int i = 1; i <= count; i++) MoveTo(At(prefix + i), framesEach);
		Host.Release();
		Host.Run(250);
	}

	public static float Alpha(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().color.a;

	public static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;
}
