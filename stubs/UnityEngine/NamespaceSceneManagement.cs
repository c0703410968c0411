// Stand-in for the Unity engine (UnityEngine.SceneManagement): the game names this namespace in a using directive but calls nothing in it.
namespace UnityEngine.SceneManagement
{
	internal static class Placeholder
	{
	}
}
