// Stand-in written from the program's callers: NewMinigameEngine.Core.ISceneFactory is used here but not held by this program.
// Loads a mini game's scene by its path (125's mini-game scene factory implements it).

namespace NewMinigameEngine.Core
{
    public partial interface ISceneFactory
    {
        global::Monosyne.Scene.V3.AbstractNode Create(string path);
    }
}
