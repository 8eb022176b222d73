/*
 * Holds a scene tag and resource index, set once in the constructor, and the module creates one
 * per keyed scene.
 */
namespace BRITEVEX.StoriesMissions.SceneProvider
{
    public class StoriesMissionsSceneProvider : IStoriesMissionsSceneProvider
    {
        public string Tag { get; private set; }

        public int ResourceIndex { get; private set; }

        public StoriesMissionsSceneProvider(string tag, int resourceIndex)
        {
            Tag = tag;
            ResourceIndex = resourceIndex;
        }
    }
}
