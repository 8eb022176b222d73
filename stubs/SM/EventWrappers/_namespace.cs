// Stand-in written from the program's callers: namespace SM.EventWrappers is used here but not held by this program.

namespace SM.EventWrappers
{
}
