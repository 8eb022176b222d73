// Stand-in for the engine's scene format names (Monosyne.Content.Scenes.SceneVersion), given as the content system's
// scene versions that the scene attributes take.
namespace Monosyne.Content.Scenes
{
    public static class SceneVersion
    {
        public const ContentSystem.Scenes.SceneVersion SceneFormat_2 = ContentSystem.Scenes.SceneVersion.SceneFormat_2;
    }
}
