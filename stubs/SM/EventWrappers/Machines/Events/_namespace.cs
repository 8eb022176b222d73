// Stand-in written from the program's callers: namespace SM.EventWrappers.Machines.Events is used here but not held by this program.

namespace SM.EventWrappers.Machines.Events
{
}
