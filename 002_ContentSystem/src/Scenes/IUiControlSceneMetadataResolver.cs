/*
 * Maps a control type and optional tag to the scene path and version to load.
 */
using System;

namespace ContentSystem.Scenes
{
	public interface IUiControlSceneMetadataResolver
	{
		SceneMetadata Resolve(Type type, object tag = null);
	}
}
