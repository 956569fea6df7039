// Stand-ins for UnityEngine.UI's Text and Image and UnityEngine.SceneManagement's SceneManager (Unity cannot run here).
namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Destroys what is not kept, sets the level name and runs the setup registered for the scene.</summary>
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
