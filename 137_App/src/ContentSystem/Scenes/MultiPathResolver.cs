using System.Collections.Generic;

namespace ContentSystem.Scenes
{
    /// <summary>
    /// The candidate paths of a scene path that holds "@" (the place of a screen variant in its file name): the content
    /// this program ships holds one variant of each scene, under the path as written, so that path is the one candidate.
    /// </summary>
    public class MultiPathResolver : IMultiPathResolver
    {
        public IEnumerable<string> Resolve(string path)
        {
            yield return path;
        }
    }
}
