// Stand-in written from the program's callers: namespace AnimationBuilder.Contracts.ResourceProvider is used here but not held by this program.

namespace AnimationBuilder.Contracts.ResourceProvider
{
}
