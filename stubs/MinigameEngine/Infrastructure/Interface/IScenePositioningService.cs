// Stand-in written from the program's callers: MinigameEngine.Infrastructure.Interface.IScenePositioningService is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Interface
{
    public partial interface IScenePositioningService
    {
    }
}
