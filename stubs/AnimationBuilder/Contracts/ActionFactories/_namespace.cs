// Stand-in written from the program's callers: namespace AnimationBuilder.Contracts.ActionFactories is used here but not held by this program.

namespace AnimationBuilder.Contracts.ActionFactories
{
}
