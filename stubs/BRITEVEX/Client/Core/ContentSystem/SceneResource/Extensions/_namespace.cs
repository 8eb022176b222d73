// Stand-in written from the program's callers: namespace BRITEVEX.Client.Core.ContentSystem.SceneResource.Extensions is used here but not held by this program.

namespace BRITEVEX.Client.Core.ContentSystem.SceneResource.Extensions
{
}
