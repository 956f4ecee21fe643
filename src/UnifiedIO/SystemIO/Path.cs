using System.IO;

using UnityEngine;

namespace UnifiedIO.SystemIO
{
	/// <summary>
	/// Path.
	/// </summary>
	public class Path
	{
		/// <summary>
		/// Gets the full path.
		/// </summary>
		/// <returns>The full path.</returns>
		/// <param name="path">Path.</param>
		public static string GetFullPath(string path)
		{
			// One leading slash or backslash is removed, because Path.Combine returns a rooted
			// second argument unchanged. "/save.txt" then lands under persistentDataPath.
			if (path.StartsWith("/") || path.StartsWith("\\"))
			{
				path = path.Substring(1);
			}

			return System.IO.Path.Combine(Application.persistentDataPath, path);
		}
	}
}
