// Stand-in written from the program's callers: namespace BRITEVEX.CommonViews.SceneNodes.Logic.Feature.Components is used here but not held by this program.

namespace BRITEVEX.CommonViews.SceneNodes.Logic.Feature.Components
{
}
