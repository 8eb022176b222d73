/*
 * Creates and initializes a game component of type T from a path.
 */
using Monosyne.Components;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IArtEngineSceneFactory
    {
        T CreateAndInitialize<T>(string path) where T : GameComponent;
    }
}
