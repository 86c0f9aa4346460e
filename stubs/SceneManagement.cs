// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement): a load switches scenes
// at the end of the frame; every object not kept by DontDestroyOnLoad goes, a new main camera comes,
// and the host's sceneLoaded listener lays out the scene's objects, as the scene file would.
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;
		static int pending = -1;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => active;
		public static void LoadScene(string sceneName) { Ask(Array.IndexOf(Engine.buildScenes, sceneName), "'" + sceneName + "'"); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
		public static void LoadScene(int sceneBuildIndex) { Ask(sceneBuildIndex, "with build index " + sceneBuildIndex); }

		static void Ask(int buildIndex, string scene)
		{
			if (buildIndex >= 0 && buildIndex < Engine.buildScenes.Length) pending = buildIndex;
			else Debug.LogError("Scene " + scene + " cannot be loaded: it is not in the build list");
		}

		internal static void LoadPending()
		{
			if (pending < 0) return;
			active = new Scene { name = Engine.buildScenes[pending], buildIndex = pending };
			pending = -1;
			foreach (GameObject gameObject in GameObject.all.ToArray())
				if (!gameObject.keptOnLoad) Object.Destroy(gameObject);
			GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<Camera>();
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}

		internal static void Reset() { active = default; pending = -1; sceneLoaded = null; }
	}
}
