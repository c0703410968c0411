// Stand-in for the Unity engine (UnityEngine.Advertisements): the game names this namespace in a using directive but calls nothing in it.
namespace UnityEngine.Advertisements
{
	internal static class Placeholder
	{
	}
}
