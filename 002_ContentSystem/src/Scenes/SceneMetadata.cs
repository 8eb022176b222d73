/*
 * Immutable pair of scene path and version, as returned by the metadata resolver.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace ContentSystem.Scenes
{
	public struct SceneMetadata
	{
		public readonly string Path;
		public readonly SceneVersion Version;

		public SceneMetadata(string path, SceneVersion version)
		{
			Path = path;
			Version = version;
		}
	}
}
