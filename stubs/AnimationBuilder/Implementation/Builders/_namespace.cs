// Stand-in written from the program's callers: namespace AnimationBuilder.Implementation.Builders is used here but not held by this program.

namespace AnimationBuilder.Implementation.Builders
{
}
