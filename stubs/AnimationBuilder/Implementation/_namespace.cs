// Stand-in written from the program's callers: namespace AnimationBuilder.Implementation is used here but not held by this program.

namespace AnimationBuilder.Implementation
{
}
