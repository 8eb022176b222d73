// Stand-in written from the program's callers: namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories.AnimationActions.AnimationSource is used here but not held by this program.

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories.AnimationActions.AnimationSource
{
}
