// Stand-in written from the program's callers: namespace SM.EventWrappers.Machines is used here but not held by this program.

namespace SM.EventWrappers.Machines
{
}
