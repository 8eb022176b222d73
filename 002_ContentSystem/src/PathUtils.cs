/*
 * String helpers for content keys. Example: GetSubPath("C:/data/ui/menu", "C:/data") gives
 * "ui/menu", and GetFolderPath("ui/menu/a.png") gives "ui/menu".
 */
using System.IO;

namespace ContentSystem
{
	public static class PathUtils
	{
		public static string GetSubPath(string childPath, string parentPath)
		{
			return childPath.Substring(parentPath.Length).Trim('\\', '/');
		}

		public static string GetFolderPath(string resourcePath)
		{
			return NormalizeSlashes(Path.GetDirectoryName(resourcePath));
		}

		public static string NormalizeSlashes(string resourcePath)
		{
			return resourcePath.Replace('\\', '/');
		}
	}
}
