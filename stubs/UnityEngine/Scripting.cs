// Stand-in for the Unity engine's script runtimes (UnityScript and Boo), as far as the game's files name them.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();
	}
}

namespace Boo.Lang
{
	// The files name this namespace and use nothing in it.
	internal static class Namespace { }
}
