// Stand-in written from the program's callers: MinigameEngine.Infrastructure.Interface.SceneV3Resource is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Interface
{
    public partial class SceneV3Resource
    {
    }
}
