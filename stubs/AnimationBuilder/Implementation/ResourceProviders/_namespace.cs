// Stand-in written from the program's callers: namespace AnimationBuilder.Implementation.ResourceProviders is used here but not held by this program.

namespace AnimationBuilder.Implementation.ResourceProviders
{
}
