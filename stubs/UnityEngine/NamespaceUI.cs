// Stand-in for the Unity engine (UnityEngine.UI): the game names this namespace in a using directive but calls nothing in it.
namespace UnityEngine.UI
{
	internal static class Placeholder
	{
	}
}
