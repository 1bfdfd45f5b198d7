// Stand-in for UnityEngine.SceneManagement: loading a scene only records what was asked (the fight scene belongs to the fighting engine).
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string LastLoadedScene;
		public static AsyncOperation LoadSceneAsync(string sceneName) { LastLoadedScene = sceneName; return new AsyncOperation(); }
	}
}
