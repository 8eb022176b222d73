// Stand-in for the framework's scene path resolver (an implementation of 002's ContentSystem.Scenes.IMultiPathResolver):
// the one candidate path of a scene is the path it is asked for.
using System.Collections.Generic;

namespace ContentSystem.Scenes
{
    public class MultiPathResolver : IMultiPathResolver
    {
        public IEnumerable<string> Resolve(string path)
        {
            yield return path;
        }
    }
}
