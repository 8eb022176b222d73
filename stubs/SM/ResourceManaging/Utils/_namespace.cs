// Stand-in written from the program's callers: namespace SM.ResourceManaging.Utils is used here but not held by this program.

namespace SM.ResourceManaging.Utils
{
}
