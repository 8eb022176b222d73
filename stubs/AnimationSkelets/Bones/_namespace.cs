// Stand-in written from the program's callers: namespace AnimationSkelets.Bones is used here but not held by this program.

namespace AnimationSkelets.Bones
{
}
