/*
 * Expands one scene path into candidate paths that MultiPathSceneFactory tries in order.
 */
using System.Collections.Generic;

namespace ContentSystem.Scenes
{
	public interface IMultiPathResolver
	{
		IEnumerable<string> Resolve(string path);
	}
}
